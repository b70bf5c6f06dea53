/*
 * Wraps one ErXml audio entry as an audio data segment. The constructor copies timing, sample
 * rate, bit depth and the external file name from the entry, and DataStream later opens that file
 * through the owning case.
 */
using System;
using Zentevik.LanmeBex.DataSDK.ErXml;

using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.ErXmlDevice {
  // Exposes Zentevik.LanmeBex.DataSDK.ErXml.audioSegmentsAudio as Zentevik.LanmeBex.DataSDK.IAudioDataSegment
  internal class ErXmlDeviceAudioDataSegment : AudioDataSegment {
    private string mFilename;
    private int mFileOffset;

    public ErXmlDeviceAudioDataSegment(IncidentCase incident_case, audioSegmentsAudio erxml_audio) : base(incident_case) {
      mStartTime = (int)erxml_audio.msecs;
      // End time is start plus length in milliseconds; e.g. msecs 2000 and lengthMsecs 500 give
      // 2500.
      mEndTime = (int)(erxml_audio.msecs + erxml_audio.lengthMsecs);
      mSegmentID = erxml_audio.id;
      mSampleRate = (int) erxml_audio.sampleRate;
      mBitsPerSample = erxml_audio.bitsPerSample;
      mFilename = erxml_audio.externalFile.fileName;

      string s = erxml_audio.format;
      try {
        // Parsing ignores case, so "WAV" matches wav. A null format is logged and rethrown, while
        // an unrecognized name falls back to unknown instead of failing the load.
        mFormat = (AudioFormat) Enum.Parse(typeof(AudioFormat), s, true); // may throw ArgumentNullException
      }
      catch (ArgumentNullException) {
        TraceLog.LogError("no audio format, ill-formed erxml audio for audio file {0}", erxml_audio.externalFile);
        throw;
      }
      catch (ArgumentException) {
        TraceLog.LogWarning("Unknown audio format {0} for audio file {1}", s, erxml_audio.externalFile);
        mFormat = AudioFormat.unknown;
      }

    }

    protected ErXmlDeviceAudioDataSegment(ErXmlDeviceAudioDataSegment another) : base(another){
      mFilename = another.mFilename;
      mFileOffset = another.mFileOffset;
    }

	/// <summary>
	/// Implementation of IAudioDataSegment interface
	/// </summary>
	/// <returns></returns>
    public override Stream DataStream {
      get {
        Stream s = mCase.SubDataStream(mFilename);
        // A zero offset skips the seek, and a null stream from the case is returned as is.
        if (s != null && mFileOffset != 0) {
          IoUtil.Seek(s, mFileOffset);
        }
        return s;
      }
    }

    public override AudioDataSegment IntelligentClone() {
      return new ErXmlDeviceAudioDataSegment(this);
    }

  } // ErXmlDeviceAudioDataSegment
}
