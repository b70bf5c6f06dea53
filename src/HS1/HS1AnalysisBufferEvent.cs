/*
 * Defines an analysis event with the HS1 analysis-buffer monitor type, flagged as internal. It
 * stores a buffer index, while Serialize and FormatCaption simply use the AnalysisEvent behaviour.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class HS1AnalysisBufferEvent : AnalysisEvent, IProprietaryEvent
    {
        private int mBufferIndex = -1;

        /// <summary>
        /// The short cast is needed to convert the MonitorEventID value into a MonitorEventType.
        /// </summary>
        internal HS1AnalysisBufferEvent(int buffer_index)
            : base((MonitorEventType)(short)MonitorEventID.MON_HS1_ANALYSIS_BUFFER)
        {
            mBufferIndex = buffer_index;
            IsInternalEvent = true;
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
        }

        public override string FormatCaption()
        {
            return base.FormatCaption();
        }
    }
}
