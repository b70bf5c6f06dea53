using System.Xml.Serialization;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class audioSegments {
        
        private audioSegmentsAudio[] audioField;

        public audioSegments() {
        }

        /// <summary>
        /// Writes the data of each segment to its own file of the fileset and lists it.
        /// </summary>
        internal audioSegments(AudioDataSegmentCollection segs, IErXmlFileSet fileset) {
            if (segs != null && segs.Count > 0) {
                audioField = new audioSegmentsAudio[segs.Count];
                for (int i = 0; i < segs.Count; i++) {
                    AudioDataSegment seg = (AudioDataSegment)segs[i];
                    audioSegmentsAudio audio = new audioSegmentsAudio();
                    audio.id = seg.SegmentID;
                    audio.msecs = seg.StartTime;
                    audio.lengthMsecs = seg.EndTime - seg.StartTime;
                    audio.sampleRate = seg.SampleRate;
                    audio.bitsPerSample = seg.BitsPerSample;
                    audio.format = seg.EncodingFormat.ToString();
                    string outfname;
                    seg.SerializeAudioData(fileset, out outfname);
                    audio.externalFile = new audioDoc();
                    audio.externalFile.fileName = outfname;
                    audioField[i] = audio;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("audio")]
        public audioSegmentsAudio[] audio {
            get {
                return this.audioField;
            }
            set {
                this.audioField = value;
            }
        }
    }
}
