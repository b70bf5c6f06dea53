/*
 * Integer-valued IAS query: after the base's 126 bytes come a 2-byte type tag equal to 1 and a
 * 4-byte int, both in BitConverter's machine byte order.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.IrDA
{
	/// <summary>
	///  Internal IrDA Attrib Query for Int type
	/// </summary>
	internal class IASQueryInt : IASQuery
	{
		public const ushort IAS_ATTRIB_INT = 1;
	
		public IASQueryInt(IrDADeviceID device_id, string irda_class_name, string irda_attribute_name)
			: base(device_id, irda_class_name, irda_attribute_name) { }

		/// <summary>
		/// Checks the tag again after the base fields and throws on a mismatch; a full read
		/// advances offset by 132 bytes in total.
		/// </summary>
		internal IASQueryInt(byte[] buf, ref int offset) : base(buf, ref offset)
		{
			ushort w = BitConverter.ToUInt16(buf, offset);
			offset += 2;
			if (w != IAS_ATTRIB_INT)
				throw new DeserializationException("IASQueryInt, it is not my type", buf, offset);
					
			mAttributeValue = BitConverter.ToInt32(buf, offset);
			offset += 4;
		}
		
		private int mAttributeValue;
		
		public int AttributeValue
		{
			get { return mAttributeValue; }
			set { mAttributeValue = value; }
		}
		/// <summary>
		/// Writes the same 132-byte layout that the reading constructor consumes.
		/// </summary>
		public override void Serialize(Stream s)
		{
			base.Serialize(s);
			s.Write(BitConverter.GetBytes(IAS_ATTRIB_INT), 0, 2);
			s.Write(BitConverter.GetBytes(mAttributeValue), 0, 4);
		}
	}
}
