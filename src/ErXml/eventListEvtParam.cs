using System;
using Zentevik.LanmeBex.DataSDK.Common;
using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class eventListEvtParam {
        
        private string typeField;
        
        private int srcNumField;
        
        private bool srcNumFieldSpecified;
        
        private string measLabelField;
        
        private string valueField;
        
        private string unitsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int srcNum {
            get {
                return this.srcNumField;
            }
            set {
                this.srcNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool srcNumSpecified {
            get {
                return this.srcNumFieldSpecified;
            }
            set {
                this.srcNumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string measLabel {
            get {
                return this.measLabelField;
            }
            set {
                this.measLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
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

        internal MeasurementUnit? Unit {
            get {
                MeasurementUnit? unit = null;
                if ( null != unitsField ) {
                    try {
                        unit = (MeasurementUnit) Enum.Parse(typeof(MeasurementUnit), unitsField, true);
                    }
                    catch ( Exception x ) {
                        TraceLog.LogError("Error parsing MRx param unit, unit='{0}' of {1}: {2}", unitsField, type, x);
                    }
                }
                return unit;
            }
        }

        internal void Serialize(ILD_Serializer buffer) {

            ErXmlParamType? pType = ERBinaryUtil.ExactCast<ErXmlParamType>(type);
            if (null == pType) {
                TraceLog.LogWarning("Binary ErXml serialization, unknown param type '{0}', ignore", type);
                return;
            }

            buffer.Begin((short)pType);
            if (value != null) {
                ERBinaryUtil.SerializeValue(value, buffer);
            }
            ERBinaryUtil.Serialize<ErXmlUnitType>(units, buffer); 
            if (srcNumSpecified) {
                buffer.Append((ErXmlEventAttr)ErXmlMiscAttr.SRC_NUM, srcNum);
            }
            if (measLabel != null) {
                buffer.Append((ErXmlEventAttr)ErXmlMiscAttr.MEAS_LABEL, measLabel);
            }
            buffer.End();
        }

        internal static eventListEvtParam Deserialize(ErXmlParamType p_type, byte[] buf, int offset, int data_len, ERBinaryHeader hdr) {

            eventListEvtParam param = new eventListEvtParam();
            param.type = p_type.ToString();

            while (data_len >= ERBinaryHeader.ID_SIZE + ERBinaryHeader.LENGTH_SIZE) {

                short dataID = hdr.ToInt16(buf, offset);
                short dataLength = hdr.ToInt16(buf, offset + 2);

                if (dataLength < 4 || dataLength > data_len) {
                    TraceLog.LogWarning("invalid length {0} for data id {1}({1:x}) within param {2}",
                                        dataLength, dataID, p_type);
                    break;
                }

                if (dataID == (short) ErXmlMiscAttr.MEAS_LABEL) {
                    param.measLabel = ERBinaryUtil.GetStringValue(buf, offset + 4, dataLength - 4, hdr);
                } else if (dataID == (short) ErXmlMiscAttr.SRC_NUM) {
                    int i;
                    if (ERBinaryUtil.GetValue(buf, offset + 4, dataLength - 4, hdr, out i)) {
                        param.srcNum = i;
                        param.srcNumSpecified = true;
                    }
                } else if (Enum.IsDefined(typeof(ErXmlDataType), dataID)) {
                    int i;
                    if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out i)) {
                        param.value = System.Xml.XmlConvert.ToString(i);
                    } else {
                        bool b;
                        if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out b)) {
                            param.value = System.Xml.XmlConvert.ToString(b);
                        } else {
                            decimal d;
                            if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out d)) {
                                param.value = System.Xml.XmlConvert.ToString(d);
                            } else {
                                string s = ERBinaryUtil.GetStringValue(buf, offset, dataLength, hdr);
                                if (null != s) {
                                    param.value = s;
                                }
                            }
                        }
                    }
                } else {
                    var unitType = ERBinaryUtil.ExactCast<ErXmlUnitType>(dataID);
                    if (unitType != null) {
                        param.units = unitType.Value.ToString();
                    } else
                        TraceLog.LogWarning("Deserialize param {0}({0:x}) starting at offset {1} yielded none {2}", 
                            p_type, offset, Common.ByteBuffer.ToHexDump(buf));
                }
                
                offset += dataLength;
                data_len -= dataLength;
            }

            return param;
        }

        internal decimal? MRxValue {
            get {
                decimal? decimalValue = null;
                if ( null != valueField && "-?-" != valueField ) {
                    try {
                        decimalValue = System.Xml.XmlConvert.ToDecimal(valueField);
                    }
                    catch ( Exception x ) {
                        TraceLog.LogError("converting MRx param value '{0}' to decimal failed: {1}", valueField, x);
                    }
                }
                return decimalValue;
            }
        }
    }
}
