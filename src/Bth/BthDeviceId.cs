using System;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    /// <summary>
    /// The 48-bit address of a Bluetooth device.
    /// </summary>
    public class BthDeviceId
    {
        /// <summary>
        /// default object, with an all-zeros address
        /// </summary>
        public BthDeviceId()
        {
        }

        internal BthDeviceId(ulong address)
        {
            mAddress = address & 0xFFFFFFFFFFFFUL;
        }

        /// <summary>
        /// the address as a number, lower 48 bits used
        /// </summary>
        internal ulong Address
        {
            get { return mAddress; }
        }

        public override int GetHashCode()
        {
            return mAddress.GetHashCode();
        }

        /// <summary>
        /// print as six colon separated hex bytes, most significant first
        /// </summary>
        public override string ToString()
        {
            return mAddress.ToString("X12").Insert(10, ":").Insert(8, ":").Insert(6, ":").Insert(4, ":").Insert(2, ":");
        }

        private ulong mAddress;
    }
}
