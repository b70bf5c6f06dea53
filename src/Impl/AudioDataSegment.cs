/*
 * Base audio segment that holds timing, rate, bit depth, format and the owning case. Subclasses
 * supply DataStream and a per-instance clone, and SerializeAudioData uses DataStream to copy the
 * segment's bytes into a named file of an ErXml file set, after any header written by
 * SerializeAudioHeader.
 */
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
  /// <summary>
  /// Base implementation of IAudioDataSegment.
  /// </summary>
  internal abstract class AudioDataSegment : IAudioDataSegment {
    protected IncidentCase mCase;
    protected int mStartTime;
    protected int mEndTime;
    protected int mSampleRate;
    protected int mBitsPerSample;
    protected AudioFormat mFormat;
    /// <summary>
    /// Stays -1 unless a subclass sets an id, and then shows up as -1 in serialized file names.
    /// </summary>
    protected int mSegmentID = -1;

    public abstract Stream DataStream { get; }

    public abstract AudioDataSegment IntelligentClone();

    protected AudioDataSegment(IncidentCase incident_case) {
      mCase = incident_case;
    }

    protected AudioDataSegment(AudioDataSegment another) {
      mCase = another.mCase;
      mStartTime = another.mStartTime;
      mEndTime = another.mEndTime;
      mSegmentID = another.mSegmentID;
      mFormat = another.mFormat;
      mSampleRate = another.mSampleRate;
      mBitsPerSample = another.mBitsPerSample;
    }

    public int StartTime {
      get { return mStartTime; }
    }

    public int EndTime {
      get { return mEndTime; }
    }

    public int SegmentID {
      get { return mSegmentID; }
    }

    public int SampleRate {
      get { return mSampleRate; }
    }

    public int BitsPerSample {
      get { return mBitsPerSample; }
    }

    public AudioFormat EncodingFormat {
      get { return mFormat; }
    }

    /// <summary>
    /// Clones every segment of the collection into a new collection.
    /// </summary>
    public static AudioDataSegmentCollection IntelligentClone(AudioDataSegmentCollection another) {
      AudioDataSegmentCollection clones = new AudioDataSegmentCollection();
      if (another != null) {
        foreach (IAudioDataSegment segment in another) {
          // The cast requires every element to derive from AudioDataSegment; a null collection
          // yields an empty result.
          IAudioDataSegment clone = ((AudioDataSegment) segment).IntelligentClone();
          clones.Add(clone);
        }
      }
      return clones;
    }

    /// <summary>
    /// Writes the audio of this segment to a new file of the file set.
    /// </summary>
    /// <param name="fileset">target file set</param>
    /// <param name="filename">name of the written file</param>
    /// <returns>number of bytes written</returns>
    public long SerializeAudioData(IErXmlFileSet fileset, out string filename) {
      long written = 0;
      string extension;

      switch (mFormat) {
        case AudioFormat.oki:
          extension = "oki";
          break;
        case AudioFormat.wav:
          extension = "wav";
          break;
        case AudioFormat.g726:
          extension = "726";
          break;
        case AudioFormat.pcm:
          // pcm shares the wav extension, and any other format, including unknown, gets aud.
          extension = "wav";
          break;
        default:
          extension = "aud";
          break;
      }

      // E.g. id 3 spanning 1000-3000 ms in wav format gives 3-1000-3000.wav.
      filename = string.Format("{0}-{1}-{2}.{3}", mSegmentID, mStartTime, mEndTime, extension);

      using (Stream output = fileset.CreateFile(filename)) {
        // Milliseconds times samples per second times bits, divided by 8 bits per byte and 1000
        // ms; e.g. 2000 ms at 8000 Hz and 16 bits gives 2000*8000*16/8000 = 32000 bytes. The long
        // cast keeps the product from overflowing before the division.
        int data_len = (int) ((long) (mEndTime - mStartTime) * mSampleRate * mBitsPerSample / 8000L);
        // The header goes out before the data, and data_len is passed by reference so an override
        // can change how many bytes are copied.
        int header_len = SerializeAudioHeader(output, ref data_len);

        using (Stream input = DataStream) {
          written = IoUtil.Copy(input, output, (long) data_len);
          // The total counts header bytes plus the amount Copy reports for the data.
          written += header_len;
        }
      }
      return written;
    }

    /// <summary>
    /// Writes a format specific header; none by default.
    /// </summary>
    protected virtual int SerializeAudioHeader(Stream s, ref int data_len) {
      return 0;
    }
  }
}
