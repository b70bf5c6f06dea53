using System;
using System.Text;
using Zentevik.LanmeBex.DataSDK.IrDA;

namespace System.Net.Sockets
{
    /// <summary>
    /// Device information structure
    /// </summary>
    public class IrDADeviceInfo
    {
        /// <summary>
        /// default/empty info
        /// </summary>
        public IrDADeviceInfo()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="dev_info">buffer containing all detected device info</param>
        /// <param name="offset">start offset of the info for this device</param>
        internal IrDADeviceInfo(byte[] dev_info, int offset)
        {
            // Record layout used here: bytes 0-3 id, 4-25 name (22 bytes), 26-27 hint bytes, 28
            // character set.
            mDeviceID = new byte[4];
            int i = 0;
            for (; i < mDeviceID.Length; i++)
            {
                mDeviceID[i] = dev_info[offset + i];
            }

            // The name field is fixed at 22 bytes and padded with nulls, so the decoded string
            // usually carries trailing '\0' characters.
            mDeviceName = Encoding.ASCII.GetString(dev_info, offset + 4, 22);
            // 2010-Oct-28:  if &#0000#00 is found as device name, why we cut to &#0000, //we don't know why here
            // but according to MSDN http://msdn.microsoft.com/en-us/library/1z0shbyt(v=VS.80).aspx
            // "...Avoid using strings with embedded null characters. 
            // The System.String type is not designed to contain embedded null characters."
            // so we cut it off here, since later .net compare operator == is using string.

            int nullPosition = mDeviceName.IndexOf('\0');
            // Cutting at the first null lets a short name compare equal to an ordinary string, for
            // example "MRx\0\0..." becomes "MRx".
            if (nullPosition != -1)
            {
                mDeviceName = mDeviceName.Substring(0, nullPosition);
            }

            mCharacterSet = (IrDACharacterSet)(dev_info[offset + 28]);

            // The two hint bytes are mapped bit by bit onto IrDAHints; bit 0x80 of hi and any
            // other bits of lo are ignored.
            byte hi = dev_info[offset + 26];
            byte lo = dev_info[offset + 27];
            if ((hi & 0x01) != 0)
            {
                mHints |= IrDAHints.PnP;
            }
            if ((hi & 0x02) != 0)
            {
                mHints |= IrDAHints.PdaAndPalmtop;
            }
            if ((hi & 0x04) != 0)
            {
                mHints |= IrDAHints.Computer;
            }
            if ((hi & 0x08) != 0)
            {
                mHints |= IrDAHints.Printer;
            }
            if ((hi & 0x10) != 0)
            {
                mHints |= IrDAHints.Modem;
            }
            if ((hi & 0x20) != 0)
            {
                mHints |= IrDAHints.Fax;
            }
            if ((hi & 0x40) != 0)
            {
                mHints |= IrDAHints.LanAccess;
            }
            if ((lo & 0x01) != 0)
            {
                mHints |= IrDAHints.Telephony;
            }
            if ((lo & 0x02) != 0)
            {
                mHints |= IrDAHints.FileServer;
            }
        }

        /// <summary>
        /// the character set used in device name
        /// </summary>
        public IrDACharacterSet CharacterSet
        {
            get { return mCharacterSet; }
        }

        /// <summary>
        /// the 4-byte id part of the device info
        /// </summary>
        public byte[] DeviceID
        {
            get { return mDeviceID; }
        }

        /// <summary>
        /// device name of the remote device
        /// </summary>
        public string DeviceName
        {
            get { return mDeviceName; }
        }

        /// <summary>
        /// IrDA hints to the available services and capabilities of the remote device
        /// </summary>
        public IrDAHints Hints
        {
            get { return mHints; }
        }

        /// <summary>
        /// device name character set being used in device name
        /// </summary>
        private IrDACharacterSet mCharacterSet;

        /// <summary>
        /// device id holder
        /// </summary>
        private byte[] mDeviceID;

        /// <summary>
        /// device name
        /// </summary>
        private string mDeviceName;

        /// <summary>
        /// hint flags
        /// </summary>
        private IrDAHints mHints;
    }
}
