/*
 * Stream helpers. Copy first skips forward in the source through Seek, then moves data in
 * 4096-byte chunks until the byte limit or the end of the source is reached. Read loops until a
 * buffer range is filled, and a further helper swaps a path's extension.
 */
using System;
using System.IO;

namespace Zentevik.LanmeBex.DataSDK.Common
{
	internal static class IoUtil
	{
		private const int N_BYTES_PER_BUF = 4096;

		public static long Copy(Stream src, Stream dst)
		{
			// Using long.MaxValue as the limit means the copy runs until the source reports no
			// more data.
			return Copy(src, 0, dst, long.MaxValue);
		}

		public static long Copy(Stream src, long src_offset, Stream dst)
		{
			return Copy(src, src_offset, dst, long.MaxValue);
		}

		public static long Copy(Stream src, Stream dst, long bytes_to_copy)
		{
			return Copy(src, 0, dst, bytes_to_copy);
		}

		public static long Copy(Stream src, long src_offset, Stream dst, long bytes_to_copy)
		{
			Seek(src, src_offset);

			byte[] buf = new byte[N_BYTES_PER_BUF];
			long total = 0;

			while (bytes_to_copy > 0)
			{
				// Math.Min caps the chunk at buf.Length, so the cast to int cannot overflow.
				int toRead = (int) Math.Min(bytes_to_copy, buf.Length);
				int i = src.Read(buf, 0, toRead);
				if (i <= 0)
					break;

				dst.Write(buf, 0, i);
				total += i;
				bytes_to_copy -= i;
			}

			return total;
		}

		public static void Seek(Stream s, long offset)
		{
			if (offset == 0 || s == null)
				return;

			if (s.CanSeek)
			{
				// The offset is relative to the current position, not the start of the stream.
				s.Seek(offset, SeekOrigin.Current);
			}
			else
			{
				if (offset > 0)
				{
					// Non-seekable streams are advanced by reading and discarding data; if the
					// stream ends first, the method returns without error.
					byte[] buf = new byte[N_BYTES_PER_BUF];
					long total = 0;

					while (offset > 0)
					{
						int toRead = (int) Math.Min(offset, buf.Length);
						int i = s.Read(buf, 0, toRead);
						if (i <= 0)
							return;

						total += i;
						offset -= i;
					}
				}
				else
					throw new InvalidOperationException("Stream does not support seeking backward");
			}
		}

		public static int Read(Stream s, byte[] buf)
		{
			if (buf != null)
				return Read(s, buf, 0, buf.Length);
			else
				throw new ArgumentNullException("buf");
		}

		public static int Read(Stream s, byte[] buf, int offset, int count)
		{
			if (buf == null)
				throw new ArgumentNullException("buf");

			if (offset < 0)
				throw new ArgumentNullException("offset");

			if (count < 0)
				throw new ArgumentNullException("count");

			if (count == 0)
				return 0;

			if (offset + count > buf.Length)
				throw new ArgumentNullException("offset+count");

			if (s == null)
				throw new ArgumentNullException("stream");

			int total = 0;

			try 
			{
				// Stream.Read may return fewer bytes than asked, so the loop continues until count
				// is filled or Read returns zero.
				while (count > 0)
				{
					int i = s.Read(buf, offset, count);
					if (i <= 0)
						break;

					count -= i;
					offset += i;
					total += i;
				}
			}
			catch(Exception ex)
			{
				// An exception ends the loop; it is logged and the bytes read so far are still
				// returned.
				TraceLog.LogError("Exception reading on stream: {0}", ex);
			}

			return total;
		}

		public static string ReplaceFileExtension(string file, string new_extension)
		{
			if (file != null)
			{
				// new_extension must include its own dot, so "dir/a.txt" with ".log" gives
				// "dir/a.log".
				string newfile = Path.GetDirectoryName(file);
				return Path.Combine(newfile, Path.GetFileNameWithoutExtension(file) + new_extension);
			}

			return null;
		}
	}
}
