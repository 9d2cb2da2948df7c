/*
 * Parses an XML list of performance classes, each naming the device types that belong to it, into
 * an array of definitions. The root is read through DisabledFunctionalityParams.ReadRoot, so empty
 * or malformed text, or another root name, gives null. A single class name that Enum.Parse cannot
 * match throws ArgumentException, which discards the whole config and returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MelveTia;

namespace Performance
{
	// Format: <classes><class name="Slow"><device>iPhone4</device><device>iPod4</device></class><class name="Fast"><device>iPad2</device></class></classes>
	public class PerformanceClassConfig
	{
		public class PerformanceClassDefinition
		{
			public string[] deviceTypes;
			public DevicePerformanceClass performanceClass;
		}

		public PerformanceClassDefinition[] performanceClassDefinition;

		/// <summary>
		/// Unknown class names make the text unreadable.
		/// </summary>
		public static PerformanceClassConfig ParseFromString(string text)
		{
			try
			{
				XmlNode root = DisabledFunctionalityParams.ReadRoot(text, "classes");
				if (root == null)
					return null;

				List<XmlNode> classes = root.GetChildsWithName("class");
				PerformanceClassConfig config = new PerformanceClassConfig();
				// A root with no class children gives an empty array, not null, unlike
				// DisabledFunctionalityParams.
				config.performanceClassDefinition = new PerformanceClassDefinition[classes.Count];
				for (int i = 0; i < classes.Count; i++)
				{
					PerformanceClassDefinition definition = new PerformanceClassDefinition();
					definition.performanceClass = (DevicePerformanceClass)Enum.Parse(typeof(DevicePerformanceClass), classes[i].GetAttribute("name"));
					List<XmlNode> devices = classes[i].GetChildsWithName("device");
					definition.deviceTypes = new string[devices.Count];
					for (int ii = 0; ii < devices.Count; ii++)
						definition.deviceTypes[ii] = devices[ii].InnerText;
					config.performanceClassDefinition[i] = definition;
				}
				return config;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
