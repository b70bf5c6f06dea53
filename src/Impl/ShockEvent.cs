/*
 * Shock delivered event holding energy, impedance, shock index, AED mode and an optional peak
 * current. Every constructor chains to the five-argument one, which sets energy and impedance
 * through their property setters. A null becomes a zero measurement in the right unit, while a
 * measurement of the wrong type is logged and rejected with IncompatibleMeasurementException.
 * Serialize writes base data, then only non-zero or set fields.
 */
using System;

using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.ErXml;
// internals:
// DefibEvent

namespace Zentevik.LanmeBex.DataSDK.Impl {
    /// <summary>
    /// Shock delivered event implementation
    /// </summary>
    internal class ShockEvent: DefibEvent, IShockEvent {
        /// <summary>
        /// Without energy or impedance, both setters store zero measurements and AED mode is false.
        /// </summary>
        public ShockEvent(MonitorEventType t, int shock_idx): this(t, shock_idx, null, null, false){}
        public ShockEvent(MonitorEventType t, int shock_idx, bool mode_AED): this(t, shock_idx, null, null, mode_AED){}
        public ShockEvent(MonitorEventType t, int shock_idx, IMeasurement impedance, IMeasurement energy): this(t, shock_idx, impedance, energy, false) {
        }
        public ShockEvent(MonitorEventType t, int shock_idx, IMeasurement impedance, IMeasurement energy, bool mode_AED): base(t) {
            mShockIndex = shock_idx;
            ModeAED = mode_AED;
            Energy = energy;
            Impedance = impedance;
        }
        /// <summary>
        /// Write-only; left null, no peak current is serialized.
        /// </summary>
        public IMeasurement PeakCurrent { set { mPeakCurrent = value;}}

        public IMeasurement Energy { 
            get { return mEnergy;} 
            set { 
                // Because the constructors run this setter, a freshly built event holds a zero
                // joules measurement rather than null.
                if( value == null) {
                    mEnergy = new Measurement(0, MeasurementUnit.joules, MeasurementType.energy);
                }
                else if ( value.TypeOfMeasurement != MeasurementType.energy) {
                    Exception ex = new IncompatibleMeasurementException("Shock energy should be of type {0}, not {1}",
                        MeasurementType.energy, value.TypeOfMeasurement);
                    TraceLog.LogException(ex);
                    throw ex;
                }
                else {
                    mEnergy = value;
                }
            }
        }
        public IMeasurement Impedance {
            get { return mImpedance;}
            set { 
                // Null becomes zero ohms, matching how zero impedance is skipped in Serialize.
                if( value == null) {
                    mImpedance = new Measurement(0, MeasurementUnit.ohms, MeasurementType.ptImpedance);
                }
                else if ( value.TypeOfMeasurement != MeasurementType.ptImpedance) {
                    Exception ex = new IncompatibleMeasurementException("Shock impedance should be of type {0}, not {1}",
                        MeasurementType.ptImpedance, value.TypeOfMeasurement);
                    TraceLog.LogException(ex);
                    throw ex;
                }
                else {
                    mImpedance = value;
                }
            }
        }
        public int ShockIndex { 
            get { return mShockIndex;}
            set { mShockIndex = value;}
        }
        public bool ModeAED {
            get { return mModeAED;}
            set { mModeAED = value;}
        }

        public override void Serialize(IEvt evt) {
            base.Serialize(evt);
            // Zero energy or impedance, including the defaults the setters create, is left out of
            // the output.
            if( mEnergy != null && mEnergy.DecimalValue != 0) {
                evt.Add( mEnergy);
            }
            if( mImpedance != null && mImpedance.DecimalValue != 0) {
                evt.Add( mImpedance);
            }
            // A shock index of 0 is treated as unset and not written; AED mode is written only
            // when true.
            if( mShockIndex != 0) {
                evt.Add<int>("shockIndex", mShockIndex);
            }
            if( mModeAED) {
                evt.Add<string>("mode", "AED");
            }
            if( mPeakCurrent != null) {
                evt.Add( mPeakCurrent);
            }
        }

        public override string FormatCaption() {
            // The shock index fills the {0} slot of CaptionFormatString.
            return string.Format(CaptionFormatString, mShockIndex);
        }

        protected IMeasurement mEnergy = null;
        protected IMeasurement mImpedance = null;
        private bool mModeAED = false;
        private int mShockIndex;
        private IMeasurement mPeakCurrent;
    }
}
