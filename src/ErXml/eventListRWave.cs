using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    public class eventListRWave {
        
        private long msecsField;
        
        private string labelField;
        
        private int cidField;
        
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
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }

        internal void Serialize(ILD_Serializer buffer) {

            ErXmlRWaveLabelType? rwType  = ERBinaryUtil.ExactCast<ErXmlRWaveLabelType>(labelField);
            if (null == rwType) {
                TraceLog.LogWarning("Binary ErXml serialization, unknown RWave type '{0}', ignore", labelField);
                return;
            }

            buffer.Begin((short)rwType);
            buffer.Append(ErXmlEventAttr.erx_msecs, msecsField);
            buffer.Append(ErXmlEventAttr.erx_cid, cidField);
            buffer.End();
        }

        internal static eventListRWave Deserialize(ErXmlRWaveLabelType rw_type, byte[] buf, ERBinaryHeader hdr) {
            
            eventListRWave rwave = new eventListRWave();
            rwave.label = rw_type.ToString();
            bool hasTime = false;

            int offset = 0;
            int dataLen = buf.Length;

            while (offset < dataLen - ERBinaryHeader.ID_SIZE - ERBinaryHeader.LENGTH_SIZE) {

                // msg format is id, length, data

                short dataID = hdr.ToInt16(buf, offset);
                offset += ERBinaryHeader.ID_SIZE;

                short dataLength = hdr.ToInt16(buf, offset);
                offset += ERBinaryHeader.LENGTH_SIZE;

                dataLength -= ERBinaryHeader.ID_SIZE + ERBinaryHeader.LENGTH_SIZE;

                if (dataLength < 0 || dataLength > dataLen - offset) {
                    TraceLog.LogWarning("invalid length {0} for RWave id {1}({1:x}) within RWaveLabel {2}", 
                                        dataLength, dataID, rw_type);
                    break;
                }

                if ((int) ErXmlEventAttr.erx_msecs == dataID) {
                    int i;
                    if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out i)) {
                        rwave.msecs = i;
                        hasTime = true;
                    }
                } else if ((int) ErXmlEventAttr.erx_cid == dataID) {
                    int i;
                    if (ERBinaryUtil.GetValue(buf, offset, dataLength, hdr, out i)) {
                        rwave.cid = i;
                    }
                }

                offset += dataLength;
            }

            if (hasTime) {
                return rwave;
            }

            return null;
        }
    }
}
