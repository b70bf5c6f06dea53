/*
 * Reads 16- and 32-bit integers from the inherited buffer with the least significant byte first,
 * assembling the value from the highest address down. The out variable's type picks the overload,
 * and the value is also returned.
 */
namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
    /// Provides byte buffer that reads in little endian order.
    /// </summary>
    internal class LittleEndianByteBuffer : ByteBuffer
    {
        public LittleEndianByteBuffer(byte[] buf) : base(buf)
        {
        }

        public override int GetValueAt(int offset, out int val)
        {
            // checkOffset receives the width of four bytes before any byte is read.
            checkOffset(offset, 4);
            // The byte at offset+3 is taken as the most significant, so bytes 78 56 34 12 give
            // 0x12345678.
            val = theBuffer[offset+3];
            val <<= 8;
            val += theBuffer[offset+2];
            val <<= 8;
            val += theBuffer[offset+1];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }

        public override uint GetValueAt(int offset, out uint val)
        {
            checkOffset(offset, 4);
            val = theBuffer[offset+3];
            val <<= 8;
            val += theBuffer[offset+2];
            val <<= 8;
            val += theBuffer[offset+1];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }

        public override short GetValueAt(int offset, out short val)
        {
            checkOffset(offset, 2);
            // With two bytes, 34 12 at offset gives 0x1234.
            val = theBuffer[offset+1];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }

        public override ushort GetValueAt(int offset, out ushort val)
        {
            checkOffset(offset, 2);
            val = theBuffer[offset+1];
            val <<= 8;
            val += theBuffer[offset];
            return val;
        }
    }
}
