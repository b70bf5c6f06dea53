/*
 * Reads and writes the ten-byte header at the start of a binary ErXml file, then decodes field
 * values in the byte order that header declared. The reading constructor takes the header from a
 * stream, picks the byte order from its first two bytes, and skips any extra header bytes, so the
 * stream is left at the first record. Record parsers then use the To... helpers to read integers,
 * booleans, strings and fixed-point numbers in the file's order. The parameterless constructor
 * gives a little-endian header for writing with Serialize.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <summary>
    /// Helper to deserailize the magic number header of an ErXmlDevice Binary file
    /// The header is essential to handle the dynamic content in each type of files
    /// </summary>
    class ERBinaryHeader
    {
        /// <summary>
        /// Header layout, each field two bytes: endian flag, version, file type, record id, record
        /// length.
        /// </summary>
        public const int SIZE = 10;
        public const short VERSION = 1;
        /// <summary>Sizes of the id and length fields of a record, and of both together.</summary>
        public const int ID_SIZE = 2;
        public const int LENGTH_SIZE = 2;
        public const int TLByteLength = ID_SIZE + LENGTH_SIZE;
        /// <summary>
        /// Set only by the reading constructor; every multi-byte conversion and every Unicode
        /// string decode follows it.
        /// </summary>
        private bool mIsBigEndian;
        private Int16 mVersion;
        private ErXmlFileType mFileType = ErXmlFileType.Events;

        #region Constructors
        /// <summary>
        /// For serialize only
        /// </summary>
        public ERBinaryHeader()
        {
            this.mVersion = VERSION;
            this.mFileType = ErXmlFileType.Events;
        }
        /// <summary>
        /// For Deserialize
        /// </summary>
        public ERBinaryHeader(Stream s)
        {
            byte[] header_buff = new byte[SIZE];
            int actualRead = s.Read(header_buff, 0, SIZE);
            if (actualRead != SIZE)
            {
                throw new EndOfStreamException("While reading binary ErXml header");
            }
            // Any nonzero byte in the first two marks the file as big-endian, so this flag must be
            // set before any later field is converted.
            this.mIsBigEndian = header_buff[0] != 0 || header_buff[1] != 0;
            int offset = 2;
            this.mVersion = this.ToInt16(header_buff, offset);
            offset += 2;
            this.mFileType = (ErXmlFileType)this.ToInt16(header_buff, offset);
            offset += 2;
            Int16 packet_id = this.ToInt16(header_buff, offset);
            offset += 2;
            Int16 packet_len = this.ToInt16(header_buff, offset);
            // The header is itself a record whose id must read as -2 in the declared byte order.
            // Written headers carry bytes 254 and 255, which read little-endian give -2.
            if (packet_id != -2)
            {
                throw new LanmeBexException("No header id found");
            }
            // The length counts the four id and length bytes already read, and any surplus is read
            // and dropped. For example, a length of 12 skips 8 more bytes, leaving the stream at
            // the first data record.
            packet_len -= 4;
            if (packet_len > 0)
            {
                header_buff = new byte[packet_len];
                actualRead = s.Read(header_buff, 0, packet_len);
                if (actualRead != packet_len)
                {
                    throw new EndOfStreamException("While reading binary ErXml header");
                }
            }
        }
        #endregion
        #region Serialize and Deserialize
        public void Serialize(Stream s)
        {
            // Only little-endian output is produced, so a header read from a big-endian file
            // cannot be written back.
            if (this.mIsBigEndian)
            {
                throw new NotSupportedException("Big endian serialization is not supported");
            }
            byte[] header_buff = {
                0, 0, // BigEndian Boolean False
                1, 0, // Version
                0, 0, // File Type
                254, 255, // 0xFEFF
                4, 0 // Length
            };
            // The template's version and type bytes are overwritten with this instance's values,
            // in the machine byte order that BitConverter uses.
            Array.Copy(BitConverter.GetBytes(this.mVersion), 0, header_buff, 2, 2);
            Array.Copy(BitConverter.GetBytes((Int16)this.mFileType), 0, header_buff, 4, 2);
            s.Write(header_buff, 0, SIZE);
        }
        public Int16 ToInt16(byte[] buf, int offset)
        {
            if (this.mIsBigEndian)
            {
                return BigEndian.ToInt16(buf, ref offset);
            }
            return BitConverter.ToInt16(buf, offset);
        }
        public Int32 ToInt32(byte[] buf, int offset)
        {
            if (this.mIsBigEndian)
            {
                return BigEndian.ToInt32(buf, ref offset);
            }
            return BitConverter.ToInt32(buf, offset);
        }
        public Int64 ToInt64(byte[] buf, int offset)
        {
            if (this.mIsBigEndian)
            {
                return BigEndian.ToInt64(buf, ref offset);
            }
            return BitConverter.ToInt64(buf, offset);
        }
        /// <summary>
        /// A boolean takes two bytes and is true when either byte is nonzero, so the result does
        /// not depend on byte order.
        /// </summary>
        public bool ToBool(byte[] buf, int offset)
        {
            return (buf[offset] != 0 || buf[offset + 1] != 0);
        }
        public String ToStringFromUnicode(byte[] buf, int offset, int nbytes)
        {
            System.Text.Encoding enc = (this.mIsBigEndian) ? System.Text.Encoding.BigEndianUnicode : System.Text.Encoding.Unicode;
            return enc.GetString(buf, offset, nbytes);
        }
        public String ToStringFromAscii(byte[] buf, int offset, int nbytes)
        {
            if (nbytes > 0)
            {
                // One trailing zero byte is dropped: four bytes "ABC" plus a NUL give "ABC". Only
                // a single terminator is removed.
                if (buf[offset + nbytes - 1] == 0)
                {
                    nbytes--;
                }
            }
            System.Text.Encoding enc = System.Text.Encoding.ASCII;
            return enc.GetString(buf, offset, nbytes);
        }
        public decimal ToFixed3(byte[] buf, int offset)
        {
            Int32 i = this.ToInt32(buf, offset);
            // The value is stored as thousandths in a 32-bit integer, so 12345 becomes 12.345.
            return i / 1000M;
        } 
        #endregion
    }
}
