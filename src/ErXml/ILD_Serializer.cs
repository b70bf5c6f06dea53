/*
 * Builds nested binary elements in a growable byte buffer and writes them to a stream. Each
 * element is a 2-byte id, a 2-byte total length and a payload. Begin writes the id and reserves
 * the length slot, and End goes back and fills it in, so Begin and End must be called in matched
 * pairs. The typed Append overloads wrap a value in an element tagged with its data type, and the
 * attribute overloads nest that element inside a second one tagged with the attribute id. WriteTo
 * flushes everything and resets the buffer for reuse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    class ILD_Serializer
    {
        private const int BUFFER_SIZE_DELTA = 1024;
        private const int STACK_SIZE_DELTA = 32;

        private byte[] mDataBuffer = new byte[BUFFER_SIZE_DELTA];
        private int mOffset = 0;
        private int[] mOffsetStack = new int[STACK_SIZE_DELTA];
        private int mStackPointer = 0;

        public ILD_Serializer() { }

        public void Begin(short id)
        {
            CheckBuffer();
            // The element's start offset is pushed so End can find where to write the length; the
            // length slot stays unwritten until then.
            mOffsetStack[mStackPointer++] = mOffset;
            Put(id, ref mOffset);
            mOffset += 2;
        }

        public void End()
        {
            int setter = mOffsetStack[--mStackPointer];
            // The length counts the 4-byte header too. Append(Int32) on its own begins at 0 and
            // its payload ends at 8, so 8 is written at offset 2; wrapped in an attribute, the
            // outer element gets 12.
            short len = (short)(this.mOffset - setter);
            setter += 2;
            Put(len, ref setter);
        }

        public int WriteTo(Stream s)
        {
            if (s == null)
            {
                throw new ArgumentNullException("stream");
            }
            // Elements still open are closed here, innermost first. After each End the popped
            // offset is still in the stack array, which is how their ids are read back for the
            // warning.
            if (mStackPointer > 0)
            {
                StringBuilder sb = new StringBuilder("ILD buffer not fully unwound, IDs on the stack: ");
                while (mStackPointer > 0)
                {
                    End();

                    int offset = mOffsetStack[mStackPointer];
                    short id = BitConverter.ToInt16(mDataBuffer, offset);
                    sb.Append(id).Append(" at offset ").Append(offset).Append(", ");
                }
                sb.Append("-- auto unwind before writing");
                TraceLog.LogWarning(sb.ToString());
            }
            int ret = this.mOffset;
            if (ret != 0)
            {
                s.Write(mDataBuffer, 0, ret);
            }
            // Offset and stack pointer are reset, but the grown buffer is kept for the next use.
            this.Clear();
            return ret;
        }

        public void Clear()
        {
            this.mOffset = 0;
            this.mStackPointer = 0;
        }

        public void Append(ErXmlEventAttr attr_id, Int16 v)
        {
            this.Begin((short)attr_id);
            this.Append(v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, UInt16 v)
        {
            this.Begin((short)attr_id);
            // Widened to Int32 so values above 32767 keep their sign; UInt32 is widened to Int64
            // below for the same reason.
            this.Append((int)v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, Int32 v)
        {
            this.Begin((short)attr_id);
            this.Append(v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, UInt32 v)
        {
            this.Begin((short)attr_id);
            this.Append((long)v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, Int64 v)
        {
            this.Begin((short)attr_id);
            this.Append(v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, UInt64 v)
        {
            this.Begin((short)attr_id);
            // UInt64 goes through the Fixed3 path, so it is multiplied by 1000 and clamped to the
            // Int32 range like any Decimal.
            this.Append((decimal)v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, Boolean v)
        {
            this.Begin((short)attr_id);
            this.Append(v);
            this.End();
        }
        public void Append(ErXmlEventAttr attr_id, String v)
        {
            this.Begin((short)attr_id);
            this.Append(v);
            this.End();
        }
        public void Append(ErXmlUnitType u)
        {
            // Units and measurement modes carry no payload: the element is just a 4-byte header
            // whose id is the enum value.
            this.Begin((short)u);
            this.End();
        }
        public void Append(ErXmlMeasModeType mode)
        {
            this.Begin((short)mode);
            this.End();
        }

        public void Append(Int16 v)
        {
            Begin((short)ErXmlDataType.Int16);
            Put(v, ref mOffset);
            End();
        }
        public void Append(Int32 v)
        {
            Begin((short)ErXmlDataType.Int32);
            Put(v, ref mOffset);
            End();
        }
        public void Append(Int64 v)
        {
            Begin((short)ErXmlDataType.Int64);
            Put(v, ref mOffset);
            End();
        }
        public void Append(Boolean v)
        {
            Begin((short)ErXmlDataType.Bool);
            Put(v, ref mOffset);
            End();
        }
        public void Append(String v)
        {
            Begin((short)ErXmlDataType.UString);
            Put(v, ref mOffset);
            End();
        }
        public void Append(Decimal v)
        {
            Begin((short)ErXmlDataType.Fixed3);
            Put(v, ref mOffset);
            End();
        }

        private void Put(Int16 v, ref int offset)
        {
            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mDataBuffer, offset);
            offset += bytes.Length;
        }
        private void Put(Int32 v, ref int offset)
        {
            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mDataBuffer, offset);
            offset += bytes.Length;
        }
        private void Put(Int64 v, ref int offset)
        {
            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mDataBuffer, offset);
            offset += bytes.Length;
        }
        private void Put(Boolean v, ref int offset)
        {
            // Booleans take two bytes: 1 or 0, followed by a zero byte.
            mDataBuffer[offset++] = (byte)((v) ? 1 : 0);
            mDataBuffer[offset++] = 0;
        }
        private void Put(String v, ref int offset)
        {
            // Null and empty strings write no payload, giving a 4-byte element. Other text is
            // written as UTF-16 without a terminator, and the buffer is grown first because Begin
            // only reserved 16 bytes.
            if (!string.IsNullOrEmpty(v))
            {
                byte[] bytes = Encoding.Unicode.GetBytes(v);
                CheckBuffer(bytes.Length);
                bytes.CopyTo(mDataBuffer, offset);
                offset += bytes.Length;
            }
        }

        private void Put(Decimal v, ref int offset)
        {
            try
            {
                // Keeps three fixed decimal places, truncated toward zero, so 1.2345 becomes 1234.
                // A scaled result that does not fit Int32 makes the cast throw and is clamped
                // below, so 3000000 is written as 2147483647.
                int val = (int)(v * 1000);
                Put(val, ref offset);
            }
            catch (Exception)
            {
                if (v >= 2147483)
                {
                    Put(2147483647, ref offset);
                }
                else if (v <= -2147483)
                {
                    Put(int.MinValue, ref offset);
                }
                else
                {
                    Put(0, ref offset);
                }
            }
        }

        #region byte buffer

        private void CheckBuffer()
        {
            if (mStackPointer == mOffsetStack.Length)
            {
                int[] new_offset_stack = new int[mOffsetStack.Length + STACK_SIZE_DELTA];
                mOffsetStack.CopyTo(new_offset_stack, 0);
                this.mOffsetStack = new_offset_stack;
            }
            // 16 bytes cover this element's 4-byte header plus an 8-byte payload, the largest
            // fixed-size one.
            CheckBuffer(16);
        }

        private void CheckBuffer(int n_bytes_needed)
        {
            if (mOffset > (mDataBuffer.Length - n_bytes_needed))
            {
                // Grows by the shortfall plus 1024: a 1024-byte buffer at offset 1020 that needs
                // 16 more bytes grows to 2064.
                int new_buffer_size = mDataBuffer.Length + BUFFER_SIZE_DELTA + n_bytes_needed;
                byte[] new_data_buffer = new byte[new_buffer_size];
                mDataBuffer.CopyTo(new_data_buffer, 0);
                this.mDataBuffer = new_data_buffer;
            }
        }

        #endregion
    }
}
