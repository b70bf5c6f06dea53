using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class eventList {
        
        private eventListEvt[] evtField;
        
        private TYPEVitalSign[] vsField;
        
        private eventListRWave[] rWaveField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("evt")]
        public eventListEvt[] evt {
            get {
                return this.evtField;
            }
            set {
                this.evtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vs")]
        public TYPEVitalSign[] vs {
            get {
                return this.vsField;
            }
            set {
                this.vsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rWave")]
        public eventListRWave[] rWave {
            get {
                return this.rWaveField;
            }
            set {
                this.rWaveField = value;
            }
        }

        /// <summary>
        /// Reads the binary form: the file header, then one record per event, vital sign or r-wave
        /// (id, length counting the id and length fields, payload) up to the end record or the end
        /// of the stream. Records of an unknown id, or that decode to nothing, are skipped; a
        /// malformed length ends the list.
        /// </summary>
        internal static eventList Deserialize(Stream s) {
            ERBinaryHeader hdr = new ERBinaryHeader(s);
            List<eventListEvt> evts = new List<eventListEvt>();
            List<TYPEVitalSign> vss = new List<TYPEVitalSign>();
            List<eventListRWave> rwaves = new List<eventListRWave>();
            byte[] tl = new byte[ERBinaryHeader.TLByteLength];
            while (IoUtil.Read(s, tl) == tl.Length) {
                short id = hdr.ToInt16(tl, 0);
                short len = hdr.ToInt16(tl, ERBinaryHeader.ID_SIZE);
                if (id == ErXmlBinaryConstants.EOF_ID) {
                    break;
                }
                if (len < ERBinaryHeader.TLByteLength) {
                    TraceLog.LogWarning("invalid length {0} for record {1}({1:x}) in binary event list", len, id);
                    break;
                }
                byte[] buf = new byte[len - ERBinaryHeader.TLByteLength];
                if (IoUtil.Read(s, buf) != buf.Length) {
                    TraceLog.LogWarning("binary event list ends inside record {0}({0:x})", id);
                    break;
                }
                ErXmlVsLabelType? vs_type = ERBinaryUtil.ExactCast<ErXmlVsLabelType>(id);
                ErXmlRWaveLabelType? rw_type = ERBinaryUtil.ExactCast<ErXmlRWaveLabelType>(id);
                MonitorEventType? ev_type = ERBinaryUtil.ExactCast<MonitorEventType>(id);
                if (vs_type.HasValue) {
                    TYPEVitalSign vs = TYPEVitalSign.Deserialize(vs_type.Value, buf, hdr);
                    if (vs != null) {
                        vss.Add(vs);
                    }
                } else if (rw_type.HasValue) {
                    eventListRWave rw = eventListRWave.Deserialize(rw_type.Value, buf, hdr);
                    if (rw != null) {
                        rwaves.Add(rw);
                    }
                } else if (ev_type.HasValue) {
                    eventListEvt evt = eventListEvt.Deserialize(ev_type.Value, buf, hdr);
                    if (evt != null) {
                        evts.Add(evt);
                    }
                } else {
                    TraceLog.LogWarning("unknown record {0}({0:x}) in binary event list, ignored", id);
                }
            }
            eventList list = new eventList();
            list.evt = evts.ToArray();
            list.vs = vss.ToArray();
            list.rWave = rwaves.ToArray();
            return list;
        }
    }
}
