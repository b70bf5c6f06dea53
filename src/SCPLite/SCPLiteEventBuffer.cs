/*
 * Reads one SCPLite event record from a stream and exposes its fields. A 4-byte little-endian
 * header holds the event id and the payload length. The payload is then read and stored together
 * with the header in one buffer, so accessors use absolute offsets. The typed GetValueAt overloads
 * add a fixed offset, letting callers address event-specific fields from 0.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
   /// <summary>
   /// Each instance consumes exactly one record (4 + length bytes), so repeated construction walks
   /// an event stream record by record.
   /// </summary>
   internal class SCPLiteEventBuffer
   {
      /// <summary>
      /// Offset added to every caller-supplied byte_number. byte_number 0 reads buffer byte 7.
      /// </summary>
      private const int BYTE_NUMBER_OFFSET = 7;
      /// <summary>
      /// Payload length from header bytes 2-3; it excludes the 4 header bytes.
      /// </summary>
      private short m_length;
      /// <summary>
      /// Header plus payload, little-endian.
      /// </summary>
      private ByteBuffer mBuf;

      /// <summary>
      /// Contructor
      /// </summary>
      public SCPLiteEventBuffer (Stream s)
      {
         byte[] data = new byte[4];
         int read_in_length = s.Read(data, 0, 4);
         // A clean end (zero bytes) throws EndOfStreamException without logging, so a reader loop
         // can stop on it quietly.
         if ( read_in_length == 0 )
            throw new EndOfStreamException("Event Stream EOF");

         // Any read of 1 to 3 bytes is treated as a truncated record and logged.
         if ( read_in_length != 4 )
         {
            Exception e = new EndOfStreamException("stream data is less then event header data");
            TraceLog.LogException(e);
            throw e;
         }

         ByteBuffer buf = new LittleEndianByteBuffer(data);
         
         buf.GetValueAt(2, out m_length);

         // A payload shorter than 4 bytes cannot hold the elapsed time read at offset 4, so it is
         // rejected.
         if (m_length < 4)     // no data for the event (opened, closed, mark events)
         {
            Exception e = new LanmeBexException("SCPLite Event: invalid length");
            TraceLog.LogException(e);
            throw e;
         }

         // Sized for header plus payload. For example, length 10 gives a 14-byte buffer, with the
         // payload placed from index 4.
         byte[] event_data = new Byte[m_length+4];

         // A short read is treated as corruption rather than retried.
         if (s.Read(event_data, 4, m_length) != m_length)
         {
            Exception e = new LanmeBexException("SCPLite Event, failed to read in event data");
            TraceLog.LogException(e);
            throw e;
         }
         

         // we are making the buffer include the header
         data.CopyTo(event_data, 0);
         mBuf = new LittleEndianByteBuffer(event_data);
      }

      #region accessor

      /// <summary>
      /// Bytes 0-1 of the header.
      /// </summary>
      public UInt16 EventId
      {
         // It is expected that value fits in an int and is not negative
         get
         {
           UInt16 d;
           return mBuf.GetValueAt(0,out d); 
         }
      }

      /// <summary>
      /// First four payload bytes (buffer bytes 4-7).
      /// </summary>
      public Int32 ElapsedTime
      {
         get         // It is expected that value fits in an int and is not negative
         {
            Int32 tm;
            return mBuf.GetValueAt(4, out tm); 
         }
      }

      public Int16 GetValueAt(int byte_number, out Int16 val) 
      { 
         return mBuf.GetValueAt(SCPLiteEventBuffer.BYTE_NUMBER_OFFSET + byte_number, out val); 
      }

      public Byte GetValueAt(int byte_number, out Byte val) 
      { 
         return mBuf.GetValueAt(SCPLiteEventBuffer.BYTE_NUMBER_OFFSET + byte_number, out val); 
      }

      public Int32 GetValueAt(int byte_number, out Int32 val) 
      { 
         return mBuf.GetValueAt(SCPLiteEventBuffer.BYTE_NUMBER_OFFSET + byte_number, out val); 
      }

      public Byte[] GetValueAt(int byte_number, Int32 len, out byte[] val)
      {
         return mBuf.GetValueAt(SCPLiteEventBuffer.BYTE_NUMBER_OFFSET + byte_number, len, out val); 
      }

      public String GetValueAt(int byte_number, out string val)
      {
         // Reads to the end of the buffer. For example, a 14-byte buffer with byte_number 2 gives
         // len 14 - 7 - 2 = 5.
         int len = mBuf.Length - BYTE_NUMBER_OFFSET - byte_number;
         return GetValueAt(byte_number, len, out val);
      }
      
      public String GetValueAt(int byte_number, Int32 len, out string val)
      {
         byte[] d;
         mBuf.GetValueAt(SCPLiteEventBuffer.BYTE_NUMBER_OFFSET + byte_number, len, out d);
         // Null characters are dropped from the decoded text.
         val = AsciiEncoderUtil.GetStringNoNullChar(d);
         return val;
      }

      public Byte[] GetData() 
      { 
         if (mBuf.IsNullBuffer)
            return null;

         Byte[] data;
         // Includes the header bytes, not just the payload.
         return mBuf.GetValueAt(0, mBuf.Length, out data);
      }

      public override String ToString()
      {
         StringBuilder o = new StringBuilder();

         // Id, payload length and elapsed time are zero-padded, followed by every buffer byte in
         // hex, header included.
         o.AppendFormat(null, "{0:d2},{1:d3},{2:d7}: ", EventId, m_length, ElapsedTime);

         byte[] data = GetData();
         foreach (byte c in data)
            o.AppendFormat(null, "{0:x2} ", c);

         return o.ToString();
      }
      #endregion
   }
}
