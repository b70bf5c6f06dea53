/*
 * Reads 16- and 32-bit integers from the inherited buffer with the most significant byte first.
 * The overload is chosen by the type of the out variable, and the value is both stored there and
 * returned.
 */
namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
    /// Provides byte buffer that reads in big endian order.
    /// </summary>
    internal class BigEndianByteBuffer : ByteBuffer
    {
        public BigEndianByteBuffer(byte[] buf) : base(buf)
        {
        }

        public override int GetValueAt(int offset, out int val)
        {
            // checkOffset receives the value's width of four bytes before any byte is read.
            checkOffset(offset, 4);
            // Each byte already read is shifted left as the next is added, so bytes 12 34 56 78 at
            // offset give 0x12345678.
            val = theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }

        public override uint GetValueAt(int offset, out uint val)
        {
            checkOffset(offset, 4);
            val = theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }

        public override short GetValueAt(int offset, out short val)
        {
            checkOffset(offset, 2);
            val = theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }

        public override ushort GetValueAt(int offset, out ushort val)
        {
            checkOffset(offset, 2);
            val = theBuffer[offset++];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }
    }
}
