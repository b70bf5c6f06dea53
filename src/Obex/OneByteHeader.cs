using System.IO;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.Obex
{

	/// <summary>
	/// UInt1 header typically used as a one byte flags
	/// </summary>
	internal abstract class OneByteHeader : Header
	{
		/// <summary>
		/// Constructor of OneByteHeader
		/// </summary>
		/// <param name="id"></param>
		protected OneByteHeader(byte id)
			: base(id)
		{
			// The top two id bits encode the header format; 10 marks a one-byte value.
			if ((id & 0xC0) != 0x80)
				throw new System.ArgumentException("Incompatible encoding, id is not of one byte header type");
		}

		/// <summary>
		/// Deserialization constructor of OneByteHeader
		/// </summary>
		/// <param name="id">Header ID</param>
		/// <param name="buf">Buffer</param>
		/// <param name="offset">Buffer offset</param>
		protected OneByteHeader(byte id, byte[] buf, ref int offset)
			: this(id)
		{
			// Consumes the id byte and the value byte, advancing offset by two.
			Header.CheckDeserializationArguments(id, buf, offset);
			DoDeserialization(buf, ref offset);
		}

		/// <summary>
		/// Value of One Byte header
		/// </summary>
		public byte Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		/// <summary>
		/// Length of One Byte header, always 1
		/// </summary>
		public override int Length
		{
			get { return 1; }
		}

		/// <summary>
		/// Serialize method of the OntByteHeader
		/// </summary>
		/// <param name="s"></param>
		public override void Serialize(Stream s)
		{
			base.Serialize(s); //writes the id ...

			s.WriteByte(mValue);
		}

		protected void DoDeserialization(byte[] buf,  ref int offset)
		{
			//Id already checked by Header.Deserialize ...
			if (buf.Length < 1 + offset + 1)
				throw new DeserializationException("ome data falls outside of buffer", buf, offset); 

			// Skips the id byte, reads the value, then steps past it.
			Value = buf[++offset];
			++offset;
		}

		byte mValue;
	};
}
