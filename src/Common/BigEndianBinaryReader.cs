using System;
using System.IO;
using System.Text;

namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
    /// Provides a mechanism for reading primitive data types written in big endian format
    /// to and from a stream.
    /// </summary>
    internal class BigEndianBinaryReader : BinaryReader
    {
        /// <summary>
        /// Only the integer reads below are overridden. ReadSingle, ReadDouble, ReadDecimal,
        /// ReadChar and the string reads still use the base little-endian behaviour, so big-endian
        /// floating-point fields would come back byte-reversed.
        /// </summary>
        public BigEndianBinaryReader(Stream s) : base(s) { }
        public BigEndianBinaryReader(Stream s, Encoding encoding) : base(s, encoding) { }
        #region Read Overrides

        /// <summary>
        /// Reads a Int16 from the current stream and swaps its bytes.
        /// </summary>
        /// <returns>Byte swapped value.</returns>
        public override short ReadInt16()
        {
            // The base BinaryReader always reads little-endian, so the swap turns it into a
            // big-endian read. For example, the bytes 0x01 0x02 give 0x0201 (513) from the base
            // reader and 0x0102 (258) after the swap.
            return Endian.Swap(base.ReadInt16());
        }

        /// <summary>
        /// Reads a Int32 from the current stream and swaps its bytes.
        /// </summary>
        /// <returns>Byte swapped value.</returns>
        public override int ReadInt32()
        {
            // Same rule as ReadInt16. The four bytes 0x00 0x00 0x01 0x00 read as 256, not 65536.
            return Endian.Swap(base.ReadInt32());
        }

        /// <summary>
        /// Reads a Int64 from the current stream and swaps its bytes.
        /// </summary>
        /// <returns>Byte swapped value.</returns>
        public override long ReadInt64()
        {
            // The swap happens after all eight bytes are read. A short stream throws from the base
            // read before any swap takes place.
            return Endian.Swap(base.ReadInt64());
        }

        /// <summary>
        /// Reads a UInt16 from the current stream and swaps its bytes.
        /// </summary>
        /// <returns>Byte swapped value.</returns>
        public override UInt16 ReadUInt16()
        {
            // Unsigned reads use the same swap as the signed ones. The bytes 0xFF 0x00 give 65280.
            return Endian.Swap(base.ReadUInt16());
        }

        /// <summary>
        /// Reads a UInt32 from the current stream and swaps its bytes.
        /// </summary>
        /// <returns>Byte swapped value.</returns>
        public override UInt32 ReadUInt32()
        {
            // The four bytes are reversed as a whole, so the first byte in the stream becomes the
            // most significant one.
            return Endian.Swap(base.ReadUInt32());
        }

        /// <summary>
        /// Reads a UInt64 from the current stream and swaps its bytes.
        /// </summary>
        /// <returns>Byte swapped value.</returns>
        public override UInt64 ReadUInt64()
        {
            // Eight bytes are reversed as a whole. The last byte in the stream becomes the least
            // significant one.
            return Endian.Swap(base.ReadUInt64());
        }


        #endregion
    }
}
