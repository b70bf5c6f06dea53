using System;

namespace Zentevik.LanmeBex.DataSDK.Common
{
    /// <summary>
	/// Perform endian swaps for each type.
	/// Can be used to convert to and from big endian format.
	/// </summary>
    internal class BigEndian
    {
        private BigEndian() {}

        /// <summary>
		/// Returns a byte array containing the bytes of a certain value in the
		/// network/big-endian order.
		/// </summary>
        public static byte[] GetBytes(short v)
        {
		    return Endian.GetSwappedBytes(v);
	    }

		/// <summary>
		/// Returns a byte array containing the bytes of a certain value in the
		/// network/big-endian order.
		/// </summary>
	    public static byte[] GetBytes(ushort v)
        {
		    return Endian.GetSwappedBytes(v);
	    }

	    public static byte[] GetBytes(int v)
        {
		    return Endian.GetSwappedBytes(v);
	    }

	    public static byte[] GetBytes(uint v)
        {
		    return Endian.GetSwappedBytes(v);
	    }

	    public static byte[] GetBytes(long v)
        {
		    return Endian.GetSwappedBytes(v);
	    }

	    public static byte[] GetBytes(ulong v)
        {
		    return Endian.GetSwappedBytes(v);
	    }

	    /// <summary>
	    /// Converts current value stored in buffer at a given offset from a big-endian/network
	    /// ordered format into machine-native ordered value.
	    ///
	    /// Reads the value, then modifies offset accordingly.
	    ///
	    /// Buffer cannot be null.
	    /// </summary>
        public static short ToInt16(byte[] buf, ref int offset)
        {
            byte[] b = new byte[2];
            b[1] = buf[offset++];
		    b[0] = buf[offset++];
		    return BitConverter.ToInt16(b, 0);
	    }

	    public static ushort ToUInt16(byte[] buf, ref int offset)
        {
            byte[] b = new byte[2];
		    b[1] = buf[offset++];
		    b[0] = buf[offset++];
		    return System.BitConverter.ToUInt16(b, 0);
	    }

	    /// <summary>
	    /// Advances the offset by 4 after reading. An index past the end throws
	    /// IndexOutOfRangeException with the offset already partly advanced.
	    /// </summary>
	    public static int ToInt32(byte[] buf, ref int offset)
        {
            byte[] b = new byte[4];
		    b[3] = buf[offset++];
		    b[2] = buf[offset++];
		    b[1] = buf[offset++];
		    b[0] = buf[offset++];
		    return BitConverter.ToInt32(b, 0);
	    }

	    public static uint ToUInt32(byte[] buf, ref int offset)
        {
            byte[] b = new byte[4];
		    b[3] = buf[offset++];
		    b[2] = buf[offset++];
		    b[1] = buf[offset++];
		    b[0] = buf[offset++];
		    return BitConverter.ToUInt32(b, 0);
	    }

	    /// <summary>
	    /// Bytes 00 00 00 00 00 00 01 00 yield 256.
	    /// </summary>
	    public static long ToInt64(byte[] buf, ref int offset)
        {
            byte[] b = new byte[8];
		    b[7] = buf[offset++];
		    b[6] = buf[offset++];
		    b[5] = buf[offset++];
		    b[4] = buf[offset++];
		    b[3] = buf[offset++];
		    b[2] = buf[offset++];
		    b[1] = buf[offset++];
		    b[0] = buf[offset++];
		    return BitConverter.ToInt64(b, 0);
	    }

	    public static ulong ToUInt64(byte[] buf, ref int offset)
        {
            byte[] b = new byte[8];
		    b[7] = buf[offset++];
		    b[6] = buf[offset++];
		    b[5] = buf[offset++];
		    b[4] = buf[offset++];
		    b[3] = buf[offset++];
		    b[2] = buf[offset++];
		    b[1] = buf[offset++];
		    b[0] = buf[offset++];
		    return BitConverter.ToUInt64(b, 0);
	    }

	    /// <summary>
	    /// Suitable when no offset is needed (i.e. only 1 value is in
	    /// buffer).
	    /// </summary>
	    public static short ToInt16(byte[] buf)
        {
            int offset = 0;
		    return ToInt16(buf, ref offset);
	    }

	    /// <summary>
	    /// Suitable when no offset is needed (i.e. only 1 value is in
	    /// buffer).
	    /// </summary>
	    public static ushort ToUInt16(byte[] buf)
        {
		    int offset = 0;
		    return ToUInt16(buf, ref offset);
	    }

	    /// <summary>
	    /// Suitable when no offset is needed (i.e. only 1 value is in
	    /// buffer).
	    /// </summary>
	    public static int ToInt32(byte[] buf)
        {
		    int offset = 0;
		    return ToInt32(buf, ref offset);
	    }

	    /// <summary>
	    /// Suitable when no offset is needed (i.e. only 1 value is in
	    /// buffer).
	    /// </summary>
	    public static uint ToUInt32(byte[] buf)
        {
		    int offset = 0;
		    return ToUInt32(buf, ref offset);
	    }

	    /// <summary>
	    /// Suitable when no offset is needed (i.e. only 1 value is in
	    /// buffer).
	    /// </summary>
	    public static long ToInt64(byte[] buf)
        {
		    int offset = 0;
		    return ToInt64(buf, ref offset);
	    }

	    /// <summary>
	    /// Suitable when no offset is needed (i.e. only 1 value is in
	    /// buffer).
	    /// </summary>
	    public static ulong ToUInt64(byte[] buf)
        {
		    int offset = 0;
		    return ToUInt64(buf, ref offset);
	    }
    }
}
