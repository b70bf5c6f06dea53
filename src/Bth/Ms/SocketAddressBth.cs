/*
 * Wraps a socket address buffer laid out as a Bluetooth address, so the device address, service
 * class id and port read and write straight from its bytes. The copy constructor checks family and
 * size before taking the bytes, and the two private helpers do all multi-byte integer access,
 * little-endian.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.Bth.Ms
{
    /// <summary>
    /// Bluetooth socket address, the packed Windows SOCKADDR_BTH: family at 0, device address
    /// (8 bytes) at 2, service class id (16 bytes) at 10, port (4 bytes) at 26.
    /// </summary>
    class SocketAddressBth : SocketAddress
    {
        private const int BTH_SOCK_LENGTH = 30;

        public SocketAddressBth()
            : base((AddressFamily)32, BTH_SOCK_LENGTH)
        {
        }

        public SocketAddressBth(SocketAddress sock_addr)
            : this()
        {
            if (sock_addr.Family != (AddressFamily)32)
            {
                throw new ArgumentException("sock_addr is not of bluetooth but " + sock_addr.Family);
            }

            if (sock_addr.Size != this.Size)
            {
                throw new ArgumentException("invalid sock address size", "sock_addr");
            }

            // Starts at 2 because bytes 0 and 1 hold the family, already set by this().
            for (int i = 2; i < sock_addr.Size; ++i)
            {
                this[i] = sock_addr[i];
            }
        }

        public BthDeviceId DeviceId
        {
            // The whole 8-byte field is read, then BthDeviceId keeps only its low 48 bits; a null
            // value writes zero.
            get { return new BthDeviceId(ReadLittleEndian(2, 8)); }
            set { WriteLittleEndian(2, 8, value == null ? 0UL : value.Address); }
        }

        public Guid ServiceClassId
        {
            get
            {
                byte[] guid = new byte[16];
                for (int i = 0; i < guid.Length; ++i)
                {
                    guid[i] = this[10 + i];
                }
                return new Guid(guid);
            }
            set
            {
                byte[] guid = value.ToByteArray();
                for (int i = 0; i < guid.Length; ++i)
                {
                    this[10 + i] = guid[i];
                }
            }
        }

        public uint Port
        {
            get { return (uint)ReadLittleEndian(26, 4); }
            set { WriteLittleEndian(26, 4, value); }
        }

        private ulong ReadLittleEndian(int offset, int count)
        {
            ulong result = 0;
            // Goes from the highest byte down, shifting left each time; bytes 01 02 with count 2
            // give 0x0201.
            for (int i = count - 1; i >= 0; --i)
            {
                result = (result << 8) | this[offset + i];
            }
            return result;
        }

        private void WriteLittleEndian(int offset, int count, ulong value)
        {
            for (int i = 0; i < count; ++i)
            {
                // Byte i takes bits 8i to 8i+7, so 0x0201 writes 01 then 02; higher bits are
                // dropped.
                this[offset + i] = (byte)(value >> (8 * i));
            }
        }
    }
}
