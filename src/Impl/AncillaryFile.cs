/*
 * Reads and writes a small XML side file with an optional real start time and its clock type, and
 * an optional pediatric-pads flag. Loading parses the whole document and then pulls each value
 * from its own element. A bad value is logged and left unset rather than failing the load.
 * Serialize writes only the values that are set, so a round trip keeps unset values absent.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Xml;
using System.Xml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	class AncillaryFile
	{
		#region Constructors

		public AncillaryFile() { }
		public AncillaryFile(Stream stream) { Deserialize(stream); }

		void Deserialize(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, the document does not fetch external resources while loading.
			doc.XmlResolver = null;
			doc.Load(stream);
			ExtractData(doc);
		}
		#endregion

		#region Extracting persisted data

		/// <summary>
		/// Allow subclass to override base class XML pull processing implementation.
		/// </summary>
		/// <param name="doc">XML document for the data file stream</param>
		protected virtual void ExtractData(XmlDocument doc)
		{
			// The two extractions are independent; a failure in one does not stop the other.
			ExtractRealStartTimeData(doc);
			ExtractPediatricPadsData(doc);
		}

		/// <summary>
		/// Parse realStartTime data
		/// </summary>
		/// <param name="doc">XML document for the data file stream</param>
		protected void ExtractRealStartTimeData(XmlDocument doc)
		{
			// Only a direct child setTime element of the root is looked at.
			XmlElement el = XmlUtil.FindChildElement(doc.DocumentElement, new string[] { "setTime" });
			if (el != null)
			{
				// GetAttribute gives an empty string for a missing attribute, which makes the
				// parsing below throw and end up in the catch.
				string timeData = el.GetAttribute("realStartTime");
				string typeOfClockData = el.GetAttribute("reason");
				if (timeData != null)
				{
					try
					{
						// Both the time and the reason must parse before either field is assigned,
						// so the pair is never half set.
						DateTime time = XmlConvert.ToDateTime(timeData, XmlDateTimeSerializationMode.Unspecified);
						TimestampType tsType = (TimestampType)Enum.Parse(typeof(TimestampType), typeOfClockData, false);
						mStartTime = time;
						mTimestampType = tsType;
					}
					catch (Exception ex)
					{
						TraceLog.LogError("Extract ancillary setTime processing error, xml node '{0}', exception {1}",
							el.OuterXml, ex);
					}
				}
			}
		}

		/// <summary>
		/// Parse pediatricPads data
		/// </summary>
		/// <param name="doc">XML document for the data file stream</param>
		protected void ExtractPediatricPadsData(XmlDocument doc)
		{
			XmlElement el = XmlUtil.FindChildElement(doc.DocumentElement, new string[] { "pediatricPads" });
			if (el != null)
			{
				string usedData = el.GetAttribute("used");
				if (usedData != null)
				{
					try
					{
						// XmlConvert accepts "true", "false", "1" and "0"; anything else leaves
						// the flag null.
						bool used = XmlConvert.ToBoolean(usedData);
						mWithPediatricPads = used;
					}
					catch (Exception ex)
					{
						TraceLog.LogError("Extract ancillary pedistrciPads processing error, xml node '{0}', exception {1}",
							el.OuterXml, ex);
					}
				}
			}
		}

		#endregion

		#region Persisting data

		public void Serialize(Stream stream)
		{
            // Disposing the writer flushes it; with default settings it leaves the stream itself
            // open.
            using (XmlWriter w = XmlWriter.Create(stream))
            {
                w.WriteStartDocument();
                w.WriteStartElement("AncillaryData");
                Serialize(w);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
		}

		/// <summary>
		/// Allow subclass to override base class serialization implementation.
		/// </summary>
		/// <param name="w">XML Writer on top of the data file stream</param>
		protected virtual void Serialize(XmlWriter w)
		{
			#region persist realStartTime attribute
			// A setTime element is written only when a start time is set; its reason is written
			// from the enum name that Enum.Parse reads back.
			if (mStartTime != null)
			{
				w.WriteStartElement("setTime");
				w.WriteStartAttribute("realStartTime");
				// WriteValue writes the xsd dateTime form that XmlConvert.ToDateTime parses on
				// load.
				w.WriteValue(mStartTime.Value);
				w.WriteStartAttribute("reason");
				w.WriteValue(mTimestampType.ToString());
				w.WriteEndElement();
			}
			#endregion

			#region persist pediatricPads attribute
			if (mWithPediatricPads != null)
			{
				w.WriteStartElement("pediatricPads");
				w.WriteStartAttribute("used");
				w.WriteValue(mWithPediatricPads.Value);
				w.WriteEndElement();
			}
			#endregion
		}

		#endregion

		#region Data

		/// <summary>
		/// Holds the enum default until a start time is loaded or set.
		/// </summary>
		TimestampType mTimestampType;
		DateTime? mStartTime = null;
		bool? mWithPediatricPads = null;

		public const string FileName = "ancillary.xml";

		#region Extracting persisted data
		public DateTime? StartTime
		{
			get { return mStartTime; }
		}

		public TimestampType TypeOfClock { get { return mTimestampType; } }

		/// <summary>
		/// The time and clock type are always set together.
		/// </summary>
		public void SetRealStartTime(DateTime t, TimestampType ts_type)
		{
			mStartTime = t;
			mTimestampType = ts_type;
		}

		public bool? WithPediatricPads { get { return mWithPediatricPads; } set { mWithPediatricPads = value; } }
		#endregion

		#endregion
	}
}
