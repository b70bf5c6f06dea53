using System;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Report setttings: number of rows, columns, rhythm channels
	/// </summary>
	internal class ReportInfo12 : IReportInfo12
	{
		/// <summary>
		/// Report configuration
		/// </summary>
		/// <param name="doc">patient data XML document</param>
		/// <param name="ecg12">12-lead ECG test result</param>
		public ReportInfo12(XmlDocument doc, IECG12 ecg12)
		{
			// Layout and gain values are copied from the ECG result once and never read again from
			// the document.
			mNRows = ecg12.NRows;
			mNColumns = ecg12.NColumns;
			mNRhythms = ecg12.NRhythmChannels;
			mLeadGain = ecg12.LeadGain;
			mGroupGain = ecg12.GroupGain;
			// Paper speed is fixed at 25 mm/sec and is not read from the XML.
			mSpeed = 25;

			XmlElement root = doc.DocumentElement;
			XmlAttribute attr = XmlUtil.FindChildAttribute(root,
			                                            "timesequence",
			                                            "reportinfo",
			                                            "reportformat",
			                                            "waveformformat");
			// A missing attribute or an unrecognized value leaves the default mTimeSequential =
			// true, which is the same as "Continuous".
			if(attr != null)
			switch(attr.Value)
			{
				case "Continuous":
					mTimeSequential = true;
					break;
					
				case "Simultaneous":
					mTimeSequential = false;
					break;
			}
		}

		/// <summary>
		/// Parse 12 Lead XML document for the bandwidth info
		/// </summary>
		/// <param name="doc">patient data XML document</param>
		/// <param name="lf">line filter type, 50Hz, 60Hz, or 50+60Hz</param>
		/// <param name="lp">low pass filter type: 40Hz, 100Hz, or 150Hz</param>
		/// <param name="hp">high pass filter type: 0.05Hz, 0.15Hz, or 0.5Hz</param>
		/// <param name="muscle_filter">filter for 12 lead check</param>
		public static void ParseReportBandwidth(XmlDocument doc, 
		                                        out LineFilterType lf, 
		                                        out LowPassFilterType lp, 
		                                        out HighPassFilterType hp, 
		                                        out bool muscle_filter)
		{
			// Everything is reset to None or false first, so an absent reportbandwidth element
			// returns no filtering.
			lf = LineFilterType.LF_None;
			lp = LowPassFilterType.LP_None;
			hp = HighPassFilterType.HP_None;
			muscle_filter = false;
			
			XmlElement root = doc.DocumentElement;
			XmlElement bw = 
				XmlUtil.FindChildElement(root, "reportinfo", "reportbandwidth");
			if(bw != null)
			{
				foreach(XmlNode child in bw.ChildNodes)
				switch(child.Name)
				{
					case "notchfiltersetting":
						switch(child.InnerText)
						{
							case "None":
								lf = LineFilterType.LF_None;
								break;

							case "50":
								lf = LineFilterType.LF50;
								break;

							case "60":
								lf = LineFilterType.LF60;
								break;

							case "50 60":
								lf = LineFilterType.LF5060;
								break;

							// For the notch filter, unknown text maps to LF_Unknown. For the low
							// and high pass filters, unknown text leaves the value as it was.
							case "Unknown":
							default:
								lf = LineFilterType.LF_Unknown;
								break;
						}
						break;
						
					case "artifactfilterflag":
						bool? b = Reader12.GetXmlBoolValue((XmlElement)child);
						// A missing or unparseable flag counts as false.
						muscle_filter = (b == true);
						break;
						
					case "lowpassfiltersetting":
						switch(child.InnerText)
						{
							case "None":
								lp = LowPassFilterType.LP_None;
								break;
							case "40":
								lp = LowPassFilterType.LP40;
								break;
							case "100":
								lp = LowPassFilterType.LP100;
								break;
							case "150":
								lp = LowPassFilterType.LP150;
								break;
						}
						break;
						
					case "highpassfiltersetting":
						switch(child.InnerText)
						{
							case "None":
								hp = HighPassFilterType.HP_None;
								break;
							case "0.05":
								hp = HighPassFilterType.HP005;
								break;
							case "0.15":
								hp = HighPassFilterType.HP015;
								break;
							case "0.5":
								hp = HighPassFilterType.HP050;
								break;
						}
						break;
				}
			}
		}
		
		internal RM12 RM
		{
			set
			{
				// Null is ignored, so mRm always holds a usable resource manager for the label
				// properties.
				if(value != null)
					mRm = value;
			}
		}
		
		#region IReportInfo12 Members

		/// <summary>
		/// Numner of the rows in the report
		/// </summary>
		public int NRows
		{
			get 
			{
				return mNRows;
			}
		}

		/// <summary>
		/// Numner of the columns in the report
		/// </summary>
		public int NColumns
		{
			get 
			{
				return mNColumns;
			}
		}

		/// <summary>
		/// Number of the rhythm channels in the report
		/// </summary>
		public int NRhythms
		{
			get 
			{
				return mNRhythms;
			}
		}
		
		/// <summary>
		/// Speed, mm/sec
		/// </summary>
		public int Speed
		{
			get 
			{
				return mSpeed;
			}
		}
		
		/// <summary>
		/// Speed with unit, string like "25 mm/sec"
		/// </summary>
		public string SpeedAndUnit
		{
			get 
			{
				return mSpeed.ToString() + " " + mRm.LabelSpeedUnits;
			}
		}

		/// <summary>
		/// Lead gain with unit, string like "10 mm/mV"
		/// </summary>
		public string LeadGainAndUnit
		{
			get 
			{
				return mLeadGain.ToString() + " " + mRm.LabelGainUnits;
			}
		}

		/// <summary>
		/// Group gain with unit, string like "10 mm/mV"
		/// </summary>
		public string GroupGainAndUnit
		{
			get 
			{
				return mGroupGain.ToString() + " " + mRm.LabelGainUnits;
			}
		}
		
		/// <summary>
		/// Lead gain with label and unit, string like "Limb: 40 mm/mV"
		/// </summary>
		public string LeadGainWithLabelAndUnit
		{
			get 
			{
				return String.Format("{0}: {1} {2}",
									 mRm.LabelLimb,
				                     mLeadGain, 
				                     mRm.LabelGainUnits);
			}
		}
		
		/// <summary>
		/// Group gain with label and unit, string like "Chest: 80 mm/mV"
		/// </summary>
		public string GroupGainWithLabelAndUnit
		{
			get 
			{
				return String.Format("{0}: {1} {2}",
				                     mRm.LabelChest,
				                     mGroupGain, 
				                     mRm.LabelGainUnits);
			}
		}
		
		/// <summary>
		/// This is ECG raw order
		/// </summary>
		public bool TimeSequential
		{
			get 
			{
				return mTimeSequential;
			}
		}
		#endregion
		
		private int mNRows;
		private int mNColumns;
		private int mNRhythms;
		private int mSpeed;
		RM12 mRm = new RM12();
		float mLeadGain = 1.0f;
		float mGroupGain = 1.0f;
		bool mTimeSequential = true;
	}
}
