using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region LeadChangeEvent
    /// <summary>
    /// LeadChangeEvent is the class that represents a lead change event.  This class inherits from ECGStatusEvent and implements ILeadChangeEvent.
    /// </summary>
    internal class LeadChangeEvent : ECGStatusEvent, ILeadChangeEvent
        {
        /// <summary>
        /// The lead id 
        /// </summary>
        private int mLeadID;

        /// <summary>
        /// The constructor of LeadChangeEvent
        /// </summary>
        /// <param name="lead_id">The int id of the lead affected.</param>
        public LeadChangeEvent(int lead_id) : base(MonitorEventType.leadChange)
            {
            mLeadID = lead_id;
            }

        /// <summary>
        /// The constructor of LeadChangeEvent
        /// </summary>
        /// <param name="lead_name">The ECG lead name governed by ECGLead.</param>
        public LeadChangeEvent(string lead_name)
            : base(MonitorEventType.leadChange)
            {
            // The name is mapped to an id at construction. Serialize and FormatCaption map it back
            // to a name.
            mLeadID = ECGLeadLUT.Lookup(lead_name);
            }

        /// <summary>
        /// A readable property indicating the lead affected.
        /// </summary>
        public int LeadID
            {
            get
                {
                return mLeadID;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The IEvt object as the parameter</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // Exports the lead name, not the numeric id.
            evt.Add("ecgLead", ECGLeadLUT.Lookup(mLeadID));
            }

        /// <summary>
        /// A method to format event caption
        /// </summary>
        /// <returns>The string of formated caption.</returns>
        public override string FormatCaption()
            {
            return string.Format(CaptionFormatString, ECGLeadLUT.Lookup(mLeadID));
            }
        }
    #endregion // LeadChangeEvent
    }
