using System;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    /// <summary>
    /// Vital that is also a monitor event by composition. It owns a private MonitorEvent and
    /// forwards timing, type, raw data and caption members to it. The caption is built on first
    /// read from FormatCaption, which subclasses may override, and is cached both here and in the
    /// inner event. Serialize writes the inner event's fields and then this vital's measurement.
    /// The null checks on the inner event decide the fallbacks: internal-event true and epoch
    /// DateTime.MinValue.
    /// </summary>
    class VitalEvent: Vital, IVitalEvent, IMonitorEvent_Internal
    {
        protected string mCaption;
        /// <summary>
        /// Created with the object and filled in later through the SetEventData overloads.
        /// </summary>
        protected MonitorEvent mMonitorEvent = new MonitorEvent();

        protected VitalEvent(Vital v) : base(v) { }

 
        #region IMonitorEvent Members

        public int Milliseconds
        {
            get { return mMonitorEvent.Milliseconds; }
        }


        public DateTime Timestamp
        {
            get { return mMonitorEvent.Timestamp; }
        }

        public bool TimestampIsValid
        {
            get { return mMonitorEvent.TimestampIsValid; }
        }

        public byte[] InternalData
        {
            get { return mMonitorEvent.InternalData; }
        }

        public MonitorEventType TypeOfEvent
        {
            get { return mMonitorEvent.TypeOfEvent; }
        }

        public string Caption
        {
            get
            {
                // Computed once and then reused. A later SetCaptionString replaces the cached
                // text.
                if (mCaption == null) SetCaptionString(FormatCaption());
                return mCaption;
            }
        }

        public void SetEventData(DateTime epoch, int event_time)
        {
            // All four overloads forward their arguments unchanged. Whatever the inner event
            // stores is what Milliseconds, Epoch and Timestamp read back.
            if (mMonitorEvent != null) mMonitorEvent.SetEventData(epoch, event_time);
        }

        public void SetEventData(DateTime epoch, int event_time, byte[] data)
        {
            if (mMonitorEvent != null) mMonitorEvent.SetEventData(epoch, event_time, data);
        }

        public void SetEventData(DateTime epoch, int event_time, byte[] data, MonitorEventType ev_type)
        {
            if (mMonitorEvent != null) mMonitorEvent.SetEventData(epoch, event_time, data, ev_type);
        }

        public void SetEventData(DateTime epoch, int event_time, byte[] data, string ev_type)
        {
            if (mMonitorEvent != null) mMonitorEvent.SetEventData(epoch, event_time, data, ev_type);
        }

        public bool IsInternalEvent
        {
            // With no inner event the vital is reported as internal, and setting the value is
            // ignored.
            get { return mMonitorEvent == null || mMonitorEvent.IsInternalEvent; }
            set { if (mMonitorEvent != null) mMonitorEvent.IsInternalEvent = value; }
        }

        public DateTime Epoch
        {
            get
            {
                if (mMonitorEvent != null)
                    return mMonitorEvent.Epoch;
                else
                    return DateTime.MinValue;
            }
        }

        public void SetCaptionString(string caption)
        {
            mCaption = caption;
            // Keeps the inner event's caption in step with the cached one.
            mMonitorEvent.SetCaptionString(caption); 
        }

        public string MonitorEventName
        {
            get { return mMonitorEvent.MonitorEventName; }
        }

        public string CaptionFormatString
        {
            get { return mMonitorEvent.CaptionFormatString; }
        }

        #endregion

        #region IMonitorEvent_Internal Members

        public virtual string FormatCaption()
        {
            // ToShortString fills {0}, giving the value followed by its unit notation.
            string str = string.Format(CaptionFormatString, ToShortString());
            return str;
        }

        public virtual void Serialize(IEvt evt)
        {
            if (mMonitorEvent != null) mMonitorEvent.Serialize(evt);
            // The order is event fields first, then the measurement.
            evt.Add(mMeasurement);
        }

        #endregion
    }
}
