/*
 * Base for IrDA IAS attribute queries laid out as a 4-byte device ID, two 61-byte NUL-padded ASCII
 * name fields, and then a type-tagged value handled by subclasses; Deserialize peeks at the tag to
 * pick the subclass.
 */
using System;
using System.IO;
using System.Text;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.IrDA
{
	internal abstract class IASQuery
	{
		private IrDADeviceID mDeviceID;
		private string mIrDAClassName;
		private string mIrDAAttributeName;

		public IASQuery(IrDADeviceID device_id, string irda_class_name, string irda_attribute_name)
		{
			if (device_id == null)
				throw new ArgumentNullException("device_id");
			if (irda_class_name == null)
				throw new ArgumentNullException("irda_class_name");
			if (irda_attribute_name == null)
				throw new ArgumentNullException("irda_attribute_name");
				
			mDeviceID = device_id;
			mIrDAClassName = irda_class_name;
			mIrDAAttributeName = irda_attribute_name;
		}

		/// <summary>
		/// Reads from offset and advances it by 126 bytes; each name field is cut at its first NUL,
		/// or kept at all 61 characters if none is found.
		/// </summary>
		protected IASQuery(byte[] buf, ref int offset)
		{
			byte[] id = new byte[4];
			Array.Copy(buf, offset, id, 0, 4);
			offset += 4;
			mDeviceID = new IrDADeviceID(id);

			mIrDAClassName = System.Text.Encoding.ASCII.GetString (buf, offset, 61);
			offset += 61;
			int for_term = mIrDAClassName.IndexOf('\0');
			if (for_term != -1)
				mIrDAClassName = mIrDAClassName.Substring(0, for_term);

			mIrDAAttributeName = System.Text.Encoding.ASCII.GetString (buf, offset, 61);
			offset += 61;
			for_term = mIrDAAttributeName.IndexOf('\0');
			if (for_term != -1)
				mIrDAAttributeName = mIrDAAttributeName.Substring(0, for_term);
		}
		
		/// <summary>
		/// Writes at most 60 name bytes and pads with zeros to 61, so each field ends in NUL; a
		/// 10-byte name, for example, gets 51 zeros.
		/// </summary>
		public virtual void Serialize(Stream s)
		{
			s.Write(mDeviceID.ID, 0, 4);

			byte[] buf = System.Text.Encoding.ASCII.GetBytes(mIrDAClassName);
			int i = Math.Min(buf.Length, 60);
			s.Write(buf, 0, i);
			while (i++ < 61)
				s.WriteByte(0);

			buf = System.Text.Encoding.ASCII.GetBytes(mIrDAAttributeName);
			i = Math.Min(buf.Length, 60);
			s.Write(buf, 0, i);
			while (i++ < 61)
				s.WriteByte(0);
		}
		
		public static IASQuery Deserialize(byte[] buf, ref int offset)
		{
			// 4 bytes irda device id
			// 61 bytes irda "class" info
			// 61 bytes irda attribute
			// 2 bytes attribute value type
			// n bytes attribute value, depends on type

			// IASQuery represents the first 126 bytes,
			// the value type follows them:
			
			const int ValueTypeOffset = 4 + 61 + 61;
			
			// Reads the 2-byte tag at offset+126 without moving offset, so the subclass
			// constructor parses from the start; only tag 1 is supported and any other tag throws.
			ushort w = BitConverter.ToUInt16(buf, offset + ValueTypeOffset);
			switch (w)
			{
				case IASQueryInt.IAS_ATTRIB_INT:	return new IASQueryInt(buf, ref offset);
				default:							throw new DeserializationException("Unsupported attribute value type", buf, offset + ValueTypeOffset);
			}
		}

	}
}
