using System.IO;
using System.Xml.Serialization;

public static class Serializer
{
	public static string SerializeXML<T>(T data)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringWriter writer = new StringWriter())
		{
			serializer.Serialize(writer, data);
			return writer.ToString();
		}
	}
}
