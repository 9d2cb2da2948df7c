/*
 * Loads the text asset BuildInfo from Resources and deserializes it with XmlSerializer into a
 * BuildInfoDefinition. Each call loads and parses again, with no caching. Malformed XML makes
 * Deserialize throw InvalidOperationException.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

namespace BuildVersionInfo
{
	public static class BuildInfoDataManager
	{
		/// <summary>
		/// Reads the BuildInfo resource; null when there is none.
		/// </summary>
		public static BuildInfoDefinition LoadBuildInfo()
		{
			TextAsset buildInfo = Resources.Load("BuildInfo") as TextAsset;
			if (buildInfo == null)
			{
				return null;
			}

			XmlSerializer serializer = new XmlSerializer(typeof(BuildInfoDefinition));
			using (StringReader reader = new StringReader(buildInfo.text))
			{
				return (BuildInfoDefinition)serializer.Deserialize(reader);
			}
		}
	}
}
