/*
 * Reverses the byte order of 16-, 32- and 64-bit integers. The GetSwappedBytes overloads take
 * BitConverter's machine-order bytes and return them reversed. The Swap overloads read those
 * reversed bytes back with BitConverter to get the byte-swapped value, and the ref forms also
 * store the result in the argument.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
    /// Swaps the byte order of multi-byte values. This class cannot be
    /// instantiated.
    /// </summary>
    internal class Endian
    {
        private Endian() {}

        /// <summary>
        /// For example, 0x1234 becomes 0x3412, and applying Swap twice returns the original value.
        /// </summary>
        public static short Swap(short v)
        {
            return BitConverter.ToInt16(GetSwappedBytes(v), 0);
        }

        /// <summary>
        /// Overwrites the caller's variable and returns the same swapped value, so it can be used
        /// inline.
        /// </summary>
        public static short Swap(ref short v)
        {
            v = Swap(v);
            return v;
        }

        public static int Swap(int v)
        {
            return BitConverter.ToInt32(GetSwappedBytes(v), 0);
        }

        public static int Swap(ref int v)
        {
            v = Swap(v);
            return v;
        }

        public static long Swap(long v)
        {
            return BitConverter.ToInt64(GetSwappedBytes(v), 0);
        }

        public static long Swap(ref long v)
        {
            v = Swap(v);
            return v;
        }

        public static ushort Swap(ushort v)
        {
            return BitConverter.ToUInt16(GetSwappedBytes(v), 0);
        }

        public static ushort Swap(ref ushort v)
        {
            v = Swap(v);
            return v;
        }

        public static uint Swap(uint v)
        {
            return System.BitConverter.ToUInt32(GetSwappedBytes(v), 0);
        }

        public static uint Swap(ref uint v)
        {
            v = Swap(v);
            return v;
        }

        public static ulong Swap(ulong v)
        {
            return BitConverter.ToUInt64(GetSwappedBytes(v), 0);
        }

        public static ulong Swap(ref ulong v)
        {
            v = Swap(v);
            return v;
        }

        /// <summary>
        /// BitConverter.GetBytes returns bytes in machine order, so on a little-endian machine the
        /// reversed array is big-endian; 0x1234 gives {0x12, 0x34}.
        /// </summary>
        public static byte[] GetSwappedBytes(short v)
        {
            byte[] a = BitConverter.GetBytes(v);
            byte[] n = {a[1], a[0]};
            return n;
        }

        public static byte[] GetSwappedBytes(ushort v)
        {
            byte[] a = BitConverter.GetBytes(v);
            byte[] n = {a[1], a[0]};
            return n;
        }

        /// <summary>
        /// Four bytes are reversed, so 0x12345678 gives {0x12, 0x34, 0x56, 0x78} on a little-endian
        /// machine.
        /// </summary>
        public static byte[] GetSwappedBytes(int v)
        {
            byte[] a = BitConverter.GetBytes(v);
            byte[] n = {a[3], a[2], a[1], a[0]};
            return n;
        }

        public static byte[] GetSwappedBytes(uint v)
        {
            byte[] a = BitConverter.GetBytes(v);
            byte[] n = {a[3], a[2], a[1], a[0]};
            return n;
        }

        /// <summary>
        /// All eight bytes are reversed, starting with index 7.
        /// </summary>
        public static byte[] GetSwappedBytes(long v)
        {
            byte[] a = BitConverter.GetBytes(v);
            byte[] n = {a[7], a[6], a[5], a[4], a[3], a[2], a[1], a[0]};
            return n;
        }

        public static byte[] GetSwappedBytes(ulong v)
        {
            byte[] a = BitConverter.GetBytes(v);
            byte[] n = {a[7], a[6], a[5], a[4], a[3], a[2], a[1], a[0]};
            return n;
        }
    }
}
