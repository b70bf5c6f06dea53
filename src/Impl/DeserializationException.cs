/*
 * Carries a parse failure along with the byte buffer and offset where it happened. ToString uses
 * these to print a hex window of up to 16 bytes on each side of the offset, with the byte at the
 * offset wrapped in asterisks, ahead of the base exception text.
 */
using System;
using System.Text;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    internal class DeserializationException : LanmeBexException
        {
        private byte[] mBuf;
        private int mOffset;

        public DeserializationException(string msg, byte[] buf, int offset)
            : base(msg)
            {
            mBuf = buf;
            mOffset = offset;
            }

        public DeserializationException(string msg, byte[] buf, int offset, Exception ex)
            : base(msg, ex)
            {
            mBuf = buf;
            mOffset = offset;
            }

        public override string ToString()
            {
            StringBuilder sb = new StringBuilder();

            sb.Append("At offset ").Append(mOffset).Append("; ");

            if (mBuf == null)
                {
                sb.Append("buf is null.");
                }
            else
                {
                sb.Append("buf.Length = ").Append(mBuf.Length).Append("; ");

                // Both ends are clipped to the buffer: offset 5 in a 100-byte buffer gives start 0
                // and end 21, and offset 95 gives start 79 and end 99.
                int start = Math.Max(0, mOffset - 16);
                int end = Math.Min(mOffset + 16, mBuf.Length - 1);

                sb.Append("buf[").Append(start).Append(":").Append(end).Append("]: ");

                for (; start <= end; start++)
                    {
                    if (start == mOffset)
                        {
                        sb.Append("*");
                        }

                    // The {0:x} format adds no zero padding, so 0x0A prints as a and 0x1F as 1f.
                    sb.AppendFormat("{0:x}", mBuf[start]);

                    if (start == mOffset)
                        {
                        sb.Append("*");
                        }

                    if (start != end)
                        {
                        sb.Append(", ");
                        }
                    }

                sb.Append(".");
                }

            sb.Append(base.ToString());

            return sb.ToString();
            }
        }
    }
