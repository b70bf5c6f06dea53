/*
 * Reads an MRx time-sync XML file. It compares the device's reported current time with the file's
 * last-write time and notes whether a delayed attempt was flagged. Tar helpers are also defined
 * here. TarHeader parses one 512-byte header block into a name, a size and a usable flag.
 * TarMember holds a member's data in a memory stream, which it owns until the caller detaches it.
 */
using System;
using System.IO;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Xml;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    /// <summary>
    /// class to query info from MRx time synch file
    /// </summary>
    internal class MRxTimeSyncFile
    {
        public const String FileExtension = ".tsy";
        private DateTime mFileModificationTime;
        private DateTime mMRxTime;
        private bool mDelayed = false;
        private Int32 mDelayedSeconds = 0;
        public MRxTimeSyncFile(String filename)
        {
            // The write time is read before parsing. Delta depends on it.
            mFileModificationTime = File.GetLastWriteTime(filename);
            XmlDocument d = new XmlDocument();
            d.Load(filename);
            XmlElement e = XmlUtil.FindDescendentElement(d.DocumentElement, new String[]{"currentTime"});
            if (e != null) {
                String s = e.InnerText;
                mMRxTime = XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Unspecified);
                XmlAttribute a = e.GetAttributeNode("attemptDelayed");
                // When the attribute is present, Delayed is true even if its value is empty;
                // DelayedSeconds then stays 0.
                if (a != null) {
                    mDelayed = true;
                    String str_delayed = a.Value;
                    if (str_delayed != null && str_delayed.Length > 0) {
                        mDelayedSeconds = (Int32)UInt32.Parse(str_delayed);
                    }
                }
            } else {
                throw new LanmeBexException("no currentTime element found on MRx stx file {0}", filename);
            }
        }

        /// <summary>
        /// file modification time - MRx time
        /// </summary>
        public TimeSpan Delta
        {
            get
            {
                // Example: a file written at 10:00:05 with a currentTime of 10:00:00 gives +5 s.
                // DateTime subtraction ignores Kind, so the local file time and the Unspecified
                // device time are compared as plain clock values.
                return mFileModificationTime - mMRxTime;
            }
        }
        
        public Boolean Delayed
        {
            get
            {
                return mDelayed;
            }
        }

        public Int32 DelayedSeconds
        {
            get
            {
                return mDelayedSeconds;
            }
        }
    }

    /// <summary>
    /// output from a tar file
    /// </summary>
    internal class TarMember : Disposable
    {
        #region data and constructor
        /// <summary>
        /// name of this output
        /// </summary>
        public readonly String Name;

        System.IO.MemoryStream mStream;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">output name</param>
        /// <param name="s">containing stream</param>
        public TarMember(String name, System.IO.MemoryStream s)
        {
            this.Name = name;
            this.mStream = s;
        }
        #endregion data and constructor

        #region methods and property
        /// <summary>
        /// Hands the stream to the caller and clears the field. After that, Dispose no longer
        /// closes the stream and DataStream returns null.
        /// </summary>
        public System.IO.MemoryStream DetachDataStream()
        {
            System.IO.MemoryStream m = this.mStream;
            this.mStream = null;
            return m;
        }

        protected override void Dispose(bool disposing)
        {
            // The stream is disposed only on an explicit Dispose. On the finalizer path the
            // reference is just dropped.
            if (disposing && mStream != null)
            {
                mStream.Dispose();
            }

            mStream = null;
        }

        public System.IO.MemoryStream DataStream
        {
            get { return mStream; }
        }
        #endregion methods and property
    }

    /// <summary>
    /// the 512 bytes tar header
    /// </summary>
    internal class TarHeader
    {
        #region data

        /// <summary>
        /// output name
        /// </summary>
        public readonly String Name;

        /// <summary>
        /// file length
        /// </summary>
        public readonly int FileLength;

        /// <summary>
        /// everything is read properly
        /// </summary>
        public readonly Boolean OK;
        #endregion data

        public TarHeader(byte[] buf)
        {
            // In tar, a block whose first byte is zero is empty, such as the end-of-archive
            // padding. Name stays null and OK is false.
            if (buf.Length < 512 || buf[0] == 0)
            {
                this.FileLength = 0;
                this.OK = false;
                return;
            }

            String a = AsciiEncoderUtil.GetStringNoNullChar(buf, 0, 100);
            // The prefix field at offset 345 comes before the name field, and backslashes become
            // slashes, which every platform's Path methods split on.
            String b = AsciiEncoderUtil.GetStringNoNullChar(buf, 345, 155);

            // The 155-byte prefix and the 100-byte name are joined with a slash only when the
            // prefix is non-empty.
            this.Name = b.Length > 0 ? b + "/" + a : a;
            this.Name = Name.Replace('\\', '/');

            int len = 0;
            int se = 135;
            // Trailing NUL and space bytes in the 12-byte size field (offsets 124 to 135) are
            // skipped from the end.
            for (; se >= 124; se--)
            {
                if (buf[se] != 0 && buf[se] != 32) break;
            }

            for (int i = 124; i <= se; i++)
            {
                int j = buf[i];
                if (j == 0) break;
                // The low three bits of an ASCII octal digit give its value ('0' is 48, which
                // gives 0). Example: "1750" gives 1, then 15, then 125, then 1000. Leading spaces
                // also give 0, so they add nothing.
                j &= 7;
                len *= 8;
                len += j;
            }

            this.FileLength = len;

            // In the type flag, NUL, '0' and '7' mark regular files. Any other type, such as a
            // directory or a link, gives OK false.
            switch (buf[156])
            {
                case 0:
                case 48:
                case 55:
                    this.OK = true;
                    break;
                default:
                    this.OK = false;
                    break;
            }
        }
    }
}
