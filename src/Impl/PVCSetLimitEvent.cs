using System;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region SetLimitsStatusEvent

    #region PVCSetLimitEvent
    /// <summary>
    /// The class of PVCSetLimitEvent.
    /// </summary>
    internal class PVCSetLimitEvent : MonitorEvent, IPVCSetLimitEvent
        {
        #region Fields
        /// <summary>
        /// The PVC high limit, written under the "pvcHiLimit" key and used as caption argument {0}.
        /// </summary>
        private int mPVCLimit;
        #endregion // Fields

        #region Constructors
        /// <summary>
        /// The constructor of PVCSetLimitEvent.
        /// </summary>
        /// <param name="t">event type</param>
        /// <param name="pvc_limit">pvc limit</param>
        public PVCSetLimitEvent(MonitorEventType t, int pvc_limit)
            : base(t)
            {
            mPVCLimit = pvc_limit;
            }
        #endregion // Constructors

        #region Methods
        /// <summary>
        /// Readable property.
        /// </summary>
        public int HighLimit
            {
            get 
                {
                return mPVCLimit;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event object</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // The key matches the one PVCAlarmEvent uses for its PVC limit, so both events export
            // the limit the same way.
            evt.Add("pvcHiLimit", mPVCLimit);
            }

        /// <summary>
        /// A method to format caption of the event.
        /// </summary>
        /// <returns>caption of the event</returns>
        public override string FormatCaption()
            {
            // The caption format for this event type is expected to hold a single placeholder,
            // which receives the PVC limit.
            return string.Format(CaptionFormatString, mPVCLimit);
            }
        #endregion // Methods
        }
    #endregion // PVCSetLimitEvent

    #region VTachSetLimitsEvent
    /// <summary>
    /// The class of VTachSetLimitsEvent.
    /// </summary>
    internal class VTachSetLimitsEvent : PVCSetLimitEvent, IVTachSetLimitsEvent
        {
        #region Fields
        IMeasurement mHrLimit;
        #endregion // Fields

        #region Constructors
        /// <summary>
        /// The constructor of VTachSetLimitsEvent.
        /// </summary>
        /// <param name="t">event type</param>
        /// <param name="pvc_limit">pvc limit</param>
        /// <param name="hr_limit">heart rate limit</param>
        public VTachSetLimitsEvent(MonitorEventType t, int pvc_limit, IMeasurement hr_limit)
            : base(t, pvc_limit)
            {
            // A null limit is rejected here, so FormatCaption can call ToShortString on mHrLimit
            // without a null check.
            if (hr_limit == null)
                {
                    throw new ArgumentNullException("hr_limit");
                }

            mHrLimit = hr_limit;
            }
        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Readable property.
        /// </summary>
        public IMeasurement HRHighLimit
            {
            get
                {
                return mHrLimit;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event object</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // The constructor already rejects null, so this check only matters if the field is
            // changed elsewhere.
            if (mHrLimit != null)
                {
                evt.Add(mHrLimit);
                }
            }

        /// <summary>
        /// A method to format caption of the event.
        /// </summary>
        /// <returns>caption of the event</returns>
        public override string FormatCaption()
            {
            // Placeholder order: {0} is the heart-rate limit text and {1} is the PVC limit.
            return string.Format(CaptionFormatString, mHrLimit.ToShortString(), HighLimit);
            }
        #endregion // Methods
        }
    #endregion // VTachSetLimitsEvent

    #endregion // SetLimitsStatusEvent
    }
