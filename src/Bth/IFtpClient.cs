/*
 * Declares a disposable remote-folder connection that can connect, disconnect or abort, move to
 * the root, the parent or a named path, and return a file as a Stream or a folder listing as XML.
 */
using System;
using System.IO;
using System.Xml;

namespace Zentevik.LanmeBex.DataSDK.Bth
{
    interface IFtpClient: IDisposable
    {
        CommErrorCode Connect();
        CommErrorCode Disconnect();
        CommErrorCode Abort();
        bool IsConnected { get;}

        CommErrorCode SetRoot();
        CommErrorCode SetParent();
        CommErrorCode SetPath(string path);

        string CurrentDirectory { get;}

        Stream GetFile(string file_name);
        XmlDocument GetFolderListing();
    }
}
