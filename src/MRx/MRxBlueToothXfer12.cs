/*
 * Reads a transferred 12-lead file laid out as a routing header, a fixed delimiter byte sequence
 * and an encrypted payload. SplitFile scans the file for the delimiter, copies the header into
 * memory and returns the open file stream positioned at the payload. OpenToDataFile drops the
 * header, and DataStream wraps the payload in a Blowfish decryption reader. TsrFile12 goes one
 * step further: it unzips the decrypted stream and returns the data of its first tar file member.
 * Each DataStream access opens the file again, and the caller owns the stream it gets back.
 */
using System;
using System.IO;
using System.IO.Compression;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    internal class MRxBlueToothXfer12 : ITwelveLeadXfer, ITwelveLeadData
    {
        public const string RoutingFilename = "RoutingHeader.xml";
        public const string FileExtension = ".tsx";

        private DateTime mXferTime;
        private string mXferFile;

        public MRxBlueToothXfer12(DateTime xfer_time, string file)
        {
            mXferTime = xfer_time;
            mXferFile = file;
        }
        public virtual Stream DataStream
        {
            get
            {
                // If any step throws, the partly opened file stream is closed and null is returned
                // instead of an exception.
                Stream xfer_stream = null;
                try
                {
                    xfer_stream = OpenToDataFile();
                    if (xfer_stream != null)
                        return new MRxBlowfishDecryptionReader(xfer_stream);
                }
                catch (Exception e)
                {
                    TraceLog.LogError("Exception opening and reading 12 lead xfer file '{0}': {1}", mXferFile, e);
                    if (xfer_stream != null)
                    {
                        xfer_stream.Close();
                        xfer_stream = null;
                    }
                }
                return null;
            }
        }
        public string DataName
        {
            get { return mXferFile; }
        }
        public DateTime XferTime
        {
            get { return mXferTime; }
        }
        protected Stream OpenToDataFile()
        {
            return OpenToDataFile(mXferFile);
        }
        // splits the file into the routing header in front of the delimiter and the payload after it
        public static bool SplitFile(string file_path_name, out Stream routing_data, out Stream payload_data)
        {
            FileStream file_stream = null;
            routing_data = null;
            payload_data = null;
            try
            {
                file_stream = new FileStream(file_path_name, FileMode.Open, FileAccess.Read);
                int payload_start = FindDelimiter(file_stream);
                if (payload_start != -1)
                {
                    // FindDelimiter has read past the header, so the stream is rewound, or
                    // reopened when it cannot seek, before the header is copied.
                    if (file_stream.CanSeek)
                    {
                        file_stream.Seek(0, SeekOrigin.Begin);
                    }
                    else
                    {
                        file_stream.Close();
                        file_stream = new FileStream(file_path_name, FileMode.Open, FileAccess.Read);
                    }
                    // payload_start is the offset just past the delimiter, so subtracting its
                    // length gives the offset where the delimiter starts, which equals the header
                    // length.
                    int routing_length = payload_start - FileDelimiter.Length;
                    MemoryStream routing_stream = new MemoryStream();
                    IoUtil.Copy(file_stream, 0, routing_stream, routing_length);
                    // Trims the buffer to the header size and rewinds it so the caller reads the
                    // header from the start.
                    routing_stream.Capacity = (int)routing_stream.Length;
                    routing_stream.Seek(0, SeekOrigin.Begin);
                    routing_data = routing_stream;

                    // After the header copy the stream sits at the start of the delimiter;
                    // skipping its length leaves it at payload_start.
                    IoUtil.Seek(file_stream, FileDelimiter.Length);
                    payload_data = file_stream;
                    // Clearing the local hands ownership of the open file to the caller, so the
                    // finally block does not close it.
                    file_stream = null;
                    return true;
                }
            }
            catch (Exception e)
            {
                TraceLog.LogError("Exception during attempt to find and position after delimitor: {0}", e);
                if (routing_data != null)
                {
                    routing_data.Close();
                    routing_data = null;
                }
            }
            finally
            {
                if (file_stream != null)
                {
                    file_stream.Close();
                    file_stream = null;
                }
            }
            // Reached when the delimiter is missing or an exception occurs. Both outputs are null,
            // so the caller owns nothing.
            routing_data = null;
            payload_data = null;
            return false;
        }
        /// <summary>
        /// Returns the payload stream, which the caller must dispose, or null when the file cannot
        /// be split. The routing header is discarded.
        /// </summary>
        public static Stream OpenToDataFile(string file_path_name)
        {
            Stream routing_data = null;
            Stream payload_data = null;
            if (SplitFile(file_path_name, out routing_data, out payload_data))
            {
                routing_data.Dispose();
                routing_data = null;
                return payload_data;
            }
            return null;
        }
        // returns the stream position just after the delimiter, -1 if not found
        private static int FindDelimiter(Stream fs)
        {
            try
            {
                byte[] buf = new byte[4096];
                int buf_position = 0;   // stream position of buf[0]
                int carry = 0;          // bytes kept from the previous read
                // Each pass searches the carried bytes plus the new read as one window. Example
                // with delimiter length L: a first read of 4096 bytes with no match copies its
                // last L bytes to the front, sets buf_position to 4096 - L and reads the next 4096
                // - L bytes after them, so a delimiter split across two reads is still seen whole.
                for (;;)
                {
                    int n = IoUtil.Read(fs, buf, carry, buf.Length - carry);
                    // A read of zero bytes means end of stream; the carried bytes were already
                    // searched in the previous pass.
                    if (n == 0)
                        return -1;
                    n += carry;
                    int found = FindDelimiter(buf, 0, n);
                    // found is an index into buf just past the delimiter, so adding buf_position
                    // turns it into a stream position.
                    if (found != -1)
                        return buf_position + found;
                    // This can only happen on the first pass, for a stream shorter than the
                    // delimiter, because later passes always carry L bytes.
                    if (n < FileDelimiter.Length)
                        return -1;
                    // keep the tail in case the delimiter spans two reads
                    Array.Copy(buf, n - FileDelimiter.Length, buf, 0, FileDelimiter.Length);
                    buf_position += n - FileDelimiter.Length;
                    carry = FileDelimiter.Length;
                }
            }
            catch (Exception e)
            {
                TraceLog.LogError("Exception during attempt to find and position after delimitor: {0}", e);
            }
            return -1;
        }
        /// <summary>
        /// Scans buf[p] to buf[p + n - 1] and returns the index just past the first full match; for
        /// example, a match starting at buf[p + 10] returns p + 10 + L. Returns -1 when n is
        /// shorter than the delimiter or nothing matches.
        /// </summary>
        private static int FindDelimiter(byte[] buf, int p, int n)
        {
            if (n >= FileDelimiter.Length)
            {
                // The last start index checked is n - L, so a comparison never reads beyond buf[p
                // + n - 1].
                for (int i = 0; i < n - FileDelimiter.Length + 1; ++i)
                {
                    if (buf[p + i] == FileDelimiter[0])
                    {
                        bool match = true;
                        for (int j = 1; j < FileDelimiter.Length; ++j)
                        {
                            if (buf[p + i + j] != FileDelimiter[j])
                            {
                                match = false;
                                break;
                            }
                        }
                        if (match)
                            return p + i + FileDelimiter.Length;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Separates the routing header from the payload. Its length sets the carry in
        /// FindDelimiter and the header length in SplitFile.
        /// </summary>
        private static readonly byte[] FileDelimiter = new byte[] { 13, 10, 45, 45, 32, 70, 105, 108, 101, 32, 68, 101, 108, 105, 109, 105, 116, 101, 114, 32, 45, 45, 13, 10 };
    }

    internal class TsrFile12 : MRxBlueToothXfer12
    {
        /// <summary>
        /// Hides the base ".tsx" constant; code reaching FileExtension through the
        /// MRxBlueToothXfer12 type still sees ".tsx".
        /// </summary>
        public new const string FileExtension = ".tsr";

        public TsrFile12(DateTime xfer_time, string file)
            : base(xfer_time, file)
        {
        }
        public override Stream DataStream
        {
            get
            {
                try
                {
                    Stream decrypted = base.DataStream;
                    if (decrypted != null)
                    {
                        // The decrypted stream is read as gzip-compressed tar data, and only the
                        // first file member is returned.
                        using (GZipStream gzip_stream = new GZipStream(decrypted, CompressionMode.Decompress))
                        {
                            // Leaving these using blocks disposes the gzip stream, which also
                            // closes the decrypted stream beneath it, and disposes the member. The
                            // stream taken with DetachDataStream is rewound and returned.
                            using (TarMember member = TgzFile.GetNextFileMember(gzip_stream))
                            {
                                if (member != null)
                                {
                                    Stream data = member.DetachDataStream();
                                    data.Seek(0, SeekOrigin.Begin);
                                    return data;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A missing member or any exception ends in null.
                    TraceLog.LogError("Exception opening and reading 12 lead xfer file '{0}': {1}", DataName, e);
                }
                return null;
            }
        }
    }
}
