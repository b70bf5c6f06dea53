using Zentevik.LanmeBex.DataSDK.Common;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class TYPEVitalSignMeas {
        
        private string measTypeField;
        
        private string measValueField;
        
        private string measStateField;
        
        private string measPrecisionField;

        public TYPEVitalSignMeas() {
            this.measPrecisionField = "0";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measType {
            get {
                return this.measTypeField;
            }
            set {
                this.measTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measValue {
            get {
                return this.measValueField;
            }
            set {
                this.measValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measState {
            get {
                return this.measStateField;
            }
            set {
                this.measStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string measPrecision {
            get {
                return this.measPrecisionField;
            }
            set {
                this.measPrecisionField = value;
            }
        }

        internal TYPEVitalSignMeas( string type, decimal value ) {
            measTypeField = type;
            measValue     = System.Xml.XmlConvert.ToString(value);
            // additonal info, not really part of TYPEVitalSignMeas:
            measStateField = "Valid";
        }

        /// <summary>
        /// Protocol Specification has the rules for this. 
        /// </summary>
        internal bool StateIsOk {
            get {
                return ( null != measState ) &&
                    ( ( "Valid" == measState ) || 
                      ( "ValidatedData" == measState ) || 
                      ( "MeasurmentInAlarm" == measState ) );
            }
        }

        internal double ScalingFactor {
            get {
                double scalingFactor = 1.0;
                if ( !string.IsNullOrEmpty( measPrecisionField ) ) {
                    try {
                        double i = System.Xml.XmlConvert.ToDouble(measPrecisionField);
                        scalingFactor = System.Math.Pow(10.0, -i);
                    }
                    catch ( Exception x ) {
                        TraceLog.LogError("Error converting measPrecision '{0}' to scaling factor, exception {1}", measPrecisionField, x);
                    }
                }
                return scalingFactor;
            }
        }

        internal decimal? NormalizeValue {
            get {
                decimal? result = null;
                if ( StateIsOk && null != measValue ) {
                    try {
                        decimal doubleValue = System.Xml.XmlConvert.ToDecimal(measValue);
                        result = (decimal) ((double) doubleValue * ScalingFactor);
                        return result;
                    }
                    catch ( Exception x ) {
                        TraceLog.LogError("converting vs value '{0}' to decimal failed: {1}", measValue, x);
                    }
                }
                return result;
            }
        }

        internal void Serialize(ILD_Serializer buffer) {
            
            ErXmlMeasType? type = ERBinaryUtil.ExactCast<ErXmlMeasType>(measTypeField);
            if (!type.HasValue) {
                TraceLog.LogWarning("Binary ErXml serialization, unknown vs measurement type '{0}', ignore", measTypeField);
                return;
            }

            buffer.Begin( ( short ) type );

            ERBinaryUtil.SerializeValue(measValueField, buffer);
            ERBinaryUtil.Serialize<ErXmlMeasStateType>(measStateField, buffer);
            if (!string.IsNullOrEmpty(measPrecisionField)) {
                buffer.Begin((short)ErXmlMiscAttr.PRECISION);
                ERBinaryUtil.SerializeValue( measPrecisionField, buffer);
                buffer.End();
            }

            buffer.End();
        }

        internal static TYPEVitalSignMeas Deserialize(ErXmlMeasType mea_type, byte[] buf, int offset, int data_len, ERBinaryHeader hdr) {

            TYPEVitalSignMeas meas = new TYPEVitalSignMeas();
            meas.measTypeField = mea_type.ToString();
            while (data_len >= ERBinaryHeader.ID_SIZE + ERBinaryHeader.LENGTH_SIZE) {

                short dataID = hdr.ToInt16(buf, offset);
                short dataLength = hdr.ToInt16(buf, offset + 2);

                if (dataLength < 4 || dataLength > data_len) {
                    TraceLog.LogWarning("invalid length {0} for data id {1}({1:x}) within MesaType {2}",
                                     dataLength, dataID, mea_type);
                    break;
                }

                if (Enum.IsDefined(typeof(ErXmlDataType), dataID)) {
                    int i;
                    if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out i)) {
                        meas.measValueField = System.Xml.XmlConvert.ToString(i);
                    } else {
                        decimal d;
                        if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out d)) {
                            meas.measValueField = System.Xml.XmlConvert.ToString(d);
                        } else {
                            string s = ERBinaryUtil.GetStringValue(buf, offset, dataLength, hdr);
                            if (null != s) {
                                meas.measValueField = s;
                            }
                        }
                    }
                } else if (Enum.IsDefined(typeof(ErXmlMeasStateType), dataID)) {
                    var st = (ErXmlMeasStateType)dataID;
                    meas.measStateField = st.ToString();
                } else if (dataID == (short)ErXmlMiscAttr.PRECISION) {
                    int i;
                    if (ERBinaryUtil.GetValue(buf, offset + ERBinaryHeader.ID_SIZE + ERBinaryHeader.LENGTH_SIZE,
                                              dataLength - ERBinaryHeader.ID_SIZE - ERBinaryHeader.LENGTH_SIZE,
                                              hdr, out i)) {
                        meas.measPrecisionField = System.Xml.XmlConvert.ToString(i);
                    }
                }

                offset   += dataLength;
                data_len -= dataLength;
            }

            return meas;
        }

        internal decimal? MRxValue {
            get {
                // only return value for valid measures 
                if ( "-?-" != measValue ) {
                    return NormalizeValue;
                } else {
                    return null;
                }
            }
        }
    }
}

#pragma warning restore 1591
