/*
 * Reads a gzip-compressed tar archive forward only. Members are pulled out of the decompressed
 * stream as lookups need them, and each is cached in mMembers with its whole content in a
 * MemoryStream. Construction reads as far as the archive's index file and takes that file's folder
 * as the root for relative member names. GetMember and GetMemberBySimpleName check the cache first
 * and then read on; the stream is never rewound, but every member passed is cached, so later
 * lookups can still find it. TsvFile supplies a decrypted stream through the protected
 * Initialize(Stream), and disposing releases the cached members and the gzip stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.MRx
{
    internal class TgzFile : Disposable
    {
        public const string FileExtension = ".tgz";
        private const string IndexFileName = "Index.xml";
        /// <summary>
        /// Tar headers and content are laid out in 512-byte blocks.
        /// </summary>
        private const int BlockSize = 512;

        protected string mFilename;
        private GZipStream mGzipStream;
        private string mFolderPath;
        private List<TarMember> mMembers = new List<TarMember>();

        public TgzFile(string file_name)
        {
            if (file_name == null)
                throw new ArgumentNullException("file_name");
            mFilename = file_name;
            // Disposing the gzip stream also closes this file stream.
            mGzipStream = new GZipStream(new FileStream(file_name, FileMode.Open, FileAccess.Read), CompressionMode.Decompress);
            Initialize();
        }
        /// <summary>
        /// Used by TsvFile, which must then call Initialize(Stream) itself.
        /// </summary>
        protected TgzFile()
        {
        }
        protected void Initialize(Stream stream)
        {
            mGzipStream = new GZipStream(stream, CompressionMode.Decompress);
            Initialize();
        }
        protected void Initialize()
        {
            // the folder of the index file is the root of all members
            GetIndexFileStream();
            // Reading up to the index file caches every member before it, so this loop finds it in
            // mMembers. Example: "case1/Index.xml" gives a root of "case1". With no index file,
            // the whole archive has been read into memory and the root stays empty.
            foreach (TarMember member in mMembers)
            {
                string simple_name = Path.GetFileName(member.Name);
                if (string.Compare(simple_name, IndexFileName, true) == 0)
                {
                    mFolderPath = Path.GetDirectoryName(member.Name);
                    break;
                }
            }
            if (mFolderPath == null)
                mFolderPath = string.Empty;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposable.Dispose(mMembers);
                if (mGzipStream != null)
                    mGzipStream.Dispose();
            }
            mGzipStream = null;
        }
        public string Filename
        {
            get { return mFilename; }
        }
        /// <summary>
        /// Names are matched case-insensitively with slash separators, after dropping "./" and
        /// adding the index folder, e.g. "./a/b.xml" under root "r" becomes "r/a/b.xml".
        /// </summary>
        public MemoryStream GetMember(string name)
        {
            if (name.StartsWith("./") || name.StartsWith(".\\"))
                name = name.Substring(2);
            if (mFolderPath.Length != 0)
                name = Path.Combine(mFolderPath, name);
            // Stored names use slashes (TarHeader), so the name is brought to that form.
            name = name.Replace('\\', '/');

            foreach (TarMember member in mMembers)
            {
                if (string.Compare(member.Name, name, true) == 0)
                {
                    // Every lookup returns the same cached stream rewound to 0, so a stream from
                    // an earlier call shares its position with later ones.
                    MemoryStream stream = member.DataStream;
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
            }
            // The member is not cached yet, so the archive is read further; a name that is absent
            // reads it to the end.
            return Search(name);
        }
        /// <summary>
        /// Matches only the file-name part, so the first member in archive order with that name
        /// wins, whatever its folder.
        /// </summary>
        public MemoryStream GetMemberBySimpleName(string name)
        {
            foreach (TarMember member in mMembers)
            {
                if (string.Compare(Path.GetFileName(member.Name), name, true) == 0)
                {
                    MemoryStream stream = member.DataStream;
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
            }

            TarMember next;
            while ((next = GetNextFileMember()) != null)
            {
                mMembers.Add(next);
                if (string.Compare(Path.GetFileName(next.Name), name, true) == 0)
                {
                    MemoryStream stream = next.DataStream;
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
            }
            return null;
        }
        public MemoryStream GetIndexFileStream()
        {
            return GetMemberBySimpleName(IndexFileName);
        }
        private MemoryStream Search(string name)
        {
            TarMember next;
            while ((next = GetNextFileMember()) != null)
            {
                mMembers.Add(next);
                if (string.Compare(next.Name, name, true) == 0)
                {
                    MemoryStream stream = next.DataStream;
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
            }
            return null;
        }
        private TarMember GetNextFileMember()
        {
            return GetNextFileMember(mGzipStream);
        }
        public static TarMember GetNextFileMember(Stream tgz_stream)
        {
            byte[] header_buf = new byte[BlockSize];
            // A short read, including end of stream, ends the walk with null.
            while (IoUtil.Read(tgz_stream, header_buf) == BlockSize)
            {
                TarHeader header = new TarHeader(header_buf);
                if (header.OK)
                {
                    int file_length = header.FileLength;
                    // Content is padded to whole blocks. For example, 1000 bytes fill two blocks
                    // (1024), so 24 bytes are skipped to reach the next header.
                    int padding = BlockSize * ((file_length + BlockSize - 1) / BlockSize) - file_length;
                    MemoryStream data = new MemoryStream();
                    IoUtil.Copy(tgz_stream, data, file_length);
                    data.Capacity = (int)data.Length;
                    if (padding != 0)
                        IoUtil.Seek(tgz_stream, padding);
                    return new TarMember(header.Name, data);
                }

                // skip the content of entries that are not files
                int skip = BlockSize * ((header.FileLength + BlockSize - 1) / BlockSize);
                // The skip is rounded up to whole blocks like file content; a length of 0 skips
                // nothing.
                if (skip != 0)
                    IoUtil.Seek(tgz_stream, skip);
            }
            return null;
        }
    }

    internal class TsvFile : TgzFile
    {
        public new const string FileExtension = ".tsv";

        private byte[] mRoutingHeader;

        /// <summary>
        /// Uses the parameterless base constructor because the archive is read from the decrypted
        /// payload, not directly from the file.
        /// </summary>
        public TsvFile(string filename)
        {
            if (filename == null)
                throw new ArgumentNullException("file_name");
            mFilename = filename;

            Stream payload_data = null;
            Stream routing_data = null;
            // A file without the delimiter is rejected with InvalidDataException.
            if (MRxBlueToothXfer12.SplitFile(filename, out routing_data, out payload_data))
            {
                // The routing header is kept as bytes so MRxTsvEnabler can add it to the case.
                int routing_length = (int)routing_data.Length;
                mRoutingHeader = new byte[routing_length];
                routing_data.Read(mRoutingHeader, 0, routing_length);
                routing_data.Dispose();
                routing_data = null;
                try
                {
                    BlowfishDecryptionReader reader = new MRxBlowfishDecryptionReader(payload_data);
                    Initialize(reader);
                }
                catch (Exception)
                {
                    // If decryption or reading the archive fails, the payload file is closed
                    // before the exception is rethrown.
                    payload_data.Dispose();
                    payload_data = null;
                    throw;
                }
            }
            else
                throw new InvalidDataException(".tsv file content error");
        }
        public byte[] RoutingHeaderData
        {
            get { return mRoutingHeader; }
        }
    }
}
