/*
 * Monitor event for a button action with an optional duration given in whole seconds. The duration
 * is written out only when one was supplied.
 */
using System;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class ButtonEvent : MonitorEvent, IButtonEvent
    {
        private TimeSpan? mDuration = null;

        public ButtonEvent(MonitorEventType t, int duration_seconds) : base(t) { mDuration = TimeSpan.FromSeconds((double)duration_seconds); }
        public ButtonEvent(MonitorEventType t)
            : base(t)
        {
        }

        #region ButtonEvent Members

        public TimeSpan Duration 
        {
            get
            {
                // Events built without a duration report zero here.
                return mDuration ?? TimeSpan.Zero;
            }
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);

            // Written as seconds with the sec unit, including an explicit duration of 0. It is
            // skipped only when no duration was given.
            if (mDuration != null) evt.Add("duration", mDuration.Value.TotalSeconds, MeasurementUnit.sec);
        }

        #endregion
    }
}
