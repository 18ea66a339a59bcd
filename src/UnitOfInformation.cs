/*
 * Describes one recent-list entry (path, display path, display name and last-used time) and
 * converts it to and from an XML string with XmlSerializer; Recent stores entries in user settings
 * in this form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace StartPage
{
	public class UnitOfInformation : IEquatable<UnitOfInformation>
	{
		public string Path { get; set; }
		public string DisplayPath { get; set; }
		public string DisplayName { get; set; }
		public DateTime Time { get; set; }

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild instances in
		/// LoadFromXMLString.
		/// </summary>
		public UnitOfInformation()
		{
		}

		public UnitOfInformation(string aPath, string aDisplayName)
		{
			// The two-argument form shows the real path as its display path.
			DisplayPath = Path = aPath;
			DisplayName = aDisplayName;
			Time = DateTime.Now;
		}

		public UnitOfInformation(string aPath, string aDisplayName, string aDisplayPath)
		{
			Path = aPath;
			DisplayPath = aDisplayPath;
			DisplayName = aDisplayName;
			Time = DateTime.Now;
		}

		public string ToXML()
		{
			StringWriter writer = new StringWriter();
			XmlSerializer serializer = new XmlSerializer(GetType());
			serializer.Serialize(writer, this);
			return writer.ToString();
		}

		public static UnitOfInformation LoadFromXMLString(string xmlText)
		{
			StringReader lReader = new StringReader(xmlText);
			XmlSerializer serializer = new XmlSerializer(typeof(UnitOfInformation));
			// Yields null if the XML holds something other than a UnitOfInformation; malformed XML
			// makes Deserialize throw.
			return serializer.Deserialize(lReader) as UnitOfInformation;
		}

		public bool Equals(UnitOfInformation other)
		{
			// Compares all four fields, whereas Recent.Add matches entries on Path alone.
			return (Path == other.Path) && (Time == other.Time) && (DisplayName == other.DisplayName) && DisplayPath == other.DisplayPath;
		}
	}
}
