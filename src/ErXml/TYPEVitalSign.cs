using Zentevik.LanmeBex.DataSDK.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class TYPEVitalSign {
        private TYPEVitalSignMeas[] measField;
        
        private string labelField;
        
        private long msecsField;
        
        private string sourceField;
        
        private bool continuousField;
        
        private string unitsField;
        
        private bool alarmsOnField;
        
        private string avgMethodField;
        
        private int countField;
        
        private bool countFieldSpecified;

        public TYPEVitalSign() {
            this.continuousField = true;
            this.alarmsOnField = true;
            this.avgMethodField = "mean";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("meas")]
        public TYPEVitalSignMeas[] meas {
            get {
                return this.measField;
            }
            set {
                this.measField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long msecs {
            get {
                return this.msecsField;
            }
            set {
                this.msecsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValueAttribute(true)]
        public bool continuous {
            get {
                return this.continuousField;
            }
            set {
                this.continuousField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool alarmsOn {
            get {
                return this.alarmsOnField;
            }
            set {
                this.alarmsOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("mean")]
        public string avgMethod {
            get {
                return this.avgMethodField;
            }
            set {
                this.avgMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool countSpecified {
            get {
                return this.countFieldSpecified;
            }
            set {
                this.countFieldSpecified = value;
            }
        }

        internal TYPEVitalSign(ITrending vs) : this() {
            msecsField = vs.Milliseconds;
            if ( vs is BP3Trending ) {
                BP3Trending vsI = (BP3Trending) vs;
                this.labelField = vsI.Source.ToString();
		        MeasurementUnit unit = MeasurementUnit.Unknown;
                List<TYPEVitalSignMeas> measListLocal = new List<TYPEVitalSignMeas>();
                if ( null != vsI.Systolic ) {
                    measListLocal.Add( new TYPEVitalSignMeas( "systolic", vsI.Systolic.DecimalValue ) );
                    unit = vsI.Systolic.Unit;
                }
                if( null != vsI.Diastolic ) {
                    measListLocal.Add( new TYPEVitalSignMeas( "diastolic", vsI.Diastolic.DecimalValue ) );
                    unit = vsI.Diastolic.Unit;
                }
                if( null != vsI.Mean ) {
                    measListLocal.Add( new TYPEVitalSignMeas( "mean", vsI.Mean.DecimalValue ) );
                    unit = vsI.Mean.Unit;
                }
                this.unitsField = unit.ToString();
                this.measField = measListLocal.ToArray();
            } else if ( vs is IVitalTrendingTriplet ) {
                IVitalTrendingTriplet vsI = (IVitalTrendingTriplet) vs;
                MeasurementUnit unit = MeasurementUnit.Unknown;
                List<TYPEVitalSignMeas> measListLocal = new List<TYPEVitalSignMeas>();
                if ( null != vsI.Max ) {
                    measListLocal.Add( new TYPEVitalSignMeas( "max", vsI.Max.DecimalValue ) );
                    unit = vsI.Max.Unit;
                }
                if( null != vsI.Min ) {
                    measListLocal.Add( new TYPEVitalSignMeas( "min", vsI.Min.DecimalValue ) );
                    unit = vsI.Min.Unit;
                }
                if( null != vsI.Mean ) {
                    measListLocal.Add( new TYPEVitalSignMeas( "mean", vsI.Mean.DecimalValue ) );
                    unit = vsI.Mean.Unit;
                }
                this.unitsField = unit.ToString();
                this.measField = measListLocal.ToArray(); 
                this.labelField = LookupLabel(vsI);
            } else if (vs is Impl.VitalTrending) {
                Impl.VitalTrending vsI = (Impl.VitalTrending)vs;
                this.labelField = LookupLabel(vsI);
                this.unitsField = vsI.Unit.ToString();
                this.measField = new TYPEVitalSignMeas[] { new TYPEVitalSignMeas("singleValue", vsI.DecimalValue) };
            }
            if( !( vs is BP3Trending ) && null != vs.NSamples ) {
                this.count = vs.NSamples.Value;
                this.countSpecified = true;
            }
            if (vs is Impl.ITrending_Internal) {
                sourceField = ((Impl.ITrending_Internal)vs).TrendingSource;
            }
        }

        internal TYPEVitalSignMeas FindMeas( string name ) {
            if ( null != measField && null != name ) {
                foreach ( TYPEVitalSignMeas m in measField ) {
                    if ( name == m.measType ) {
                        return m;
                    }
                }
            }
            return null;
        }

        internal MeasurementUnit? Unit {
            get {
                MeasurementUnit? unit = null;
                if ( null != unitsField ) {
                    try {
                        unit = (MeasurementUnit) Enum.Parse(typeof(MeasurementUnit), unitsField, true);
                    }
                    catch ( Exception x ) {
                        TraceLog.LogError("Error parsing MRx vs unit, unit='{0}' of {1} at {2}: {3}", unitsField, label, msecs, x);
                    }
                }
                return unit;
            }
        }

        internal static string LookupLabel(IVitalTrending vs) {

			if ( vs is ITemperatureTrending ) {
				var vi = (vs as Impl.ITrending_Internal);
				if (vi != null && vi.TrendingSource != null)
					return vi.TrendingSource;
				return "Temp"; 
			}

            switch ( vs.TypeOfMeasurement ) {
                case MeasurementType.hr:
                    return "HR";
                case MeasurementType.pulseRate:
                    return "Pulse";
                case MeasurementType.respRate:
                    return "AwRR";
                case MeasurementType.spo2:
                    return "SpO2";
                case MeasurementType.etco2:
                    return "EtCO2";
            }

            return "Unknown";
        }

        internal void Serialize(ILD_Serializer buffer) {
            ErXmlVsLabelType? vsType = ERBinaryUtil.ExactCast<ErXmlVsLabelType>(sourceField);
            if (null == vsType) {
                TraceLog.LogWarning("Binary ErXml serialization, unknown vs type '{0}', ignore", sourceField);
                return;
            }

            buffer.Begin((short)vsType);
            buffer.Append(ErXmlEventAttr.erx_msecs, msecsField);
            buffer.Append(ErXmlEventAttr.erx_continuous, continuousField);
            buffer.Append(ErXmlEventAttr.erx_alarmsOn, alarmsOnField);
            buffer.Append(ErXmlEventAttr.erx_label, labelField);
            ERBinaryUtil.Serialize<ErXmlTrendType>(avgMethodField, buffer);
            ERBinaryUtil.Serialize<ErXmlUnitType>(unitsField, buffer);

            if (measField != null) {
                foreach (var m in measField) {
                    m.Serialize(buffer);
                }
            }

            buffer.End();
        }

        internal static TYPEVitalSign Deserialize(ErXmlVsLabelType vs_type, byte[] buf, ERBinaryHeader hdr) {
            
            TYPEVitalSign vs = new TYPEVitalSign();
            vs.source = vs_type.ToString();
            bool hasTime = false;
            List<TYPEVitalSignMeas> meas = new List<TYPEVitalSignMeas>();

            int offset = 0;
            int dataLen = buf.Length;

            while (offset <= dataLen - ERBinaryHeader.ID_SIZE - ERBinaryHeader.LENGTH_SIZE) {

                short dataID = hdr.ToInt16(buf, offset);
                short dataLength = hdr.ToInt16(buf, offset + 2);

                if (dataLength < 4 || offset + dataLength > dataLen) {
                    TraceLog.LogWarning("invalid length {0} for vs {1}({1:x}) within VS {2}",
                                        dataLength, dataID, vs_type);
                    break;
                }

                if (ErXmlEventAttr.erx_msecs == (ErXmlEventAttr)dataID) {
                    int t;
                    if (ERBinaryUtil.GetValue(buf, offset + 4, dataLength - 4, hdr, out t)) {
                        vs.msecs = t;
                        hasTime = true;
                    }
                } else if (ErXmlEventAttr.erx_continuous == (ErXmlEventAttr)dataID) {
                    ERBinaryUtil.GetAndSetBoolValue(buf, offset + 4, dataLength - 4, hdr, ref vs.continuousField);
                } else if (ErXmlEventAttr.erx_alarmsOn == (ErXmlEventAttr)dataID) {
                    ERBinaryUtil.GetAndSetBoolValue(buf, offset + 4, dataLength - 4, hdr, ref vs.alarmsOnField);
                } else if (ErXmlEventAttr.erx_label == (ErXmlEventAttr)dataID) {
                    vs.label = ERBinaryUtil.GetStringValue(buf, offset + 4, dataLength - 4, hdr);
                } else {
                    var unitType = ERBinaryUtil.ExactCast<ErXmlUnitType>(dataID);
                    if (unitType != null) {
                        vs.unitsField = unitType.Value.ToString();
                        offset += dataLength;
                        continue;
                    }

                    var trendType = ERBinaryUtil.ExactCast<ErXmlTrendType>(dataID);
                    if (trendType != null) {
                        vs.avgMethodField = trendType.Value.ToString();
                        offset += dataLength;
                        continue;
                    }

                    var measType = ERBinaryUtil.ExactCast<ErXmlMeasType>(dataID);
                    if (measType != null) {
                        TYPEVitalSignMeas m = TYPEVitalSignMeas.Deserialize(measType.Value, buf, offset + 4, dataLength - 4, hdr);
                        if (null != m) {
                            meas.Add(m);
                        }
                    } else {
                        TraceLog.LogWarning("id {0} is not known with TYPEVitalSign, ignore", dataID);
                    }
                }

                offset += dataLength;
            }

            if (hasTime) {
                vs.measField = meas.ToArray();
                return vs;
            }

            return null;
        }

        internal Impl.Measurement GetMRxMeasurement( MeasurementType t, string name ) {
            TYPEVitalSignMeas m = FindMeas( name );
            if ( null != m ) {
                decimal? mDecimalValue = m.MRxValue;
                if ( mDecimalValue.HasValue ) {
                    MeasurementUnit? VitalTrendingUnits = Unit;
                    if ( VitalTrendingUnits.HasValue )
                        return new Impl.Measurement(mDecimalValue.Value, VitalTrendingUnits.Value, t);
				}
            }
            return null;
        }
    }
}
