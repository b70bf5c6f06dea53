using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Physiological

    #region PVCAlarmEvent
    /// <summary>
    /// PVCAlarmEvent is the class representing a PVC alarm event.  This class inherits from ArrhythmiaEvent.
    /// </summary>
    internal class PVCAlarmEvent : ArrhythmiaEvent, IPVCAlarmEvent
        {
        #region Fields

        /// <summary>
        /// Stored exactly as passed to the constructor; no range check is made on the PVC values or
        /// the heart rate.
        /// </summary>
        private int mPVCRate;
        private int mPVCLimit;
        private HeartRate mHr;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// The constructor of PVCAlarmEvent.
        /// </summary>
        /// <param name="pvc_rate">The pvc count</param>
        /// <param name="pvc_limit">The high limit of pvc rate</param>
        /// <param name="hr">The heart rate of the event.</param>
        /// <param name="hr_unit">The unit of heart rate</param>
        public PVCAlarmEvent(int pvc_rate, int pvc_limit, int hr, MeasurementUnit hr_unit)
            {
            // The heart rate is wrapped in a HeartRate vital so Value, DecimalValue, Unit and
            // TypeOfMeasurement can all delegate to it.
            mHr = new HeartRate(hr, hr_unit);
            mPVCRate = pvc_rate;
            mPVCLimit = pvc_limit;
            }
        #endregion // Constructors

        #region Methods

        /// <summary>
        /// A readable property indicating the PVC count for the event
        /// </summary>
        public int PVCRate
            {
            get
                {
                return mPVCRate;
                }
            }
        /// <summary>
        /// A readable property indicating the PVC limit for the event
        /// </summary>
        public int PVCLimit
            {
            get
                {
                return mPVCLimit;
                }
            }

        /// <summary>
        /// A readable property indicating the heart rate for the event
        /// </summary>
        public int Value
            {
            get
                {
                return mHr.Value;
                }
            }

        /// <summary>
        /// A readable property indicating the heart rate for the event as a decimal
        /// </summary>
        public decimal DecimalValue
            {
            get
                {
                return mHr.DecimalValue;
                }
            }

        /// <summary>
        /// A readable property indicating the unit of heart rate for the event
        /// </summary>
        public MeasurementUnit Unit
            {
            get
                {
                return mHr.Unit;
                }
            }

        /// <summary>
        /// A readable property indicating the type of heart rate for the event
        /// </summary>
        public MeasurementType TypeOfMeasurement
            {
            get
                {
                return mHr.TypeOfMeasurement;
                }
            }

        /// <summary>
        /// A method to format event data into a short string.
        /// </summary>
        /// <returns>A string that contains the heart rate for the event</returns>
        public string ToShortString()
            {
            return mHr.ToShortString();
            }
        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            // The base writes its fields first, so the PVC fields and the heart rate always follow
            // the arrhythmia data in the output.
            base.Serialize(evt);
            evt.Add("pvcRate", mPVCRate);
            evt.Add("pvcHiLimit", mPVCLimit);
            // The event's own heart rate is written only when no hr measurement is already
            // present, so the output never holds two heart rates.
            bool need_to_add_hr = false;
            // Only the first hr entry matters; the loop stops as soon as one is found.
            foreach (IMeasurement v in mMeasurements)
                {
                if (v.TypeOfMeasurement == MeasurementType.hr)
                    {
                    need_to_add_hr = true;
                    break;
                    }
                }
            // With an empty measurement collection, the event's own heart rate is always written.
            if (!need_to_add_hr)
                {
                evt.Add(mHr);
                }
            }
        #endregion // Methods
        }
    #endregion // PVCAlarmEvent

    #region VTachPVCAlarmEvent
    /// <summary>
    /// VTachPVCAlarmEvent is the class representing a VTach PVC alarm event.  This class inherits from PVCAlarmEvent.
    /// </summary>
    internal class VTachPVCAlarmEvent : PVCAlarmEvent, IVTachPVCAlarmEvent
        {
        /// <summary>
        /// Built by this class from an int and a unit, so it is never null after construction.
        /// </summary>
        private IMeasurement mHrLimit;

        /// <summary>
        /// The constructor of VTachPVCAlarmEvent.
        /// </summary>
        /// <param name="pvc">The pvc count</param>
        /// <param name="pvc_limit">The high limit of pvc rate</param>
        /// <param name="hr_limit">The high limit of heart rate</param>
        /// <param name="hr_limit_unit">The unit of heart rate high limit</param>
        /// <param name="hr">The heart rate count</param>
        /// <param name="hr_unit">The unit of heart rate count</param>
        public VTachPVCAlarmEvent(int pvc, int pvc_limit, int hr_limit, MeasurementUnit hr_limit_unit, int hr, MeasurementUnit hr_unit)
            : base(pvc, pvc_limit, hr, hr_unit)
            {
            // Tagged as hrHiLimit so it serializes as a heart-rate high limit rather than as a
            // plain heart rate.
            mHrLimit = new Measurement(hr_limit, hr_limit_unit, MeasurementType.hrHiLimit);
            }

        /// <summary>
        /// A readable property indicating the high limit of heart rate for the VTachPVCAlarmEvent
        /// </summary>
        public IMeasurement HrLimit
            {
            get
                {
                return mHrLimit;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // Written after everything PVCAlarmEvent writes, including any heart rate.
            evt.Add(mHrLimit);
            }
        }
    #endregion // VTachPVCAlarmEvent

    #endregion // Physiological
    }
