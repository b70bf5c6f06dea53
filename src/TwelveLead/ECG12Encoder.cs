/*
 * Turns compressed ECG bytes, either raw or base64, into one array of samples per lead. Decode
 * reads each channel in turn from one shared offset: a small header, then an LZW block that is
 * expanded into a memory stream. Reassemble rebuilds the 16-bit samples from that stream and
 * DecodeECG undoes the prediction in place. After every channel is done, AddRedundency rebuilds
 * leads 2 to 5 from leads 0 and 1.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
    class ECG12Encoder // Internal Only
    {
        private ECG12Encoder() { }

        /// <summary>
        /// An invalid base64 string makes Convert.FromBase64String throw before any channel is
        /// read.
        /// </summary>
        public static short[][] DecodeCompressedData(int nChannels, string s64)
        {
            //lzw
            byte[] data64 = System.Convert.FromBase64String(s64);

            short[][] result = Decode(nChannels, data64);
            return result;
        }

        public static short[][] Decode(int nChannels, byte[] data)
        {
            // Six is the minimum because AddRedundency needs leads 0 to 5; channels 6 onward pass
            // through without reconstruction.
            if (nChannels < 6 || nChannels > 12)
                throw new ArgumentOutOfRangeException("nChannels", nChannels, "number of channel must be between 6 and 12");

            if (data == null)
                throw new ArgumentNullException("data");

            short[][] detector_data = new short[nChannels][];

            int offset = 0;

            for (int index_channel = 0; index_channel < nChannels; ++index_channel)
            {
                // Each channel block is an 8-byte header, read in the platform's byte order,
                // followed by that many LZW bytes. The header holds a 4-byte compressed size, 2
                // reserved bytes and a 2-byte prediction key.
                int input_size = BitConverter.ToInt32(data, offset);
                offset += 4;
                offset += 2;                // reserved
                short key = BitConverter.ToInt16(data, offset);
                offset += 2;
                // The size is checked against the bytes that remain, so a truncated block fails
                // with a message instead of reading past the array.
                if (offset + input_size > data.Length)
                {
                    string msg = string.Format("Insufficent data for channel {0}, size {1} at offset {2}, total data size {3}",
                                index_channel, input_size, offset, data.Length);
                    throw new Exception(msg);
                }
                LZWDecoder decoder = new LZWDecoder(data, offset, input_size);
                offset += input_size;
                using (System.IO.MemoryStream output_stream = new System.IO.MemoryStream())
                {
                    decoder.Expand(output_stream);
                    // GetBuffer returns the whole backing array, which is usually longer than the
                    // written data. Shrinking Capacity to Length leaves exactly the expanded
                    // bytes; without it Reassemble would get trailing bytes and split the halves
                    // at the wrong point.
                    output_stream.Capacity = (int)output_stream.Length;
                    detector_data[index_channel] = Reassemble(output_stream.GetBuffer());
                    DecodeECG(detector_data[index_channel], key);
                }
            }

            AddRedundency(detector_data);
            return detector_data;
        }

        public static short[] Reassemble(byte[] buf)
        {
            if (buf == null)
                throw new ArgumentNullException("buf");
            // All high bytes come first, then all low bytes. For {0x01,0x02,0x03,0x04}, N becomes
            // 2 and the samples are 0x0103 and 0x0204.
            int N = buf.Length;
            if ((N & 1) != 0)
                throw new ArgumentException("buffer is odd number in size");
            N = N / 2;
            short[] outbuf = new short[N];
            for (int n = 0; n < N; ++n)
                outbuf[n] = (short)((buf[n] << 8) | buf[n + N]);
            return outbuf;
        }

        /// <summary>
        /// Decodes in place from a second-difference prediction. The key seeds the first residual,
        /// and each later residual is the stored value minus 64. The first two samples are left
        /// unchanged.
        /// </summary>
        public static void DecodeECG(short[] data, short key)
        {
            // Needs at least two samples. Trace with key 0 and data {10,12,70,64}: at i=2 the
            // sample becomes 2*12-10-0=14 and the next residual is 70-64=6; at i=3 it becomes
            // 2*14-12-6=10.
            int XN_1 = key;
            int XN_2 = data[0];
            int XN1 = data[1];
            for (int i = 2; i < data.Length; i++)
            {
                int xn = 2 * XN1 - XN_2 - XN_1;
                // The stored value is read before data[i] is overwritten, and its residual applies
                // to the next sample.
                XN_1 = data[i] - 64;
                data[i] = (short)xn;
                XN_2 = XN1;
                XN1 = xn;
            }
        }


        public static void AddRedundency(short[][] ecgs)
        {
            if (ecgs.Length < 6)
                throw new ArgumentException("ECG must have 6 leads of data", "ecgs");
            for (int n = 1; n < 6; ++n)
                if (ecgs[n].Length != ecgs[0].Length)
                    throw new ArgumentException("ECG data does not have same length of lead index " + n + ", expecting " + ecgs[0].Length + " but found " + ecgs[n].Length);

            // External Lead III Reconstruction
            short[] i = ecgs[0];
            // Each lead is rebuilt in place with its stored value subtracted. III goes first
            // because AVL and AVF read the rebuilt III. With I=100, II=300 and all stored values
            // 0, the results are III=200, AVR=-200, AVL=-50 and AVF=250; halving truncates toward
            // zero.
            short[] ii = ecgs[1];
            short[] iii = ecgs[2];
            int n2;
            for (n2 = 0; n2 < iii.Length; ++n2)
                iii[n2] = (short)(ii[n2] - i[n2] - iii[n2]);

            // External Lead AVR Reconstruction
            short[] avr = ecgs[3];
            for (n2 = 0; n2 < avr.Length; ++n2)
                avr[n2] = (short)(-(i[n2] + ii[n2]) / 2 - avr[n2]);

            // External Lead AVL Reconstruction
            short[] avl = ecgs[4];
            for (n2 = 0; n2 < avl.Length; ++n2)
                avl[n2] = (short)((i[n2] - iii[n2]) / 2 - avl[n2]);

            // External Lead AVF Reconstruction
            short[] avf = ecgs[5];
            for (n2 = 0; n2 < avf.Length; ++n2)
                avf[n2] = (short)((ii[n2] + iii[n2]) / 2 - avf[n2]);
        }
    }
}
