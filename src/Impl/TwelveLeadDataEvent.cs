/*
 * Abstract base for 12-lead file events; it holds a filename validated at construction and writes
 * it as "fileName" after the base fields.
 */
using System;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal abstract class TwelveLeadDataEvent : MonitorEvent
	{
		private string mFilename;
	
		/// <summary>
		/// Null and whitespace-only names are logged and then thrown, so Filename is never null or
		/// blank; for example, "   " fails because Trim leaves length zero, while accepted names
		/// are stored untrimmed.
		/// </summary>
		protected TwelveLeadDataEvent(MonitorEventType evt_type, string file_name) : base(evt_type) {
			if (file_name == null)
			{
				ArgumentException ex = new ArgumentNullException("file_name", "12 Lead ECG filename cannot be null");
				TraceLog.LogException(ex);
				throw ex;
			}
			
			if (file_name.Trim().Length == 0)
			{
				ArgumentException ex = new ArgumentException("12 Lead ECG filename is empty", "file_name");
				TraceLog.LogException(ex);
				throw ex;
			}
			
			mFilename = file_name;
		}

		public string Filename
		{ get { return mFilename; } }

		public override void Serialize(IEvt evt)
		{
			base.Serialize(evt);
			if (mFilename != null)
				evt.Add("fileName", mFilename);
		}
	}
}
