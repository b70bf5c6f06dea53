/*
 * Decompresses LZW data made of fixed 10-bit codes. The nested BitChunkEnumerator slices a byte
 * range into codes, most significant bit first. Expand pulls those codes one at a time, rebuilds
 * each code's byte string in a scratch buffer by following a table of (last byte, previous code)
 * links, and writes the string to the output stream. Table entries run from 256 up to 1022 and are
 * never cleared, and code 1023 ends the data. The enumerator position and the table live in the
 * instance, and Expand does not reset either one.
 */
namespace Zentevik.LanmeBex.DataSDK.TwelveLead {
    using System;
    using System.IO;

    // standard Lempel-Ziv-Welch decoder implementation
    internal class LZWDecoder {
        /// <summary>
        /// One table entry: val is the string's last byte and previous is the code of the string it
        /// extends, so a string is read backwards until the chain reaches a literal below 256.
        /// </summary>
        private struct ValTable {
            public byte val;
            public short previous;
        }

        private const int ChunkSize = 10;
        private const int TableSize = 1229;
        private const short MAX_VALUE = (1 << ChunkSize) - 1; // 1023;
        private const short MAX_CODE = (1 << ChunkSize) - 2; //1022

        private BitChunkEnumerator mChunkEnumerator;
        /// <summary>
        /// Indexed by code; slots 0 to 255 are never written because literal codes are emitted
        /// directly.
        /// </summary>
        private ValTable[] mValTable = new ValTable[TableSize];
        private byte[] working_buf = new byte[TableSize];

        public LZWDecoder(byte[] data) {
            mChunkEnumerator = new BitChunkEnumerator(ChunkSize, data);
        }

        public LZWDecoder(byte[] data, int offset, int count) {
            mChunkEnumerator = new BitChunkEnumerator(ChunkSize, data, offset, count);
        }

        public bool Expand(Stream output) {
            if (!mChunkEnumerator.MoveNext()) {
                return true;
            }

            // Strings are built right to left, so idx starts past the end and each finished string
            // occupies working_buf[idx..end].
            int idx = working_buf.Length;
            short code;
            short prev_code = mChunkEnumerator.Current;
            if (prev_code == MAX_VALUE) {
                return true;
            }
            // No entries exist yet, so the first code must be a literal byte.
            if (prev_code > 255) {
                return false;
            }

            byte last_val = (byte)prev_code;
            output.WriteByte(last_val);
            short index = 256;
            while (mChunkEnumerator.MoveNext()) {
                code = mChunkEnumerator.Current;
                if (code == MAX_VALUE) {
                    return true;
                }
                // A code above index is not yet defined. A code equal to index is the one code
                // allowed that the table does not yet hold.
                if (code < 0 || code > index || code > MAX_CODE) {
                    return false;
                }

                // Example: prev_code 65 and code 256 while index is 256. The code writes 65 at the
                // end, then 65 before it, giving "AA", and the new entry 256 becomes {val 65,
                // previous 65}.
                if (code >= index) {
                    working_buf[--idx] = last_val;
                    OutCode(prev_code, ref idx);
                }
                else {
                    OutCode(code, ref idx);
                }

                // After decoding, working_buf[idx] is the first byte of the current string.
                last_val = working_buf[idx];
                // The new entry is the previous string plus that first byte. Once index passes
                // 1022 the table stops growing, and later codes only reuse existing entries.
                if (index <= MAX_CODE) {
                    mValTable[index].val = last_val;
                    mValTable[index].previous = prev_code;
                    index++;
                }
                prev_code = code;
                output.Write(working_buf, idx, working_buf.Length - idx);
                idx = working_buf.Length;
            }
            // Running out of input without a terminator still counts as success.
            return true;
        }
        /// <summary>
        /// Walks the previous links from code down to its literal, storing bytes leftwards so the
        /// string ends up in forward order.
        /// </summary>
        private void OutCode(short code, ref int idx) {
            ValTable vt;
            while (code > 255) {
                vt = mValTable[code];
                working_buf[--idx] = vt.val;
                code = vt.previous;
            }
            working_buf[--idx] = (byte)code;
        }


        /// <summary>
        /// Reads fixed-width codes of 9 to 16 bits, most significant bit first, from a byte range;
        /// a code never spans more than three bytes.
        /// </summary>
        public class BitChunkEnumerator {
            private byte[] mData;
            private int mOffset;
            private int mMask;

            private int mChunkSize;
            private int mNChunks;

            private int mChunk;

            public BitChunkEnumerator(int chunk_size, byte[] data)
                : this(chunk_size, data, 0, data.Length) {
            }

            public BitChunkEnumerator(int chunk_size, byte[] data, int data_offset, int count) {
                if (data == null) {
                    throw new ArgumentNullException("data");
                }
                if (chunk_size < 9 || chunk_size > 16) {
                    throw new ArgumentOutOfRangeException("chunk_size", chunk_size, "chunksize must be >8 && <=16");
                }
                // A zero-length array throws here even when count is 0.
                if (data_offset >= data.Length) {
                    throw new ArgumentOutOfRangeException("data_offset", data_offset, "offset > data length");
                }
                if (data_offset + count > data.Length) {
                    throw new ArgumentOutOfRangeException("count", count, "offset + length > data size");
                }

                mData = data;
                mOffset = data_offset;
                mChunkSize = chunk_size;
                mMask = (1 << chunk_size) - 1;

                // Trailing bits that can't fill a whole code are ignored; 5 bytes give 40 bits,
                // which is 4 codes of 10 bits.
                mNChunks = (8 * count) / chunk_size;
                Reset();
            }

            public void Reset() {
                mChunk = -1;
            }

            /// <summary>
            /// Current is only readable after MoveNext has returned true.
            /// </summary>
            public bool MoveNext() {
                mChunk++;
                return (mChunk < mNChunks);
            }

            public short Current {
                get {
                    if (mChunk < 0 || mChunk >= mNChunks) {
                        throw new InvalidOperationException("invalide position");
                    }

                    int bit_off = mChunk * mChunkSize;
                    int idx = (bit_off >> 3) + mOffset; // byte offset: (bit_offset / 8) + offset

                    int v = (int)mData[idx];
                    // rem is how many code bits remain after the first byte. For chunk 1 of size
                    // 10, bit_off is 10, so idx is 1 and rem is 10-(8-2)=4. Two bytes are read and
                    // shifted right by 4, and the mask then drops the 2 leading bits that belong
                    // to chunk 0.
                    int rem = mChunkSize - (8 - (bit_off & 7)); // & 7 means % 8
                    if (rem >= 8) {
                        v <<= 8;
                        v += (int)mData[++idx];
                        rem -= 8;
                    }
                    if (rem > 0) {
                        v <<= 8;
                        v += (int)mData[++idx];
                        v >>= (8 - rem);
                    }

                    v &= mMask;
                    return (short)v;
                }
            }
        }
    }
}
