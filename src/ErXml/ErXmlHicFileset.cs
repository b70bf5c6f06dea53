/*
 * Exposes an IHicWriter as a set of named output files: CreateFile asks the writer for a new
 * stream under a name and records it, and CreateXmlFile wraps such a stream in an XmlWriter and
 * records that as well. Disposing the set closes every recorded writer and stream, then disposes
 * the IHicWriter and drops it. After that, both create methods throw ObjectDisposedException and
 * FilesetName returns an empty string. ErXmlFileSystemFileSet is the same set built on a
 * DfHicWriter, with a helper that joins the set name and the index file name into one path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Hic;
using Zentevik.LanmeBex.DataSDK.Hic.DfHic;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    class ErXmlHicFileset : Disposable, IErXmlFileSet
    {
        IHicWriter mHicWriter = null;
        private string mIndexFilename = null;
        private List<Stream> mOpenStreams = new List<Stream>();
        private List<XmlWriter> mOpenXmlWriters = new List<XmlWriter>();

        public ErXmlHicFileset(String name)
        {
            mHicWriter = HicUtility.GetWriter(name);
        }

        internal ErXmlHicFileset(IHicWriter hic_writer)
        {
            mHicWriter = hic_writer;
        }

        public virtual XmlWriter CreateXmlFile(String name)
        {
            if (mHicWriter == null)
            {
                throw new ObjectDisposedException("ErXmlHicFileset", "No HicWriter");
            }

            Stream s = CreateFile(name);
            if (s != null)
            {
                // The XmlWriter and its stream are both tracked, so disposing the set flushes and
                // closes them even if the caller never disposes the writer.
                XmlWriter w = XmlWriter.Create(s);
                this.mOpenXmlWriters.Add(w);
                return w;
            }
            // A null stream from the writer is passed on as a null XmlWriter, and nothing is
            // recorded.
            return null;
        }

        public virtual Stream CreateFile(String name)
        {
            if (mHicWriter == null)
            {
                throw new ObjectDisposedException("ErXmlHicFileset", "No HicWriter");
            }

            Stream s = mHicWriter.Add(name);
            // Only non-null streams are recorded, so a failed Add leaves nothing for Dispose to
            // close.
            if (s != null)
            {
                this.mOpenStreams.Add(s);
            }
            return s;
        }

        public virtual string IndexFilename
        {
            get { return mIndexFilename; }
            set { mIndexFilename = value; }
        }

        public virtual String FilesetName
        {
            get
            {
                if (mHicWriter != null)
                {
                    return mHicWriter.Name;
                }
                return "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Writers are closed before their streams so any XML they still buffer is flushed
                // into a stream that is still open. Close errors are swallowed so that one failure
                // does not stop the rest from closing.
                foreach (XmlWriter w in this.mOpenXmlWriters)
                {
                    try
                    {
                        w.Close();
                    }
                    catch (Exception)
                    {

                    }
                }
                this.mOpenXmlWriters.Clear();
                foreach (Stream s in this.mOpenStreams)
                {
                    try
                    {
                        s.Close();
                    }
                    catch (Exception)
                    {

                    }
                }
                this.mOpenStreams.Clear();
                if (mHicWriter != null)
                {
                    mHicWriter.Dispose();
                }
            }
            // Cleared on both the disposing and the finalizer path, which is what makes later
            // create calls throw.
            mHicWriter = null;
        }
    }

    class ErXmlFileSystemFileSet : ErXmlHicFileset
    {
        public ErXmlFileSystemFileSet(String name)
            : base(new DfHicWriter(name))
        {
        }

        public string IndexFilePathname
        {
            // Path.Combine throws while IndexFilename is still null; after disposal FilesetName is
            // empty, so only the index file name remains.
            get { return Path.Combine(this.FilesetName, this.IndexFilename); }
        }
    }
}
