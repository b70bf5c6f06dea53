/*
 * Opens an OBEX session for Bluetooth file browsing. The ClientSideConnection(ITransport)
 * constructor calls ConnectionNegotiation while the object is being built. This override adds a
 * Target header holding the FileBrowsingUUID bytes, empties stale input from the Bluetooth receive
 * buffer, and then runs the base connect exchange. A non-OK response throws a BthException with
 * CommErrorCode.Unexpected, unless ignore_error is true, in which case it is logged and OK is
 * returned.
 */
using System;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Obex;
using Zentevik.LanmeBex.DataSDK.Net;
using Zentevik.LanmeBex.DataSDK.Bth.Ms;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    class FtpClientSideConnection : ClientSideConnection
    {
        static readonly Guid FileBrowsingUUID = new Guid("F9EC7BC4-953C-11D2-984E-525400DC9E09");

        public FtpClientSideConnection(ITransport transport)
            : base(transport)
        {
        }

        protected override ResponseCode ConnectionNegotiation(HeaderCollection hdrs)
        {
            if (hdrs == null)
            {
                hdrs = new HeaderCollection();
            }

            // append TargetHeader with the bluetooth UUID for FTP to connection request
            hdrs.Add(new TargetHeader(GuidUtil.NetworkOrderedBytes(FileBrowsingUUID)));

            // The transport must be a BluetoothSocketTransport; any other ITransport makes this
            // cast throw InvalidCastException during construction.
            BluetoothSocketTransport btst = (BluetoothSocketTransport)Transport;
            // Draining first keeps leftover bytes from being read as the front of the connect
            // response, at the cost of at least one second of polling.
            btst.ClearReceiveBuffer();

            ResponseCode rc = base.ConnectionNegotiation(hdrs);
            if (rc != ResponseCode.OK)
            {
                if (ignore_error)
                {
                    TraceLog.LogWarning("Ignoring Bluetooth FTP connection error {0}", rc);
                    rc = ResponseCode.OK;
                }
                else
                {
                    BthException ae = new BthException("Bluetooth ftp connection failed with response code {0}", rc);
                    ae.ErrorCode = CommErrorCode.Unexpected;
                    throw ae;
                }
            }

            return rc;
        }

        private bool ignore_error;
    }
}
