using System;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
    #region Headers

    /// <summary>
    /// Abstract class with common methods for all Obex headers
    /// </summary>
    public abstract class Header
    {
        #region member variables
        /// <summary>
        /// 0xFF stays the ID only for headers made with the default constructor.
        /// </summary>
        private Byte mId = 0xFF;
        #endregion member variables

        #region constructors
        /// <summary>
        /// constructor supplying id
        /// </summary>
        /// <param name="id">header id</param>
        protected Header(Byte id)
        {
            this.mId = id;
        }

        /// <summary>
        /// default constructor
        /// </summary>
        protected Header()
        {
        }
        #endregion constructors

        /// <summary>
        /// retrieve header id
        /// </summary>
        public Byte ID
        {
            get { return mId; }
        }

        /// <summary>
        /// get length of this header
        /// </summary>
        public abstract int Length
        {
            get;
        }

        /// <summary>
        /// serialize this header to the back of a stream
        /// </summary>
        /// <param name="s">the target stream</param>
        public virtual void Serialize(System.IO.Stream s)
        {
            s.WriteByte(mId);
        }

        /// <summary>
        /// Factory method to deserialize an appropriate header type from a data buffer
        /// </summary>
        /// <param name="data">data buffer</param>
        /// <param name="offset">offset of the start of the header in the buffer</param>
        /// <returns>deserialized header</returns>
        /// <exceptions>
        /// Zentevik.LanmeBex.DataSDK.Impl.DeserializationException when any exception occurs including
        /// an unrecognized header type and a buffer that does not have enough data for the designated header type
        /// </exceptions>
        internal static Header Deserialize(byte[] data, ref int offset)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }

            // The first byte picks the header class. Its top two bits give the encoding: 0x00 and
            // 0x40 use a two-byte length, 0xC0 is a four-byte value. An offset outside the buffer
            // makes the index throw.
            byte id = data[offset];
            switch (id)
            {
                case (byte)0xc0:
                    return new CountHeader(data, ref offset);
                case (byte)0x01:
                    return new NameHeader(data, ref offset);
                case (byte)0x42:
                    return new TypeHeader(data, ref offset);
                case (byte)0xc3:
                    return new LengthHeader(data, ref offset);

                case (byte)0xc4:
                    return new TimeHeader(data, ref offset);
                case (byte)0x44:
                    return new ISOTimeHeader(data, ref offset);

                case (byte)0x05:
                    return new DescriptionHeader(data, ref offset);
                case (byte)0x46:
                    return new TargetHeader(data, ref offset);
                case (byte)0x47:
                    return new HTTPHeader(data, ref offset);
                case (byte)0x48:
                    return new BodyHeader(data, ref offset);
                case (byte)0x49:
                    return new EndOfBodyHeader(data, ref offset);
                case (byte)0x4A:
                    return new WhoHeader(data, ref offset);
                case (byte)0xCB:
                    return new ConnectionIdHeader(data, ref offset);
                case (byte)0x4C:
                    return new AppParamHeader(data, ref offset);
                case (byte)0x4D:
                    return new AuthChallengeHeader(data, ref offset);
                case (byte)0x4E:
                    return new AuthResponseHeader(data, ref offset);
                case (byte)0x4F:
                    return new ObjectClassHeader(data, ref offset);
                default:
                    throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("unsupported header id '" + id + "'", data, offset);
            }
        }

        /// <summary>
        /// Checks the buffer, the offset range and that the byte at offset is the expected ID
        /// before reading a header.
        /// </summary>
        protected static void CheckDeserializationArguments(Byte id, byte[] buf, int offset)
        {
            if (buf == null)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("null buffer for header id " + id, buf, offset);
            }
            if (offset < 0)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("invalid offset", buf, offset);
            }
            if (offset >= buf.Length)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("offset beyond end of buffer", buf, offset);
            }
            if (id != buf[offset])
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("Expecting id = " + id + ", but found " + buf[offset], buf,offset);
            }
        }
    }

    #region byte sequence header
    abstract class ByteSequenceHeader : Header
    {
        private Byte[] mValue;

        protected ByteSequenceHeader(Byte id) : base(id)
        {
            // Only IDs whose top two bits are 01 are allowed, e.g. 0x42 and 0x48. 0x01 and 0x05
            // fail this check.
            if ((id & 0xc0) != 0x40)
            {
                throw new System.ArgumentException("id encoding is not that of byte sequence header");
            }
        }

        protected ByteSequenceHeader(Byte id,Byte[] v) : this(id)
        {
            Value = v;
        }

        protected ByteSequenceHeader(Byte id,byte[] buf,ref int offset) : this(id)
        {
            CheckDeserializationArguments(id,buf,offset);
            DoDeserialization(buf,ref offset);
        }

        /// <summary>
        /// Property to access the value of the header
        /// </summary>
        public byte[] Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }

        /// <summary>
        /// Implementation of abstract Length property of Header.
        /// </summary>
        public override int Length
        {
            get
            {
                return (mValue != null) ? mValue.Length : 0;
            }
        }

        /// <summary>
        /// Performs serialization of the header to the end of the provided Stream.
        /// The Stream need not support seeking.
        /// </summary>
        /// <param name="s">The Stream to which to append the header</param>
        /// <exception>Header object must be valid for serialization</exception>
        public override void Serialize(System.IO.Stream s)
        {
            base.Serialize(s);

            int data_len = (mValue == null) ? 0 : mValue.Length;
            // The wire length includes the ID byte and the two length bytes, e.g. a 5-byte value
            // is written as 8. The total must fit in 16 bits.
            int total_len = data_len + 3;
            if (total_len > ushort.MaxValue)
            {
                throw new System.Exception("byte array too long");
            }
            
            /*
             * write length
             * */
            byte[] three_b = new byte[2];
            three_b[0] = (byte)((total_len >> 8) & 0xff);
            three_b[1] = (byte)(total_len & 0xff);
            s.Write(three_b, 0, 2);

            /*
             * write value
             * */
            if (data_len > 0)
            {
                s.Write(mValue, 0, data_len);
            }
        }

        protected void DoDeserialization(byte[] buf, ref int offset)
        {
            if (buf.Length <= (offset+2))
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("buffer does not contain enough data", buf, offset);
            }
            // Big-endian length that counts the 3-byte prefix, e.g. bytes 0x00 0x08 give 8, which
            // is 5 bytes of data.
            int len = (buf[offset+1] << 8) + buf[offset+2];
            if (buf.Length < offset+len)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("buffer does not contain enough data as in len = " + len, buf, offset);
            }

            int len_data = len - 3;
            // A length below 3 can't hold even the prefix and is rejected. Exactly 3 gives an
            // empty, non-null value.
            if (len_data < 0)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("bad len = " + len, buf, offset);
            }

            // The offset is moved past the whole header, so the caller's loop goes on at the next
            // header.
            offset += 3;

            if (len_data > 0)
            {
                mValue = new byte[len_data];
                System.Array.Copy(buf, offset, mValue, 0, len_data);
                offset += len_data;
            }
            else
            {
                mValue = new byte[0];
            }
        }
    }

    #endregion byte sequence header

    #region String (Ascii)Header

    /// <summary>
    /// Abstract superclass to represent headers with Ascii string values.
    /// </summary>
    abstract class AsciiStringHeader : ByteSequenceHeader
    {
        protected AsciiStringHeader(Byte id) : base(id)
        {
        }

        protected AsciiStringHeader(Byte id,string v) : base(id)
        {
            Value = v;
        }

        protected AsciiStringHeader(Byte id,byte[] buf, ref int offset) : base(id,buf,ref offset)
        {
        }

        /// <summary>
        /// Property to access the value of the header
        /// </summary>
        public string Value
        {
            get 
            {
                // A single trailing NUL, which the setter adds, is dropped when reading. Non-ASCII
                // bytes are decoded by the ASCII encoder's replacement.
                byte[] v = base.Value;
                if (v == null)
                {
                    return null;
                }
                else
                {
                    int len = v.Length;
                    if (len > 0 && v[len-1] == 0)
                    {
                        len--;
                    }
                    return (new System.Text.ASCIIEncoding()).GetString(v,0,len);
                }
            }
            set
            {
                if (value == null)
                {
                    base.Value = null;
                    return;
                }
                
                // The string is stored with a NUL terminator, so "ab" is stored as 3 bytes and
                // sent with a length of 6.
                byte[] cb = (new System.Text.ASCIIEncoding()).GetBytes(value);
                byte[] temp = new byte[cb.Length+1];
                cb.CopyTo(temp,0);
                temp[cb.Length] = 0;
                base.Value = temp;
            }
        }
    }

    /// <summary>
    /// Type header class
    /// </summary>
    class TypeHeader : AsciiStringHeader
    {
        /// <summary>
        /// A constant for the ID of a Type header.
        /// </summary>
        public const byte HEADER_ID = 0x42;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public TypeHeader() : base((byte)0x42)
        {
        }

        /// <summary>
        /// Contructor supplying type value.
        /// </summary>
        /// <param name="v">string representing type</param>
        public TypeHeader(string v)	: base((byte)0x42,v)
        {
        }

        public TypeHeader(byte[] buf,ref int offset) : base((byte)0x42,buf,ref offset)
        {
        }
    }

    #endregion String (Ascii)Header

    #region Target header

    /// <summary>
    /// Target header class
    /// </summary>
    class TargetHeader : ByteSequenceHeader
    {	
        /// <summary>
        /// A constant for the ID of a Target header.
        /// </summary>
        public const byte HEADER_ID = 0x46;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public TargetHeader() : base((byte)0x46)
        {
        }

        /// <summary>
        /// Contructor for supplying value.
        /// </summary>
        /// <param name="v">binary value</param>
        public TargetHeader(byte[] v) : base((byte)0x46,v)
        {
        }

        public TargetHeader(byte[] buf,ref int offset) : base((byte)0x46,buf,ref offset)
        {
        }
    }
    #endregion Target header

    #region HTTP Header

    /// <summary>
    /// HTTP header class
    /// </summary>
    class HTTPHeader : ByteSequenceHeader  
    {	
        /// <summary>
        /// A constant for the ID of a HTTP header.
        /// </summary>
        public const byte HEADER_ID = 0x47;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public HTTPHeader() : base((byte)0x47)
        {
        }

        /// <summary>
        /// Contructor supplying HTTP value.
        /// </summary>
        /// <param name="v">HTTP value in binary</param>
        public HTTPHeader(byte[] v) : base((byte)0x47,v)
        {
        }

        public HTTPHeader(byte[] buf,ref int offset) : base((byte)0x47,buf,ref offset)
        {
        }
    }
    #endregion HTTP Header

    #region Body header

    /// <summary>
    /// Body header class
    /// </summary>
    class BodyHeader : ByteSequenceHeader
    {	
        /// <summary>
        /// A constant for the ID of a Value header.
        /// </summary>
        public const byte HEADER_ID = 0x48;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public BodyHeader() : base((byte)0x48)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">binary value</param>
        public BodyHeader(byte[] v) : base((byte)0x48,v)
        {
        }

        public BodyHeader(byte[] buf,ref int offset) : base((byte)0x48,buf,ref offset)
        {
        }
    }
    #endregion Body header

    #region End of Body header

    /// <summary>
    /// EndOfBody header class
    /// </summary>
    class EndOfBodyHeader : ByteSequenceHeader
    {	
        /// <summary>
        /// A constant for the ID of an EndOfBody header.
        /// </summary>
        public const byte HEADER_ID = 0x49; 

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public EndOfBodyHeader() : base((byte)0x49)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">binary value</param>
        public EndOfBodyHeader(byte[] v) : base((byte)0x49,v)
        {
        }

        public EndOfBodyHeader(byte[] buf,ref int offset) : base((byte)0x49,buf,ref offset)
        {
        }
    }
    #endregion End of Body header

    #region Who header

    /// <summary>
    /// Who header class
    /// </summary>
    class WhoHeader :  ByteSequenceHeader
    {	
        /// <summary>
        /// A constant for the ID of an Who header.
        /// </summary>
        public const byte HEADER_ID = 0x4A;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public WhoHeader() : base((byte)0x4A)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">Target s/w identifier</param>
        public WhoHeader(byte[] v) : base((byte)0x4A,v)
        {
        }

        public WhoHeader(byte[] buf,ref int offset) : base((byte)0x4A,buf,ref offset)
        {
        }
    }
    #endregion Who header

    #region AppParam header

    /// <summary>
    /// AppParam header class
    /// </summary>
    class AppParamHeader : ByteSequenceHeader
    {	
        /// <summary>
        /// A constant for the ID of an App Param header.
        /// </summary>
        public const byte HEADER_ID = 0x4C;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public AppParamHeader() : base((byte)0x4C)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">A byte stream containing cumulative series of tag-length-value triples </param>
        public AppParamHeader(byte[] v) : base((byte)0x4C,v)
        {
        }

        public AppParamHeader(byte[] buf,ref int offset) : base((byte)0x4C,buf,ref offset)
        {
        }
    }
    #endregion AppParam header

    #region AuthChallenge header

    /// <summary>
    /// AuthChallenge header class
    /// </summary>
    class AuthChallengeHeader :  ByteSequenceHeader
    {
        /// <summary>
        /// A constant for the ID of an AuthChallenge header.
        /// </summary>
        public const byte HEADER_ID = 0x4D;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public AuthChallengeHeader() : base((byte)0x4D)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">Authentication challenge</param>
        public AuthChallengeHeader(byte[] v) : base((byte)0x4D,v)
        {
        }

        public AuthChallengeHeader(byte[] buf,ref int offset) : base((byte)0x4D,buf,ref offset)
        {
        }
    }
    #endregion AuthChallenge header

    #region AuthResponse header

    /// <summary>
    /// AuthResponse header class
    /// </summary>
    class AuthResponseHeader :  ByteSequenceHeader
    {
        /// <summary>
        /// A constant for the ID of an AuthResponse header.
        /// </summary>
        public const byte HEADER_ID = 0x4E;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public AuthResponseHeader() : base((byte)0x4E)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">Authentication response</param>
        public AuthResponseHeader(byte[] v) : base((byte)0x4E,v)
        {
        }

        public AuthResponseHeader(byte[] buf,ref int offset) : base((byte)0x4E,buf,ref offset)
        {
        }
    }
    #endregion AuthResponse header

    #region ObjectClass header

    /// <summary>
    /// ObjectClass header class
    /// </summary>
    class ObjectClassHeader :  ByteSequenceHeader
    {	
        /// <summary>
        /// A constant for the ID of an ObjectClass header.
        /// </summary>
        public const byte HEADER_ID = 0x4f;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ObjectClassHeader() : base((byte)0x4f)
        {
        }

        /// <summary>
        /// Contructor supplying value.
        /// </summary>
        /// <param name="v">Describes the kind of objects required by the application </param>
        public ObjectClassHeader(byte[] v) : base((byte)0x4f,v)
        {
        }

        public ObjectClassHeader(byte[] buf,ref int offset) : base((byte)0x4f,buf,ref offset)
        {
        }
    }
    #endregion ObjectClass header

    #region Fourbyte header

    /// <summary>
    /// Abstract base class for all four-byte type headers. 
    /// </summary>
    abstract class FourByteHeader : Zentevik.LanmeBex.DataSDK.Obex.Header
    {
        private int mValue;

        protected FourByteHeader(byte id) : base(id)
        {
            // Four-byte IDs must have both top bits set, e.g. 0xC0, 0xC3 and 0xCB.
            if ((id & 0xc0) != 0xc0)
            {
                throw new System.ArgumentException("Incompatible encoding, id not of 4 byte header");
            }
        }
    
        protected FourByteHeader(byte id,int v) : this(id)
        {
            Value = v;
        }

        protected FourByteHeader(byte id, byte[] buf, ref int offset): this(id)
        {
            CheckDeserializationArguments(id,buf,offset);
            DoDeserialization(buf,ref offset);
        }

        /// <summary>
        /// Property to get or set the value of the header
        /// </summary>
        public int Value
        {
            get { return mValue; }
            set	{ mValue = value; }
        }

        public override int Length
        {
            get { return 4; }
        }

        public override void Serialize(System.IO.Stream s)
        {
            base.Serialize(s);

            byte[] b = new byte[4];
            // Big-endian, so 0x01020304 is written after the ID as 01 02 03 04.
            b[0] = (byte)((mValue >> 24) & 0xff);
            b[1] = (byte)((mValue >> 16) & 0xff);
            b[2] = (byte)((mValue >> 8) & 0xff);
            b[3] = (byte)(mValue & 0xff);
            s.Write(b,0,4);
        }

        protected void DoDeserialization(byte[] buf, ref int offset)
        {
            // Needs the ID plus four value bytes, so offset+4 must be inside the buffer.
            if (buf.Length <= offset+4)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("buffer does not contain enough data, need at least 5 bytes", buf, offset);
            }
            // Unsigned 32-bit values of 0x80000000 and up come out as negative ints.
            mValue = (buf[offset+1] << 24) + (buf[offset+2] << 16) + (buf[offset+3] << 8) + buf[offset+4];

            offset += 5;
        }
    }

    /// <summary>
    /// Count header class 
    /// </summary>
    class CountHeader : FourByteHeader
    {	
        /// <summary>
        /// A constant for the ID of a Count header.
        /// </summary>
        public const byte HEADER_ID = 0xc0;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public CountHeader() : base((byte)0xc0)
        {
        }

        /// <summary>
        /// Contructor for supplying value.
        /// </summary>
        /// <param name="v">number of objects that will be sent</param>
        public CountHeader(int v) : base((byte)0xc0,v)
        {
        }

        public CountHeader(byte[] buf, ref int offset) : base((byte)0xc0,buf,ref offset)
        {
        }
    }

    /// <summary>
    /// Length header class
    /// </summary>
    class LengthHeader : FourByteHeader
    {
        /// <summary>
        /// A constant for the ID of a Length header.
        /// </summary>
        public const byte HEADER_ID = 0xc3;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public LengthHeader() : base((byte)0xc3)
        {
        }
    
        /// <summary>
        /// Contructor supplying length value.
        /// </summary>
        /// <param name="v">length of the object in bytes</param>
        public LengthHeader(int v) : base((byte)0xc3,v)
        {
        }

        public LengthHeader(byte[] buf, ref int offset) : base((byte)0xc3,buf, ref offset)
        {
        }
    }

    /// <summary>
    /// ConnectionId header class
    /// </summary>
    class ConnectionIdHeader : FourByteHeader
    {	
        /// <summary>
        /// A constant for the ID of a ConnectionId header.
        /// </summary>
        public const byte HEADER_ID = 0xcb;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ConnectionIdHeader() : base((byte)0xcb) 
        {
        }

        /// <summary>
        /// Contructor for supplying value.
        /// </summary>
        /// <param name="v">specify the device's connection</param>
        public ConnectionIdHeader(int v) : base((byte)0xcb,v)
        {
        }

        public ConnectionIdHeader(byte[] buf,ref int offset) : base((byte)0xcb, buf, ref offset)
        {
        }
    }
    #endregion Fourbyte header
    #endregion Headers

    #region Packets
    /// <summary>
    /// Abstract base class for all Packet classes
    /// </summary>
    abstract class Packet
    {
        protected byte mCode;
        private HeaderCollection mHeaders = new HeaderCollection();

        /// <summary>
        /// Default constructor 
        /// </summary>
        protected Packet()
        {}

        /// <summary>
        /// Allows the packet object to be created with an opcode or response code 
        /// </summary>
        /// <param name="code">Code for op or response</param>
        protected Packet(byte code)
        {
            mCode = code;
        }

        /// <summary>
        /// create packet supply packet code and packet and optionally connection id
        /// </summary>
        /// <param name="code">packet code</param>
        /// <param name="conn_id">optional conn id header</param>
        protected Packet(byte code,ConnectionIdHeader conn_id)
        {
            mCode = code;
            if (conn_id != null)
            {
                Add(conn_id);
            }
        }

        /// <summary>
        /// Create an object of one of the inheriting classes, from a raw buffer containing data pulled off the wire.
        /// </summary>
        /// <param name="data"> A buffer containing packetdata from which to construct an appropriate Obex packet object.</param>
        /// <param name="offset">offset of first relevant byte in the packet</param>
        protected Packet(byte[] data,ref int offset)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }

            // The 3-byte packet prefix is the code, then a big-endian length that covers the whole
            // packet including those 3 bytes.
            if (offset<0 || (offset + 3 > data.Length))
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("ome data falls outside of buffer",data,offset);
            }
            int len = (data[offset+1]<<8) + data[offset+2]; 
            if ((offset + len) > data.Length)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("data buffer does not have enough data as in len",data,offset);
            }
            mCode = data[offset];
            
            // Headers are read only up to the end given by the packet length, even if the buffer
            // holds more data.
            int op_end_offset = offset + len;
            offset += 3;
            OnDeserialize(data,ref offset,op_end_offset);
        }

        /// <summary>
        /// Adds a Header object to the collection of headers in the packet.
        /// </summary>
        /// <param name="header">The header to add to the packet.</param>
        public void Add(Header header)
        {
            mHeaders.Add(header);
        }

        /// <summary>
        /// Property to obtain a copy of the HeaderCollection for this packet
        /// </summary>
        public HeaderCollection Headers
        {
            // Reads and writes go through copies of the collection, so callers can't change the
            // packet's header list directly. The headers inside are not copied.
            get
            {
                HeaderCollection hc = new HeaderCollection();
                hc.Add(this.mHeaders);

                return hc;
            }
            set
            {
                if (value == null)
                {
                    mHeaders = new HeaderCollection();
                }
                else
                {
                    this.mHeaders = new HeaderCollection();
                    this.mHeaders.Add(value);
                }
            }
        }

        /// <summary>
        /// Serialize packet to supplied stream, appending to the back of the stream
        /// </summary>
        /// <param name="s">stream to receive serialization</param>
        internal void Serialize(System.IO.Stream s)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // The body is serialized first so that its length is known before the prefix is
                // written; the total is the body plus 3.
                this.OnSerialize(ms);
                long len = ms.Length;
                len += 3;
                // The limit is 0xFFFE, so a body of more than 0xFFFB bytes is refused.
                if (len > 0xfffe)
                {
                    throw new ObexSerializationException("packet length > 0xfffe: " + len);
                }
                byte[] header = new byte[3];
                header[0] = mCode;
                header[1] = (byte)((len >> 8) & 0xff);
                header[2] = (byte)((len) & 0xff);
                s.Write(header, 0, 3);
                if (len > 3)
                {
                    ms.WriteTo(s);
                }
            }
        }

        /// <summary>
        /// write data to the back of supplied stream, packet mCode and length are written outside of call
        /// </summary>
        /// <param name="s">stream to receive written data</param>
        protected virtual void OnSerialize(System.IO.Stream s)
        {
            foreach (Header h in this.mHeaders)
            {
                h.Serialize(s);
            }
        }

        /// <summary>
        /// deserialize an instance from buf, this is called with op code already read 
        /// from buf so should use the buffer starting from offset+1
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnDeserialize(byte[] data,ref int offset, int end_offset)
        {
            // A header reaching past end_offset is not checked against the packet end, and can
            // leave offset beyond it.
            while (offset < end_offset)
            {
                Header h = Header.Deserialize(data,ref offset);
                mHeaders.Add(h);
            }
        }
    }

    /// <summary>
    /// Base class for Obex request packets
    /// </summary>
    abstract class RequestPacket : Packet
    {	
        /// <summary>
        /// Allows the packet to be created with its actual opcode
        /// </summary>
        /// <param name="op_code">An Operation Code that applies to this class of objects</param>
        protected RequestPacket(ObexOpCode op_code) : base((byte)op_code)
        {
        }

        protected RequestPacket(ObexOpCode op_code,ConnectionIdHeader conn_id) : base((byte)op_code,conn_id)
        {
        }

        protected RequestPacket(byte[] data, ref int offset) : base(data,ref offset)
        {
        }

	    
        /// <summary>
        /// Property to access the opcode for the packet.
        /// </summary>
        public ObexOpCode OpCode
        {
            get
            {
                return (ObexOpCode)mCode;
            }
        }

        /// <summary>
        /// factory method to deserialize a request packet 
        /// </summary>
        /// <param name="data">buffer containing serialized packets</param>
        /// <param name="offset">offset of the packet to read</param>
        /// <returns>new request packet instance</returns>
        public static RequestPacket Deserialize(byte[] data, ref int offset)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            // Needs at least two bytes from offset so there is room for the code byte; the packet
            // constructor checks the rest of the length.
            if (offset<0 || offset >= (data.Length-1))
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("ome data falls outside of buffer",data,offset);
            }
            ObexOpCode code = (ObexOpCode)data[offset];

            switch (code)
            {
                case (ObexOpCode.Connect):
                    return new ConnectPacket(data, ref offset);
                case (ObexOpCode.Disconnect):
                    return new DisconnectPacket(data, ref offset);
                case (ObexOpCode.Abort):
                    return new AbortPacket(data, ref offset);
                case (ObexOpCode.SetPath):
                    return new SetPathPacket(data, ref offset);
                case (ObexOpCode.Get):
                // The plain and final variants of Get and Put map to the same class; the code byte
                // that was read is kept in mCode.
                case (ObexOpCode.Get_F):
                    return new GetPacket(data, ref offset);
                case (ObexOpCode.Put):
                case (ObexOpCode.Put_F):
                    return new PutPacket(data, ref offset);

                default:
                    throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("UnRecognized OpCode", data,offset);               
            }
        }
    }

    /// <summary>
    /// Class Representing a Connect Packet.
    /// </summary>
    /// <remarks>Implemented.</remarks>
    class ConnectPacket : RequestPacket
    {	
        private byte mFlags = 0x00;
        /// <summary>
        /// The setter rejects values below 256; the value set is written by OnSerialize.
        /// </summary>
        private const ushort MinimumMaxPacketLength = 256;
        private byte mObexVersion = 0x10;
        private ushort mMaxPacketLength = 8192;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ConnectPacket() : base(ObexOpCode.Connect)
        {
        }

        internal ConnectPacket(byte[] data, ref int offset) : base(data, ref offset)
        {
        } 

	    
        /// <summary>
        /// Property to set the maximum outstanding unreceived data this party is willing to accept, default 8192.
        /// </summary>
        /// <remarks>For writing.</remarks>
        /// <exception>Throws an exception if the value is less than the Obex sepecification minimum</exception>
        public ushort MaxPacketLength
        {
            set
            {
                if (value < MinimumMaxPacketLength)
                {
                    throw new System.ArgumentException("MaxPacketLength is " + value + "Obex specification minimum is " + MinimumMaxPacketLength);
                }
                else
                {
                    this.mMaxPacketLength = value;
                }
            }
        }

        protected override void OnSerialize(System.IO.Stream s)
        {
            // Connect packets put version, flags and a big-endian max packet length before the
            // headers, e.g. 8192 is sent as 0x20 0x00.
            s.WriteByte(mObexVersion);
            s.WriteByte(mFlags);
            s.WriteByte((byte)((mMaxPacketLength >> 8) & 0xff));
            s.WriteByte((byte)(mMaxPacketLength & 0xff));

            base.OnSerialize(s);
        }

        protected override void OnDeserialize(byte[] data, ref int offset, int end_offset)
        {
            // The four fixed bytes must fit inside the packet before any headers are read.
            if ((end_offset - offset) < 4)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("Connect packet too small", data, offset);
            }

            this.mObexVersion = data[offset++];
            this.mFlags = data[offset++];
            this.mMaxPacketLength = (ushort)((data[offset] << 8) + data[offset+1]);
            offset += 2;

            base.OnDeserialize(data, ref offset, end_offset);
        }
    }
    
    /// <summary>
    /// Class Representing a ResponsePacket
    /// </summary>
    /// <remarks>IPF</remarks>
    class ResponsePacket : Packet
    {	
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="resp_code">A response code identifying the packet being constructed</param>
        public ResponsePacket(ResponseCode resp_code) : base((byte)resp_code)
        {
        }

        public ResponsePacket(ResponseCode resp_code,ConnectionIdHeader conn_id) : base((byte)resp_code, conn_id)
        {
        }

        internal ResponsePacket(byte[] data, ref int offset) : base(data, ref offset)
        {
        }

        /// <summary>
        /// Property to access the response code in a packet.
        /// </summary>
        public ResponseCode ResponseCode
        {
            get
            {
                return (ResponseCode)mCode;
            }
        }
    }

    /// <summary>
    /// Class representing a Connect Response
    /// </summary>
    /// <remarks>IPF</remarks>
    class ConnectResponsePacket : ResponsePacket
    {
        private byte mFlags = 0x00;
        private byte mObexVersion = 0x10;
        /// <summary>
        /// Starts at the 16-bit maximum; unlike ConnectPacket, no lower limit is enforced here.
        /// </summary>
        private ushort mMaxPacketLength = 0xffff;
	    
        /// <summary>
        /// Constructor providing response code.
        /// </summary>
        /// <param name="resp_code">A Response Code</param>
        public ConnectResponsePacket(ResponseCode resp_code) : base(resp_code)
        {
        }

        public ConnectResponsePacket(ResponseCode resp_code,ConnectionIdHeader conn_id) : base(resp_code,conn_id)
        {
        }

        /// <summary>
        /// Read/Write the maximum number of bytes a packet can contain.
        /// </summary>
        public ushort MaxPacketLength 
        {
            get
            {
                return mMaxPacketLength;
            }
            set
            {
                this.mMaxPacketLength = value;
            }
        } 

        /// <summary>
        /// Connect responses have the same fixed fields, so they need this class and not a plain
        /// ResponsePacket.
        /// </summary>
        internal ConnectResponsePacket(byte[] data, ref int offset) : base(data, ref offset)
        {
        } 

        protected override void OnSerialize(System.IO.Stream s)
        {
            s.WriteByte(mObexVersion);
            s.WriteByte(mFlags);
            s.WriteByte((byte)((mMaxPacketLength >> 8) & 0xff));
            s.WriteByte((byte)(mMaxPacketLength & 0xff)); 

            base.OnSerialize(s);
        }
        protected override void OnDeserialize(byte[] data, ref int offset, int end_offset)
        {
            if ((end_offset - offset) < 4)
            {
                throw new Zentevik.LanmeBex.DataSDK.Impl.DeserializationException("Connect response packet too small", data, offset);
            }

            this.mObexVersion = data[offset++];
            this.mFlags = data[offset++];
            this.mMaxPacketLength = (ushort)((data[offset] << 8) + data[offset+1]);
            offset += 2;

            base.OnDeserialize(data, ref offset, end_offset);
        }
    }

    #endregion Packets
}
