using System.IO;
using System.Text;
using System.Xml.Serialization;

public static class Serializer
{
	// The text is saved as UTF-8, so the XML declaration must say so (a StringWriter declares utf-16).
	class Utf8StringWriter : StringWriter
	{
		public override Encoding Encoding { get { return Encoding.UTF8; } }
	}

	public static string SerializeXML<T>(T data)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringWriter writer = new Utf8StringWriter())
		{
			serializer.Serialize(writer, data);
			return writer.ToString();
		}
	}
}
