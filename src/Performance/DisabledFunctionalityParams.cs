/*
 * Parses one functionality's performance settings from XML text into class entries and device
 * entries, each holding a name-to-value parameter dictionary. ParseFromString gets the root
 * through ReadRoot, which PerformanceClassConfig also uses. Empty or malformed text, or a root
 * with another name, gives null. A class name that Enum.Parse cannot match throws
 * ArgumentException, which is caught and also gives null. The parser leaves functionalityType at
 * its default.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelveTia;

namespace Performance
{
	// Format: <functionality><class name="Slow"><param name="quality" value="Fastest"/></class><device name="iPhone4"><param name="quality" value="Fastest"/></device></functionality>
	public class DisabledFunctionalityParams
	{
		public PerformanceFunctionality functionalityType;
		public DisabledClassParam[] classParams;
		public DisabledDeviceParam[] deviceParams;

		public bool ClassDefined { get { return classParams != null; } }
		public bool DevicesDefined { get { return deviceParams != null; } }

		/// <summary>
		/// A list with no entries stays null. Unknown class names make the text unreadable.
		/// </summary>
		public static DisabledFunctionalityParams ParseFromString(string text)
		{
			try
			{
				XmlNode root = ReadRoot(text, "functionality");
				if (root == null)
					return null;

				DisabledFunctionalityParams result = new DisabledFunctionalityParams();
				List<XmlNode> classes = root.GetChildsWithName("class");
				if (classes.Count > 0)
				{
					result.classParams = new DisabledClassParam[classes.Count];
					for (int i = 0; i < classes.Count; i++)
						result.classParams[i] = new DisabledClassParam((DevicePerformanceClass)Enum.Parse(typeof(DevicePerformanceClass), classes[i].GetAttribute("name")), ReadParams(classes[i]));
				}
				List<XmlNode> devices = root.GetChildsWithName("device");
				if (devices.Count > 0)
				{
					result.deviceParams = new DisabledDeviceParam[devices.Count];
					for (int i = 0; i < devices.Count; i++)
					{
						result.deviceParams[i] = new DisabledDeviceParam();
						// Device names are kept as raw strings, unlike class names, so any name is
						// accepted.
						result.deviceParams[i].deviceIdentifier = devices[i].GetAttribute("name");
						result.deviceParams[i].parameters = ReadParams(devices[i]);
					}
				}
				return result;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}

		static Dictionary<string, string> ReadParams(XmlNode node)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			foreach (XmlNode param in node.GetChildsWithName("param"))
				parameters[param.GetAttribute("name")] = param.GetAttribute("value");
			return parameters;
		}

		// The document's root element when it has that name; null for empty or unreadable text.
		internal static XmlNode ReadRoot(string text, string rootName)
		{
			if (string.IsNullOrEmpty(text))
				return null;

			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(text);
			}
			catch (XmlException)
			{
				return null;
			}
			return document.GetChild(rootName);
		}
	}
}
