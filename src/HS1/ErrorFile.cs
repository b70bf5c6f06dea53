/*
 * Represents an error record file with the file id "err" that carries a 16-bit error number and a
 * message. It is built in one of two ways: from a number, where a switch picks the message, or by
 * reading it back from a byte buffer. Serialize writes the base header, then the number as two
 * big-endian bytes, then the message with a length argument of 50. The buffer constructor reads
 * the fields in that same order.
 */
using System;
using System.Text;
using System.IO;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class ErrorFile : FileHeader
    {
        internal const string FileID = "err";

        internal const ushort ERROR_IRDA_NONE = 0;							// No error
        internal const ushort ERROR_IRDA_UNDEFINED = 1;						// Undefined error
        internal const ushort ERROR_IRDA_WRONG_PROTOCOL_VERSION = 2;		// Incompatible protocol version
        internal const ushort ERROR_IRDA_WRONG_SERIAL_NUM = 3;				// Wrong serial number
        internal const ushort ERROR_IRDA_INVALID_CONFIGURATION_OPCODE = 4;	// Configuration OpCode not valid 
        internal const ushort ERROR_IRDA_INVALID_CONFIGURATION_SIZE = 5;	// Configuration data size error
        internal const ushort ERROR_IRDA_FILE_EXT = 6;						// File ext not supported by IRDA server
        internal readonly ushort ErrorNum;
        internal readonly string ErrorStr;

        internal ErrorFile(ushort error_num)
            : base(FileID)
        {
            ErrorNum = error_num;
            // Each known code gets a fixed text. Any other value falls through to a generated
            // text, so 9 becomes "Error number 9".
            switch (error_num)
            {
                case ERROR_IRDA_NONE:
                    ErrorStr = "No error";
                    break;
                case ERROR_IRDA_UNDEFINED:
                    ErrorStr = "Undefined";
                    break;
                case ERROR_IRDA_WRONG_PROTOCOL_VERSION:
                    ErrorStr = "Imcompatible protocol version";
                    break;
                case ERROR_IRDA_WRONG_SERIAL_NUM:
                    ErrorStr = "Wrong serial number";
                    break;
                case ERROR_IRDA_INVALID_CONFIGURATION_OPCODE:
                    ErrorStr = "Invalid configuration OpCode";
                    break;
                case ERROR_IRDA_INVALID_CONFIGURATION_SIZE:
                    ErrorStr = "Invalid configuration data size";
                    break;
                case ERROR_IRDA_FILE_EXT:
                    ErrorStr = "invalid file type";
                    break;
                default:
                    ErrorStr = String.Format("Error number {0}", error_num);
                    break;
            }
        }

        /// <summary>
        /// The base constructor consumes the header first, so offset then points at the error
        /// number. Both reads advance offset, which leaves it just past the message for the caller.
        /// </summary>
        internal ErrorFile(byte[] buf, ref int offset)
            : base(buf, ref offset)
        {
            ErrorNum = BigEndian.ToUInt16(buf, ref offset);
            ErrorStr = SerializationUtil.DeserializeAsciiString(buf, ref offset, 50);
        }

        /// <summary>
        /// The field order and the 50 length must stay in step with the buffer constructor, or a
        /// written file will not read back.
        /// </summary>
        public override void Serialize(Stream s)
        {
            base.Serialize(s);
            s.Write(BigEndian.GetBytes(ErrorNum), 0, 2);
            SerializationUtil.Serialize(s, ErrorStr, 50);
        }
    }
}
