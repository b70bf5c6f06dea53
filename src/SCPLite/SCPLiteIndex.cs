/*
 * Reads and writes the SCPLite index section, which lists the member file name for each section
 * id. Decoding reads a section header, then pairs of a 16-bit little-endian section id and an
 * ASCII null-terminated name until the stream ends. Known ids fill named properties, and every
 * name, known or not, goes into SectionFilenames. A second class decodes big-endian
 * tag-length-value files by dispatching each tag to a registered delegate.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Collections.Specialized;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
   /// <summary>
   /// The typed properties and SectionFilenames are kept in step by the private SetFilename helper.
   /// </summary>
   internal class SCPLiteIndex
   {
      public const string FileExtension = ".s00";

      /// <summary>
      /// Section ids as stored in the index entries.
      /// </summary>
      public const UInt16 SECTION_ID_Index = 0;
      public const UInt16 SECTION_ID_IncidentInformation = 1;
      public const UInt16 SECTION_ID_ECGRhythmData = 806;
      public const UInt16 SECTION_ID_ImpedanceData = 807;
      public const UInt16 SECTION_ID_AudioData = 810;
      public const UInt16 SECTION_ID_ProprietaryData = 819;
      public const UInt16 SECTION_ID_SelfTestData = 820;
      public const UInt16 SECTION_ID_IncidentSummary = 823;  // v 1.0.0

      private string mFn_IncidentInformation;
      private string mFn_ECGRhythmData;
      private string mFn_ImpedanceData;
      private string mFn_AudioData;
      private string mFn_ProprietaryData;
      private string mFn_SelfTestData;
      private string mFn_IncidentSummary;
      /// <summary>
      /// Every name currently assigned, in insertion order; names of unknown ids are only added,
      /// never removed.
      /// </summary>
      private StringCollection mFilenames = new StringCollection();

      public SCPLiteIndex(string file_name)
      {
         using ( FileStream fs = File.OpenRead(file_name) )
            Decode(fs);
      }

      public SCPLiteIndex(Stream s)
      {
         Decode(s);
      }

      public SCPLiteIndex()
      {
      }

      private void Decode(Stream s)
      {
         // Disposing the reader also closes the stream passed in.
         using (BinaryReader r = new BinaryReader(s))
         {
            // The header is read from the stream first, so the entry loop starts at the first id.
            SCPLiteSectionHeader header = new SCPLiteSectionHeader(s);

            try
            {
               // The loop ends only through an exception; end of stream, even in the middle of an
               // entry, counts as normal completion.
               while (true)
               {
                  // read the first string
                  UInt16 sectionID = r.ReadUInt16();

                  string fn = ReadString(r);
                  TraceLog.LogVerbose("Got {0} for section {1}", fn, sectionID);

                  SetFilename(sectionID, fn);
               }
            }
            catch (EndOfStreamException)
            {
               // do nothing, end of index file
            }
            catch (Exception e)
            {
               // Any other error is logged and rethrown to the constructor's caller.
               TraceLog.LogVerbose("Unexpected error reading SCPLite index file {0}", e);
               throw;
            }
         }
      }

      /// <summary>
      /// Reads bytes up to a 0 byte; running out of data first throws EndOfStreamException.
      /// </summary>
      private static string ReadString(BinaryReader r)
      {
         StringBuilder sb = new StringBuilder();
         Encoding cAscii = Encoding.ASCII;
         byte[] c = new byte[1];

         while ((c[0] = r.ReadByte()) != 0)
            sb.Append(cAscii.GetChars(c));

         return sb.ToString();
      }

      /// <summary>
      /// Writes the header and then only the non-null named sections, in a fixed order. Names
      /// stored under unknown ids are not written back.
      /// </summary>
      public void Serialize(Stream s)
      {
         SCPLiteSectionHeader header = new SCPLiteSectionHeader(SECTION_ID_Index);
         header.Serialize(s);

         Serialize(s, SECTION_ID_IncidentInformation, IncidentInformationFilename);
         Serialize(s, SECTION_ID_ECGRhythmData, ECGRhythmDataFilename);
         Serialize(s, SECTION_ID_ImpedanceData, ImpedanceDataFilename);
         Serialize(s, SECTION_ID_AudioData, AudioDataFilename);
         Serialize(s, SECTION_ID_ProprietaryData, ProprietaryDataFilename);
         Serialize(s, SECTION_ID_SelfTestData, SelfTestDataFilename);
         Serialize(s, SECTION_ID_IncidentSummary, IncidentSummaryFilename);
      }

      private void Serialize(Stream s, UInt16 section_id, string section_filename)
      {
         if (section_filename != null)
         {
            // BitConverter uses the machine's byte order; Decode reads little-endian.
            byte[] data = BitConverter.GetBytes(section_id);
            s.Write(data, 0, data.Length);
            data = AsciiEncoderUtil.GetCString(section_filename);
            s.Write(data, 0, data.Length);
         }
      }

      public StringCollection SectionFilenames
      {
         get { return mFilenames; }
      }

      public string IncidentInformationFilename
      {
         get { return mFn_IncidentInformation; }
         set { SetFilename(value, ref mFn_IncidentInformation); }
      }

      public string ECGRhythmDataFilename
      {
         get { return mFn_ECGRhythmData; }
         set { SetFilename(value, ref mFn_ECGRhythmData); }
      }

      public string ImpedanceDataFilename
      {
         get { return mFn_ImpedanceData; }
         set { SetFilename(value, ref mFn_ImpedanceData); }
      }

      public string AudioDataFilename
      {
         get { return mFn_AudioData; }
         set { SetFilename(value, ref mFn_AudioData); }
      }

      public string ProprietaryDataFilename
      {
         get { return mFn_ProprietaryData; }
         set { SetFilename(value, ref mFn_ProprietaryData); }
      }

      public string SelfTestDataFilename
      {
         get { return mFn_SelfTestData; }
         set { SetFilename(value, ref mFn_SelfTestData); }
      }

      public string IncidentSummaryFilename
      {
         get { return mFn_IncidentSummary; }
         set { SetFilename(value, ref mFn_IncidentSummary); }
      }

      /// <summary>
      /// Id 0 (the index itself) and any unlisted id fall to the default, which only records the
      /// name.
      /// </summary>
      public void SetFilename(UInt16 section_id, string fn)
      {
         switch (section_id)
         {
            case SECTION_ID_IncidentInformation: IncidentInformationFilename = fn; break;
            case SECTION_ID_ECGRhythmData:       ECGRhythmDataFilename = fn;       break;
            case SECTION_ID_ImpedanceData:       ImpedanceDataFilename = fn;       break;
            case SECTION_ID_AudioData:           AudioDataFilename = fn;           break;
            case SECTION_ID_ProprietaryData:     ProprietaryDataFilename = fn;     break;
            case SECTION_ID_SelfTestData:        SelfTestDataFilename = fn;        break;
            case SECTION_ID_IncidentSummary:     IncidentSummaryFilename = fn;     break;
            default:                             mFilenames.Add(fn);               break;
         }
      }

      /// <summary>
      /// Replacing a name removes the old one first. For example, setting "a" then "b" leaves only
      /// "b". A null value clears the name.
      /// </summary>
      private void SetFilename(string name, ref string mem)
      {
         if (mem != null)
            mFilenames.Remove(mem);
         mem = name;
         if (name != null)
            mFilenames.Add(name);
      }
   }

   /// <summary>
   /// Tag-length-value decoder; callers register delegates per tag before decoding.
   /// </summary>
   internal class SCPLiteTagFile
   {
      public delegate void FieldDecoder (byte tag, UInt16 len, Byte[] data);

      /// <summary>
      /// One slot per possible tag byte; unregistered tags are read and skipped.
      /// </summary>
      private FieldDecoder[] Decoders = new FieldDecoder[256];

      public SCPLiteTagFile (string file_name)
      {
      }

      /// <summary>
      /// A later registration for the same tag replaces the earlier one.
      /// </summary>
      public void AddDecoder(byte tag, FieldDecoder decoder)
      {
         Decoders[tag] = decoder;
      }

      private SCPLiteSectionHeader mSectionHeader;
      public SCPLiteSectionHeader SectionHeader { get { return mSectionHeader; } }

      public virtual bool Decode(string file_name)
      {
         using (FileStream fs = new FileStream(file_name, FileMode.Open, FileAccess.Read))
            return Decode(fs);
      }

      /// <summary>
      /// Fields are big-endian here, unlike the little-endian index entries.
      /// </summary>
      public virtual bool Decode(Stream s)
      {
         BinaryReader r = new BigEndianBinaryReader(s);

         mSectionHeader = new SCPLiteSectionHeader(s);

         return DecodeFields(r);
      }

      /// <summary>
      /// Returns true once the stream is used up. It returns false as soon as a decoder throws or
      /// reading fails for any reason other than end of stream, and fields after that point are not
      /// processed.
      /// </summary>
      protected virtual bool DecodeFields(BinaryReader r)
      {
         bool eof = false;
         while (!eof)
         {
            try
            {
               UInt16 len;
               byte[] data;
               byte tag = ReadTagField(r, out len, out data);

               if (Decoders[tag] != null)
               {
                  try
                  {
                     Decoders[tag] (tag, len, data);
                  }
                  catch (Exception e)
                  {
                     TraceLog.LogError("Decoding of field {0} encounter error: {1}", tag, e);
                     return false;
                  }
               }
            }
            catch (EndOfStreamException)
            {
               eof = true;
            }
            catch (Exception e)
            {
               TraceLog.LogError("Unexpected error reading/decoding tag file {0}",  e);
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Reads one field as a 1-byte tag, a 2-byte length and that many data bytes. ReadBytes
      /// returns fewer bytes at end of stream without throwing, so a truncated last field reaches
      /// its decoder short.
      /// </summary>
      protected virtual byte ReadTagField(BinaryReader r, out UInt16 len, out byte[] data)
      {
         byte tag = r.ReadByte();
         len = r.ReadUInt16();
         data = r.ReadBytes(len);

         return tag;
      }
   }
}
