using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region Mark

    #region MarkEvent
    /// <summary>
    /// MarkEvent is the class that represents a Mark event.  This class inherits from MonitorEvent and implements IMarkEvent.
    /// </summary>
    internal class MarkEvent : MonitorEvent, IMarkEvent
        {
        #region private members
        private string mAnnotation;

        private MeasurementCollection mMeasurements = new MeasurementCollection();

        private BP3Collection mBP3s = new BP3Collection();
        #endregion // private members

        #region functions
        /// <summary>
        /// The constructor of MarkEvent.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        public MarkEvent(string annotation)
            {
            mAnnotation = annotation;
            }

        /// <summary>
        /// Readable property.  NOTE:  An empty annotation may be changed from null to empty string during deserialization.
        /// </summary>
        public string Annotation
            {
            // A null annotation reads as an empty string here. AnnotationData returns the raw
            // value.
            get
                {
                if (mAnnotation != null)
                    {
                    return mAnnotation;
                    }

                return "";
                }
            }

        /// <summary>
        /// this is for exact round-trip to save temporary file to generate ICBOR; for decode purpose around the u2u layer, it uses the Annotation
        /// </summary>
        public string AnnotationData
            {
            get 
                {
                return mAnnotation;
                }
            }

        /// <summary>
        /// The method uses to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // A null annotation writes no "eventName" key, which keeps null distinct from an empty
            // string on export.
            if (mAnnotation != null)
                {
                evt.Add("eventName", mAnnotation);
                }
            // serialize the vital readings
            SerializeVitalReadings(evt);
            }

        /// <summary>
        /// A method to format the caption of the definition event.
        /// </summary>
        /// <returns>The string of formated caption.</returns>
        public override string FormatCaption()
            {
            // Without an annotation, the base caption is used instead of the annotated format.
            if (mAnnotation == null) return base.FormatCaption();
            return string.Format(CaptionFormatString, mAnnotation);
            }

        /// <summary>
        /// Add a collection of measurments values to the Mark event
        /// </summary>
        /// <param name="ms">a collection of measurement values from deserializer</param>
        internal void Add(MeasurementCollection ms)
            {
            if (ms != null)
                {
                mMeasurements.Add(ms);
                }
            }

        internal void Add(IMeasurement m)
            {
            if (m != null)
                {
                mMeasurements.Add(m);
                }
            }
        /// <summary>
        /// Add a collection of BPPrecise values to the Mark event
        /// </summary>
        /// <param name="bp3s">a collection of BPPrecise values from deserializer</param>
        internal void Add(BP3Collection bp3s)
            {
            if (bp3s != null)
                {
                mBP3s.Add(bp3s);
                }
            }

        internal void Add(IBP3 bp3)
            {
            if (bp3 != null)
                {
                mBP3s.Add(bp3);
                }
            }
        
        /// <summary>
        /// serialize the vital readings
        /// </summary>
        /// <param name="evt">Event to get the vital readings</param>
        protected void SerializeVitalReadings(IEvt evt)
            {
            // All plain measurements are written first, then all BP3 readings, in insertion order.
            for (int i = 0; i < mMeasurements.Count; i++)
                {
                evt.Add(mMeasurements[i]);
                }

            for (int i = 0; i < mBP3s.Count; i++)
                {
                evt.Add(mBP3s[i]);
                }
            }

        /// <summary>
        /// Get the measurment collection of the class.
        /// </summary>
        public MeasurementCollection Measurements
            {
            get
                {
                // Returns a copy, so callers cannot change the event's readings.
                return new MeasurementCollection(mMeasurements);
                }
            }

        /// <summary>
        /// Get the Blood pressure collection of the class.
        /// </summary>
        public BP3Collection BP3s
            {
            get
                {
                return new BP3Collection(mBP3s);
                }
            }
        #endregion // functions
        }
    #endregion // MarkEvent
    #endregion // Mark
    }
