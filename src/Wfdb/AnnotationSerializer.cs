/*
 * Writes monitor events as a binary annotation stream in the MIT format used by WFDB. Each 16-bit
 * word holds an annotation type in its upper 6 bits and a time step in samples in its lower 10
 * bits, with pseudo-types for long skips, sub-types, channels and auxiliary text. The public
 * Serialize sorts a copy of the events and writes an assembly identification note and any Comments
 * at sample zero. It then writes one NOTE per qualifying event, with text the event builds itself,
 * and ends with a zero word. Times are stored relative to the previous annotation, and mLastTime
 * and mLastChn are never reset, so reusing an instance carries the last stream's position forward.
 */
namespace Zentevik.LanmeBex.DataSDK.Wfdb {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;
    
    using Zentevik.LanmeBex.DataSDK.Impl;

    internal class AnnotationSerializer {
        /// <summary>
        /// Bit shift that places the annotation type above the 10-bit time field.
        /// </summary>
        private const int CS = 10;
        private const ushort CodeMask = 252;
        private const ushort DataMask = 0x3ff;
        /// <summary>
        /// Pseudo-types 59 to 63, already shifted into the type field.
        /// </summary>
        private const ushort SKIP = 59 << CS;
        private const ushort NUM = 60 << CS;
        private const ushort SUB = 61 << CS;
        private const ushort CHN = 62 << CS;
        private const ushort AUX = 63 << CS;

        private static readonly string SDK_ID_COMMENT;

        static AnnotationSerializer() {
            AssemblyName asm_name = Assembly.GetExecutingAssembly().GetName();
            SDK_ID_COMMENT = string.Format("# {0} {1}", asm_name.Name, asm_name.Version);
        }
        
        private int mSampleZeroMsec;
        private double mSamplingRate = 1.0; // sample/sec
        private int mLastTime;
        private string[] mComments;
        private int mLastChn;

        public AnnotationSerializer(int sample_zero_msec, double sampling_rate) {
            mSampleZeroMsec = sample_zero_msec;
            mSamplingRate = sampling_rate;
        }

        public string[] Comments {
            set { mComments = value; }
        }

        public void Serialize(Stream stream, MonitorEventCollection monitor_events) {
            MonitorEventCollection sorted_evts = new MonitorEventCollection(monitor_events);
            sorted_evts.Sort();

            Serialize(stream, SDK_ID_COMMENT);
            if (mComments != null && mComments.Length > 0) {
                for (int i = 0; i < mComments.Length; i++) {
                    Serialize(stream, mComments[i]);
                }
            }
            for (int i = 0; i < sorted_evts.Count; i++) {
                IMonitorEvent evt = sorted_evts[i];
                // Events before sample zero are dropped, since their sample offset would be
                // negative.
                if (evt.Milliseconds < mSampleZeroMsec) {
                    continue;
                }
                // Only events implementing IMonitorEvent_Internal can write their own annotation
                // text, so other events are skipped.
                IMonitorEvent_Internal evt_int = sorted_evts[i] as IMonitorEvent_Internal;
                if (evt_int == null) {
                    continue;
                }
                AnnotationStringBuilder astr_builder = new AnnotationStringBuilder(evt.TypeOfEvent);
                evt_int.Serialize(astr_builder);
                Serialize(stream, evt.Milliseconds, MitAnnotationType.NOTE, astr_builder.ToString());
            }
            // A zero word ends the annotation stream.
            Write(stream, 0);
        }

        private void Serialize(Stream stream, string comment) {
            Serialize(stream, mSampleZeroMsec, MitAnnotationType.NOTE, comment);
        }

        private void Serialize(Stream stream, int msec, MitAnnotationType anno_type, string aux) {
            Serialize(stream, msec, anno_type, 0, aux);
        }

        private void Serialize(Stream stream, int msec, MitAnnotationType anno_type, int sub_type, string aux) {
            int sample_offs = SampleIndex(msec);
            // The time is encoded as a step from the previous annotation, not as an absolute
            // sample number.
            int diff = sample_offs - mLastTime;
            mLastTime = sample_offs;

            int chn = 0;
            // Example: a step of 1500 doesn't fit in 10 bits, so a SKIP carrying 1500 is written
            // and the annotation itself carries a step of 0.
            if (diff > DataMask) {
                WriteSkip(stream, diff);
                diff = 0;
            }
            else if (diff == 0 && mLastTime != 0) {
                // increment channel in place of 0 time diff
                chn = mLastChn + 1;
                // Several annotations on one sample get distinct channel numbers; after 127 the
                // number wraps to -127.
                if (chn > 127) {
                    chn = -127;
                }
            }

            // Example: NOTE type with a step of 5 gives (type << 10) + 5.
            ushort code = (ushort)((((int)anno_type) << CS) + (diff & DataMask));
            Write(stream, code);

            if (sub_type != 0) {
                Write(stream, (ushort)(SUB + (sub_type & DataMask)));
            }

            // A CHN word is written only when the channel changes. Masking stores negative
            // channels as 10-bit two's complement.
            if (chn != mLastChn) {
                Write(stream, (ushort)(CHN + (chn & DataMask)));
                mLastChn = chn;
            }

            WriteAux(stream, aux);
        }

        private static void WriteSkip(Stream stream, int t) {
            // since SKIP is a 32 bit integer we must write it as 2 ushorts
            ushort q1 = (ushort)(((t) >> 16) & 0xffff);
            // The high half goes first, then the low half.
            ushort q0 = (ushort)((t) & 0xffff);
            Write(stream, SKIP);
            Write(stream, q1);
            Write(stream, q0);
        }

        private static void WriteAux(Stream stream, string aux) {
            if (string.IsNullOrEmpty(aux)) {
                return;
            }
            byte[] aux_data = Encoding.ASCII.GetBytes(aux);
            // Text is capped at 255 bytes and padded with a zero byte to an even length, keeping
            // later words aligned.
            int n = Math.Min(aux_data.Length, 255);
            Write(stream, (ushort)(AUX + n));
            stream.Write(aux_data, 0, n);
            if ((n & 1) != 0) {
                stream.WriteByte(0);
            }
        }

        /// <summary>
        /// BitConverter uses the host's byte order.
        /// </summary>
        private static void Write(Stream stream, ushort v) {
            byte[] odata = BitConverter.GetBytes(v);
            stream.Write(odata, 0, odata.Length);
        }

        /// <summary>
        /// Example: with sample zero at 500 ms and 250 samples/s, 2500 ms gives (2000*250)/1000 =
        /// 500. The cast truncates fractions.
        /// </summary>
        private int SampleIndex(int msec) {
            return (int)((msec - mSampleZeroMsec)*mSamplingRate/1000);
        }
    }
}
