using System;
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.Impl;
using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class waveFormList {
        
        private waveFormListChannel[] channelField;
        
        private waveFormListGrid[] gridField;
        
        private waveFormListWaveForm[] waveFormField;

        public waveFormList() {
        }

        internal waveFormList(ECGDataSegmentCollection segs, IErXmlFileSet fileset) {
            if (segs != null && segs.Count > 0) {
                List<waveFormListChannel> chs = new List<waveFormListChannel>();
                waveFormField = new waveFormListWaveForm[segs.Count];
                for (int i = 0; i < segs.Count; i++) {
                    IECGDataSegment ds = segs[i];
                    waveFormField[i] = new waveFormListWaveForm(ds);
                    var dsI = ds as IECGDataSegment_Internal;
                    string outfname;
                    long ecg_data_len = dsI.SerializeECGData(fileset, out outfname);
                    waveFormField[i].length = ecg_data_len;
                    waveFormField[i].externalFile = new waveFormListWaveFormExternalFile();
                    waveFormField[i].externalFile.fileName = outfname;

                    bool insert = true;
                    for (int j = 0; j < chs.Count; j++) {
                        if (chs[j].id == ds.ChannelID) {
                            insert = false;
                            break;
                        }
                    }

                    if (insert) {
                        waveFormListChannel ch = new waveFormListChannel();
                        ch.id = ds.ChannelID;
                        ch.systemFlag = dsI.IsProprietary;
                        chs.Add(ch);
                    }
                }
                chs.Sort(new ChannelComparer()); 
                this.channelField = chs.ToArray();
            }
        }

        internal waveFormList(VitalDataSegmentCollection segs, IErXmlFileSet fileset) {
            if (segs != null && segs.Count > 0) {
                List<waveFormListChannel> chs = new List<waveFormListChannel>();
                waveFormField = new waveFormListWaveForm[segs.Count];
                for (int i = 0; i < segs.Count; i++) {
                    IVitalDataSegment ds = segs[i];
                    waveFormField[i] = new waveFormListWaveForm(ds);
                    var dsI = ds as IVitalDataSegment_Internal;
                    string outfname;
                    long ecg_data_len = dsI.SerializeData(fileset, out outfname);
                    waveFormField[i].length = ecg_data_len;
                    waveFormField[i].externalFile = new waveFormListWaveFormExternalFile();
                    waveFormField[i].externalFile.fileName = outfname;

                    bool insert = true;
                    for (int j = 0; j < chs.Count; j++) {
                        if (chs[j].id == dsI.ChannelID) {
                            insert = false;
                            break;
                        }
                    }

                    if (insert) {
                        waveFormListChannel ch = new waveFormListChannel();
                        ch.id = dsI.ChannelID;
                        ch.systemFlag = true;
                        chs.Add(ch);
                    }
                }
                chs.Sort(new ChannelComparer()); 
                this.channelField = chs.ToArray();
            }    
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("channel")]
        public waveFormListChannel[] channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("grid")]
        public waveFormListGrid[] grid {
            get {
                return this.gridField;
            }
            set {
                this.gridField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("waveForm")]
        public waveFormListWaveForm[] waveForm {
            get {
                return this.waveFormField;
            }
            set {
                this.waveFormField = value;
            }
        }
    }
}
