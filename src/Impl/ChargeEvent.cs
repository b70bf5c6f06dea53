using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Defib

    #region ChargeEvent
    /// <summary>
    /// ChargeEvent is the class representing a charge event.  This class inherits from DefibEvent and implements IChargeEvent.
    /// </summary>
    internal class ChargeEvent : DefibEvent, IChargeEvent
        {
        #region Fields
        private Measurement mEnergy;
        #endregion // Fields

        #region Constructors

        /// <summary>
        /// The constructor of ChargeEvent.
        /// </summary>
        /// <param name="t">The event type</param>
        /// <param name="val">The energy</param>
        public ChargeEvent(MonitorEventType t, Measurement val) : base(t)
            {
            // A null energy becomes 0 joules, so Energy is never null and FormatCaption can call
            // ToShortString safely.
            if (val == null)
                {
                mEnergy = new Measurement(0, MeasurementUnit.joules, MeasurementType.energy);
                }
            else
                {
                mEnergy = val;
                }
            }

        /// <summary>
        /// The constructor of ChargeEvent.
        /// </summary>
        /// <param name="t">The parameter to hold the event type.</param>
        public ChargeEvent(MonitorEventType t)
            : this(t, null)
            {
            }
        #endregion // Constructors

        #region Methods

        /// <summary>
        /// A readable property indicating the energy value for the charge event
        /// </summary>
        public IMeasurement Energy
            {
            get
                {
                return mEnergy;
                }
            }


        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // The constructor guarantees a value, so this check only matters if the field is
            // changed elsewhere.
            if (mEnergy != null)
                {
                evt.Add(mEnergy);
                }
            }

        /// <summary>
        /// A method to format event caption
        /// </summary>
        /// <returns>The string of formated caption.</returns>
        public override string FormatCaption()
            {
            // The caption shows the energy as short text. With no energy given, it shows the 0 J
            // default.
            return string.Format(CaptionFormatString, mEnergy.ToShortString());
            }
        #endregion // Methods
        }
    #endregion // ChargeEvent

    #endregion // Defib
    }
