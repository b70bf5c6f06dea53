using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Obex;
using Zentevik.LanmeBex.DataSDK.Net;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    /// <summary>
    /// FTP client, designed specifically for the device.
    /// Implemented on top of OBEX FTP.
    /// </summary>
    class FtpClient : Disposable, IFtpClient
    {
        /// <summary>
        /// The transport must be open, since the base constructor runs the OBEX connect exchange at
        /// once and throws if it does not end in OK.
        /// </summary>
        public FtpClient(ITransport tranport)
        {
            mConnection = new FtpClientSideConnection(tranport);
        }

        /// <summary>
        /// The connection is closed whether or not disposing is true, so a finalizer path also
        /// sends the transport close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Disconnect();
        }

        /// <summary>
        /// Any response code other than OK or Gone becomes AppProtocolError, so Continue and every
        /// other failure code look the same to callers. A null response packet throws here.
        /// </summary>
        private CommErrorCode MapObexResponseToErrorCode(ResponsePacket resp_packet)
        {
            switch (resp_packet.ResponseCode)
            {
                case ResponseCode.OK:
                    return CommErrorCode.OK;
                case ResponseCode.Gone:
                    return CommErrorCode.DeviceGone;
                case ResponseCode.BadRequest:
                    return CommErrorCode.AppProtocolError;
                default:
                    return CommErrorCode.AppProtocolError;
            }
        }

        #region IFtpClient Members

        /// <summary>
        /// Always an error. Connection is automatically connected.
        /// </summary>
        /// <returns></returns>
        public CommErrorCode Connect()
        {
            // must be an error, connection is automatic
            throw new InvalidOperationException("Connection is automatic and cannot be initiated manually");
        }

        /// <summary>
        /// Safe to call more than once: Close on the connection nulls its transport, and a second
        /// call finds nothing to close.
        /// </summary>
        public CommErrorCode Disconnect()
        {
            if (mConnection != null)
            {
                mConnection.Close();
            }

            return CommErrorCode.OK;
        }

        /// <summary>
        /// The abort response is mapped like any other reply; when not connected no packet is sent.
        /// </summary>
        public CommErrorCode Abort()
        {
            if (IsConnected)
            {
                ResponsePacket resp_packet = mConnection.Abort();
                return MapObexResponseToErrorCode(resp_packet);
            }

            return CommErrorCode.NotConnected;
        }

        public bool IsConnected
        {
            get { return mConnection != null && mConnection.IsConnected; }
        }

        public CommErrorCode SetRoot()
        {
            if (IsConnected)
            {
                // An empty name with no parent flag asks the server for its root folder. The local
                // stack is cleared only on OK so it keeps matching the server.
                ResponsePacket resp_packet = mConnection.SetPath(string.Empty, false, true);

                if (resp_packet.ResponseCode == ResponseCode.OK)
                {
                    // if succeeded, also update local folder stack
                    mFolderStack.Clear();
                }

                return MapObexResponseToErrorCode(resp_packet);
            }
            return CommErrorCode.NotConnected;
        }

        public CommErrorCode SetParent()
        {
            if (IsConnected)
            {
                // A null name with the parent flag set moves up one level. If the stack is already
                // empty, it is left as it is even after the server answered OK.
                ResponsePacket resp_packet = mConnection.SetPath(null, true, true);
                if (resp_packet.ResponseCode == ResponseCode.OK && mFolderStack.Count > 0)
                {
                    // if succeeded, also update local folder stack
                    mFolderStack.Pop();
                }
                return MapObexResponseToErrorCode(resp_packet);        
            }
            return CommErrorCode.NotConnected;
        }

        public CommErrorCode SetPath(string path)
        {
            if (IsConnected)
            {
                // The path is pushed as one entry, so a multi-level path is undone only by
                // SetRoot, not by one SetParent per level.
                ResponsePacket resp_packet = mConnection.SetPath(path, false, true);
                if (resp_packet.ResponseCode == ResponseCode.OK)
                {
                    // if succeeded, also update local folder stack
                    mFolderStack.Push(path);
                }
                return MapObexResponseToErrorCode(resp_packet);            
            }
            return CommErrorCode.NotConnected;
        }

        /// <summary>
        /// Get current working directory
        /// </summary>
        /// <returns></returns>
        public string CurrentDirectory
        {
            // Built only from the local stack, never queried from the server, so it is right only
            // while every path change goes through this class.
            get
            {
                string result = string.Empty;
                // Example: a stack pushed "a" then "b" gives ["b","a"] from ToArray; reversed and
                // combined this yields "a\b".
                if (mFolderStack.Count > 0)
                {
                    // stack is last in first out, which is reverse of what we need, so reverse the array
                    string[] items = mFolderStack.ToArray();
                    Array.Reverse(items);
                    foreach (string item in items)
                    {
                        result = Path.Combine(result, item);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Null covers both "not connected" and any non-OK response, so callers cannot tell the two
        /// apart.
        /// </summary>
        public Stream GetFile(string file_name)
        {
            if (IsConnected)
            {
                byte[] file_data;
                ResponsePacket resp_packet = mConnection.Get(file_name, out file_data);

                if (resp_packet.ResponseCode == ResponseCode.OK)
                {
                    // file_data can be null on OK when the response carried no end-of-body header;
                    // the MemoryStream constructor then throws.
                    return new MemoryStream(file_data);
                }
            }

            return null;
        }





        /// <summary>
        /// Workaround flag to clear a manufacturing bug.
        /// It sends file listing in a Xml folder listing with trailing nulls inside the
        /// xml closure. This causes .Net XmlDocument.Load to throw an exception.
        /// Details in defect 221616
        /// </summary>
        private static bool sReplaceFolderListingTrailingNulls;

        /// <summary>
        /// Read once per process; only the exact string "true" turns the workaround on, and any
        /// other value leaves it off.
        /// </summary>
        static FtpClient()
        {
            string s = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.Bth.ReplaceFolderListingTrailingNulls", "false");
            if (s == "true")
            {
                sReplaceFolderListingTrailingNulls = true;
            }
        }
        

        // get folder listing of the folder we are currently in
        public XmlDocument GetFolderListing()
        {
            if (IsConnected)
            {
                // The type header asks the server for its XML listing of the current folder rather
                // than a named file.
                HeaderCollection hdrs = new HeaderCollection();      // extra header collection sent in get request
                hdrs.Add(new TypeHeader("x-obex/folder-listing"));

                byte[] data;     // we get xml data back here

                // data can be null on OK when no end-of-body header came back; data.Length or the
                // MemoryStream below then throws.
                ResponsePacket resp_packet = mConnection.Get(null, hdrs, out data);

                if (resp_packet.ResponseCode == ResponseCode.OK)
                {
                    // Scans from the end and stops at the first non-zero byte, so only trailing
                    // nulls are replaced and zero bytes earlier in the payload stay as they are.
                    if (sReplaceFolderListingTrailingNulls)
                    {
                        // CQ221616 - device FTP gets foldering payload in single Get packet, but it
                        // contains trailing zeros. This will make .Net FBD to throw exception when trying to load, and the code
                        // will not get folder listing at all.
                        for (int i = data.Length - 1; i >= 0; i--)
                        {
                            if (data[i] == 0)
                            {
                                data[i] = (byte)' ';    // replace trailing nulls with spaces
                            }
                            else
                            {
                                break;
                            }
                        }
                    }


                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            // With no resolver, the loader never fetches external DTDs or entities
                            // named in the listing.
                            doc.XmlResolver = null;
                            // Any parse failure is logged and turns into a null return, the same
                            // result as a failed request.
                            doc.Load(ms);
                            return doc;
                        }
                        catch (Exception ee)
                        {
                            // there is a known defect in the device ftp server. It sends trailing nulls,
                            // which confuses the .Net xml loader code. In that case we will just return null.
                            // defect 221616, firmware problem
                            TraceLog.LogError("Foldering listing decode exception: {0}", ee);
                        }

                    }

                }
            }

            return null;
        }


        #endregion

        private ClientSideConnection mConnection;

        private Stack<string> mFolderStack = new Stack<string>();
    }
}
