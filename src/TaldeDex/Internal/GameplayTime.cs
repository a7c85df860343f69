/*
 * Measures time since a reset point and persists it as elapsed whole seconds, not an absolute
 * time, so after binary or XML loading the timer resumes from the load moment minus the saved
 * seconds.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace TaldeDex.Internal {

	[Serializable]
	public class GameplayTime : ISerializable, IXmlSerializable {

		DateTime lastTime;

		public GameplayTime() {
			lastTime = DateTime.Now;
		}

		public GameplayTime(SerializationInfo info, StreamingContext context) {
			// Rebuilds the start point from the saved seconds, so time that passed while the data
			// was stored is not counted.
			lastTime = DateTime.Now - new TimeSpan(0, 0, (int)info.GetValue("secsFromLastTime", typeof(int)));
		}

		public TimeSpan GetElapsedTime() {
			return DateTime.Now - lastTime;
		}

		public void ResetTimer() {
			lastTime = DateTime.Now;
		}

		#region Serialization

		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The cast truncates, e.g. 90.7 seconds elapsed is stored as 90.
			info.AddValue("secsFromLastTime", (int)(DateTime.Now - lastTime).TotalSeconds, typeof(int));
		}

		#endregion
		#region XML Serialization

		public System.Xml.Schema.XmlSchema GetSchema() {
			return null;
		}

		public void ReadXml(XmlReader reader) {
			reader.Read();
			lastTime = DateTime.Now - new System.TimeSpan(0, 0, reader.ReadElementContentAsInt());
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer) {
			writer.WriteStartElement("secsFromLastTime");
			writer.WriteValue((int)(DateTime.Now - lastTime).TotalSeconds);
			writer.WriteEndElement();
		}

		#endregion

	}

}
