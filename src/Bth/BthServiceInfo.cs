/*
 * Holds one Bluetooth service record. The device, service GUID, channel and name are set once in
 * the constructor and are exposed only through read-only IBthServiceInfo properties.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    public class BthServiceInfo : IBthServiceInfo
    {
        /// <summary>
        /// No argument is checked, so a null device or name is stored and returned exactly as
        /// given.
        /// </summary>
        public BthServiceInfo(BthDeviceId dev, Guid guid, int channel, string name)
        {
            mDevice = dev;
            mGuid = guid;
            mChannel = channel;
            mName = name;
        }

        #region IBthServiceInfo Members

        public BthDeviceId Device
        {
            get { return mDevice; }
        }

        public Guid ServiceGuid
        {
            get { return mGuid; }
        }

        public int ServiceChannel
        {
            get { return mChannel; }
        }

        public string Name
        {
            get { return mName; }
        }

        #endregion

        //
        // private stuff goes here
        //
        BthDeviceId mDevice;
        Guid mGuid;
        int mChannel;
        string mName;
    }
}
