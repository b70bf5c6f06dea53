using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Setpath obex request packet
	/// </summary>
	internal class SetPathPacket : RequestPacket
	{
		public SetPathPacket()
			
			: base(ObexOpCode.SetPath)
		{
		}

		public SetPathPacket(ConnectionIdHeader conn_id)
			: base(ObexOpCode.SetPath, conn_id)
		{
		}

		internal SetPathPacket(byte[] data, ref int offset)
			: base(data, ref offset)
		{
		}

		public bool DotDot
		{
			get { return mDotDot; }
			set { mDotDot = value; }
		}

		public bool NoCreate
		{
			get { return mNoCreate; }
			set { mNoCreate = value; }
		}

		/// <summary>
		/// Setpath carries a flags byte and a constant byte before the headers; 0x01 means go up
		/// one level, 0x02 means do not create.
		/// </summary>
		protected override void OnSerialize(System.IO.Stream s)
		{
			byte v = 0;

			if (mDotDot)
				v |= 0x01;

			if (mNoCreate)
				v |= 0x02;

			s.WriteByte(v);
			s.WriteByte(0);

			base.OnSerialize(s);
		}

		/// <summary>
		/// Reads the flags, skips the constant byte, then the headers.
		/// </summary>
		protected override void OnDeserialize(byte[] data, ref int offset, int end_offset)
		{
			if (end_offset - offset < 2)
				throw new DeserializationException("no enougt data for flags and constant", data, offset);

			byte v = data[offset++];
			//second byte was already checked
			mDotDot = ((v & 0x01) != 0);
			mNoCreate = ((v & 0x02) != 0);
			++offset;

			base.OnDeserialize(data, ref offset, end_offset);
		}
		bool mDotDot;
		bool mNoCreate;
	}

}
