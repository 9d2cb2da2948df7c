/*
 * Holds one build's type, date, count and version under the XML root name "BuildInfo" so
 * XmlSerializer can read and write it. The parameterless constructor, which XmlSerializer needs,
 * fills in defaults. ToString builds the one-line label that BuildVersionGUI shows.
 */
using System;
using System.Xml.Serialization;
using BuildVersionInfo;

namespace BuildVersionInfo
{
	[XmlRoot("BuildInfo")]
	public class BuildInfoDefinition
    {
        private const string defaultDateFormat = "yyyy/MM/dd HH:mm";
		
		public BuildInfoDefinition() : this(BuildInfoType.NONE, DateTime.Now, 1, "1.0")
		{
		}
		public BuildInfoDefinition(BuildInfoType buildType, DateTime dateTime, int buildCount, string buildVersion)
		{
			BuildType = buildType;
			BuildDate = dateTime;
			BuildCount = buildCount;
			BuildVersion = buildVersion;
		}
		
		public BuildInfoType BuildType { get; set; }
		
		public DateTime BuildDate { get; set; }
		
		public int BuildCount { get; set; }
		
		public string BuildVersion { get; set; }
		
		public override string ToString()
		{
			// The enum prints by its member name, and only BuildDate is formatted, using
			// defaultDateFormat.
			return string.Format("{0} BUILD, version {1}, build {2}, {3}", BuildType, BuildVersion, BuildCount, BuildDate.ToString(defaultDateFormat));
		}
	}
}
