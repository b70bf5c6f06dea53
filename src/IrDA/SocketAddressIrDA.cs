using System;
using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.IrDA
{
    /// <summary>
    /// this is a common vehicle for converting IrDADeviceID and service names into
    /// sock_addr
    /// </summary>
    public class SocketAddressIrDA : System.Net.SocketAddress
    {
        /// <summary>
        /// the length of the sock address, header is 2 bytes,
        /// 4 bytes device id, 25 bytes of service name, plus padding
        /// </summary>
        private const int IRDA_SOCK_LENGTH = 32;

        /// <summary>
        /// initialize an empty sock address of IrDA family
        /// </summary>
        public SocketAddressIrDA()
            : base(AddressFamily.Irda, IRDA_SOCK_LENGTH)
        {
        }

        /// <summary>
        /// initialize IrDA sock address based on another
        /// </summary>
        /// <param name="sock_addr">existing socket address</param>
        public SocketAddressIrDA(System.Net.SocketAddress sock_addr)
            : this()
        {
            // Layout checked here: bytes 0-1 family, 2-5 device id, 6-30 service name, 31 padding,
            // 32 bytes in total.
            if (sock_addr.Family != AddressFamily.Irda)
            {
                throw new ArgumentException("sock_addr is not of irda but " + sock_addr.Family);
            }

            if (sock_addr.Size != this.Size)
            {
                throw new ArgumentException("invalid sock address size", "sock_addr");
            }

            // Starts at 2 because the family header was already written by the base constructor.
            for (int i = 2; i < sock_addr.Size; ++i)
            {
                this[i] = sock_addr[i];
            }
        }

        /// <summary>
        /// get the device id
        /// </summary>
        public IrDADeviceID DeviceID
        {
            get
            {
                Byte[] irdaDeviceId = new Byte[4];
                for (int i = 0; i < 4; ++i)
                {
                    irdaDeviceId[i] = this[2 + i];
                }
                return new IrDADeviceID(irdaDeviceId);
            }
            set
            {
                if (value == null) { throw new ArgumentNullException("DeviceID.value"); }
                Byte[] irdaDeviceId = value.ID;
                for (int i = 0; i < 4; ++i)
                {
                    this[2 + i] = irdaDeviceId[i];
                }
            }
        }

        /// <summary>
        /// the service name
        /// </summary>
        public string ServiceName
        {
            get 
            {
                // The name field is a fixed 25 bytes and is padded with nulls when the name is
                // shorter.
                Byte[] service_name = new Byte[25];
                int i = 0;
                for (; i < service_name.Length; ++i)
                {
                    service_name[i] = this[6 + i];
                }

                string resultString = System.Text.Encoding.ASCII.GetString(service_name, 0, service_name.Length);

                // 2010-Oct-28:  if &#0000#00 is found as device name, why we cut to &#0000, //we don't know why here
                // but according to MSDN http://msdn.microsoft.com/en-us/library/1z0shbyt(v=VS.80).aspx
                // "...Avoid using strings with embedded null characters. 
                // The System.String type is not designed to contain embedded null characters."
                // so we cut it off here, since later .net compare operator == is using string.
                int nullPosition = resultString.IndexOf('\0');
                if (nullPosition != -1)
                {
                    resultString = resultString.Substring(0, nullPosition);
                }

                return resultString;
            }

            set 
            {
                // A null name is written as 25 zero bytes, which reads back as an empty string.
                if (value == null)
                {
                    for (int i = 0; i < 25; ++i)
                    {
                        this[6 + i] = (Byte)0;
                    }
                    return;
                }

                // service name is an ASCII string per IrDA Unified Socket API, no byte swapping needed
                byte[] serviceName = System.Text.Encoding.ASCII.GetBytes(value);
                // Longer names are cut to 25 bytes. Characters outside ASCII are replaced during
                // encoding.
                int count = Math.Min(serviceName.Length, 25);
                for (int i = 0; i < count; ++i)
                {
                    this[6 + i] = serviceName[i];
                }
                // Zero-fills what is left of the field so no bytes from an earlier, longer name
                // remain.
                for (; count < 25; ++count)
                {
                    this[6 + count] = (Byte)0;
                }
            }
        }
    }
}
