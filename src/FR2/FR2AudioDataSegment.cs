/*
 * Describes one stretch of audio inside a case's .d10 member file, stored as 4-bit OKI samples at
 * 6300 Hz, by its start and end time and its byte offset in that file. Byte counts and time spans
 * convert through 4 × 6300 = 25200 bits per second, so 1000 ms is 3150 bytes.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
    class FR2AudioDataSegment : AudioDataSegment
    {
        public const String AudioFilenameExtension = ".d10";

        String mFilename;
        int mFileOffset;

        public FR2AudioDataSegment(FR2IncidentCase incident_case, int id,
            int start_msec, int end_msec, int file_offset)
            : base(incident_case)
        {
            mStartTime = start_msec;
            mEndTime = end_msec;
            mFileOffset = file_offset;
            mFormat = AudioFormat.oki;
            mSampleRate = 6300;
            mBitsPerSample = 4;
            mSegmentID = id;

            // The first member with the extension is used; a case without one cannot yield an
            // audio segment, and the constructor throws.
            String[] filenames = incident_case.GetMembersOfExtension(AudioFilenameExtension);
            if (filenames != null && filenames.Length > 0)
            {
                mFilename = filenames[0];
            }
            else
            {
                throw new FileNotFoundException(
                    String.Format(
                    "FR2 audio file {0} not found in case {1}", FR2AudioDataSegment.AudioFilenameExtension, incident_case.IncidentCaseId));
            }
        }

        protected FR2AudioDataSegment(FR2AudioDataSegment another)
            : base(another)
        {
            this.mFilename = another.mFilename;
            this.mFileOffset = another.mFileOffset;
        }

        public int DataLength
        {
            get
            {
                Int64 data_msec = mEndTime - mStartTime;
                // The product is computed in 64 bits because data_msec is Int64. For example, 1000
                // ms gives 4 × 1000 × 6300 / 8000 = 3150 bytes.
                Int32 data_byte_len = (Int32)((mBitsPerSample * data_msec * mSampleRate) / 8000);
                return data_byte_len;
            }
        }

        public bool TrimOverlap(FR2AudioDataSegment next_seg)
        {
            Int32 bytes_diff = next_seg.mFileOffset - mFileOffset;
            // This is the inverse of DataLength: a 3150-byte gap to the next segment becomes 1000
            // ms. The end only moves earlier, and never below zero.
            Int32 msecs_diff = (Int32)((8000L * bytes_diff) / (mBitsPerSample * mSampleRate));
            int new_end_msec = mStartTime + msecs_diff;
            if (new_end_msec < mEndTime && new_end_msec >= 0)
            {
                mEndTime = new_end_msec;
                return true;
            }
            return false;
        }

        public override System.IO.Stream DataStream
        {
            get
            {
                Stream s = mCase.SubDataStream(mFilename);
                // Offset 0 needs no seek, so the stream is returned as opened.
                if (s != null && mFileOffset != 0)
                {
                    IoUtil.Seek(s, mFileOffset);
                }
                return s;
            }
        }

        public override AudioDataSegment IntelligentClone()
        {
            return new FR2AudioDataSegment(this);
        }
    }
}
