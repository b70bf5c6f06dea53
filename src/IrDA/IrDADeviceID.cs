using System;
using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.IrDA
{
    /// <summary>
    /// container of a 4-byte IrDA DeviceID
    /// </summary>
    public class IrDADeviceID
    {
        /// <summary>
        /// default object, with an all-zeros id
        /// </summary>
        public IrDADeviceID()
        {
        }

        /// <summary>
        /// initialize with the 4-byte id
        /// </summary>
        /// <param name="id">the byte array of the id, length must be 4</param>
        public IrDADeviceID(byte[] id)
        {
            // The array must be exactly 4 bytes; a null or wrong-length id is rejected here rather
            // than left to fail later in CopyTo.
            if (id == null) { throw new ArgumentNullException("id"); }
            if (id.Length != 4) { throw new ArgumentException("irda device id must be 4 bytes long", "id"); }
            // The bytes are copied into the private backing store, so later changes to the
            // caller's array do not alter this id.
            id.CopyTo(mId, 0);
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="another">the object to be copied</param>
        public IrDADeviceID(IrDADeviceID another)
        {
            // Copies the bytes, so the two objects never share a backing array; a null argument
            // throws NullReferenceException here.
            another.mId.CopyTo(mId, 0);
        }

        /// <summary>
        /// the byte[] of the 4-byte id
        /// </summary>
        public byte[] ID
        {
            get
            {
                // Returns a fresh copy each time, so callers cannot modify the stored id through
                // the returned array.
                byte[] id = new byte[4];
                mId.CopyTo(id, 0);
                return id;
            }
        }

        /// <summary>
        /// inquire if this device id is representing any device id
        /// </summary>
        public bool IsAny
        {
            get
            {
                // An all-zero id stands for any device; the default constructor and Any both
                // produce it.
                return mId[0] == 0 && mId[1] == 0 && mId[2] == 0 && mId[3] == 0;
            }
        }

        /// <summary>
        /// equals more freely than normal equals
        /// </summary>
        /// <param name="obj">object to compare against</param>
        /// <returns>whether obj is a id and equals this one</returns>
        public override bool Equals(object obj)
        {
            IrDADeviceID another = obj as IrDADeviceID;
            if (another == null) { return false; }
            return mId[0] == another.mId[0] && mId[1] == another.mId[1] && mId[2] == another.mId[2] && mId[3] == another.mId[3];
        }

        /// <summary>
        /// hash code, the 4 bytes of the id read as an integer
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal ids have equal bytes, so they always hash the same, keeping this consistent
            // with Equals.
            return BitConverter.ToInt32(mId, 0);
        }

        /// <summary>
        /// print in human readable format of xxx.yyy.zzz.ttt
        /// </summary>
        /// <returns>starndard human readable format of dotted numbers</returns>
        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}.{3}", mId[0], mId[1], mId[2], mId[3]);
        }

        /// <summary>
        /// a new object to represent any device id
        /// </summary>
        public static IrDADeviceID Any { get { return new IrDADeviceID(); } }

        /// <summary>
        /// the backing store that holds the 4-byte id
        /// </summary>
        private byte[] mId = new byte[4];
    }
}
