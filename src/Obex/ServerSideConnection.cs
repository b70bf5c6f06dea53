using System;
using System.Net.Sockets;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Net;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Obex server side connection.  This object knows how to accept client commands, 
	/// and reply.
	/// </summary>
	internal class ServerSideConnection : Connection
	{
		/// <summary>
		/// Associate and Obex ServerSideConnection with a connected socket.  configure
		/// the transport to have the right transfert size.
		/// </summary>
		/// <param name="sock"></param>
		public ServerSideConnection(Socket sock)
		{
			// Zero-timeout linger makes Close reset the connection instead of waiting for unsent
			// data.
			Transport = new SocketTransport(sock);
			sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 0));
		}

		/// <summary>
		/// Recieves an Obex request from an Obex client
		/// </summary>
		/// <returns>A new Request or null</returns>
		public RequestPacket ReceiveRequest()
		{
			// Receive returns null once the peer closes or the read fails; that null is passed on
			// to the caller.
			byte[] buf = Receive();
			if (buf == null)
				return null; //remote socket's been closed or failed

			int offset = 0;
			return RequestPacket.Deserialize(buf, ref offset);
		}

		/// <summary>
		/// Responds to a request from a client
		/// </summary>
		/// <param name="resp_code"></param>
		public void SendResponse(ResponseCode resp_code)
		{
			SendPacket(new ResponsePacket(resp_code));
		}

		/// <summary>
		/// Specialiced send that handles sending down get sequences
		/// </summary>
		/// <returns>sent successfully?</returns>
		public bool SendGetResponse(string name, byte[] data)
		{
			//this figures the max data available in the get packet
			int max_data = mMaxPacketSize - 21 - (2 * name.Length);

			if (data.Length > max_data)
				return SendGetResponseMultiple(name, data);

			ResponsePacket packet = new ResponsePacket(ResponseCode.OK);
			if (name != null)
				packet.Add(new NameHeader(name));
			packet.Add(new LengthHeader(data.Length));
			packet.Add(new EndOfBodyHeader(data));

			SendPacket(packet);
			return true;
		}

		private bool SendGetResponseMultiple(string name, byte[] data)
		{
			int max_data = MaxPacketSize - 21 - (2 * name.Length);
			// Ceiling division: 1000 bytes with max_data 300 gives 4 packets.
			int n_packets = (data.Length + max_data - 1) / max_data;
			byte[] buf = new byte[max_data];

			ResponsePacket packet = new ResponsePacket(ResponseCode.Continue);
			packet.Add(new NameHeader(name));
			packet.Add(new LengthHeader(data.Length));
			// The first packet also carries the name and total length; later ones carry body only.
			Array.Copy(data, 0, buf, 0, max_data);
			packet.Add(new BodyHeader(buf));

			SendPacket(packet);

			if (!ContinueGetResponse())
				return false;


			// Middle packets are full-sized; the first and last are sent outside this loop.
			for (int i = 1; i < n_packets - 1; i++)
			{
				packet = new ResponsePacket(ResponseCode.Continue);
				Array.Copy(data, i * max_data, buf, 0, max_data);
				// The same buffer is refilled each pass, so the header must be serialised before
				// the next copy.
				packet.Add(new BodyHeader(buf));

				SendPacket(packet);

				if (!ContinueGetResponse())
					return false;
			}

			packet = new ResponsePacket(ResponseCode.OK);
			// Example: 1000 bytes, max_data 300 gives a tail at offset 900 of length 100.
			int tail_offset = (n_packets - 1) * max_data;
			int tail_length = data.Length - tail_offset;

			byte[] tail = new byte[tail_length];

			Array.Copy(data, tail_offset, tail, 0, tail_length);
			packet.Add(new EndOfBodyHeader(tail));

			SendPacket(packet);
			return true;
		}

		/// <summary>
		/// Waits for the client's next Get; an Abort is acknowledged and any other opcode rejected,
		/// both ending the transfer.
		/// </summary>
		bool ContinueGetResponse()
		{
			RequestPacket packet = ReceiveRequest();
			if (packet == null)
				return false;	//remote socket is closed, forget it

			if (packet.OpCode == ObexOpCode.Abort)
			{
				SendResponse(ResponseCode.OK);
				return false;
			}

			if (packet.OpCode != ObexOpCode.Get_F)
			{
				SendResponse(ResponseCode.NotAcceptable);
				return false;
			}

			return true;
		}

		public bool ContinuePutResponse(Stream s)
		{
			//After deserialize, every packet has been "cooked" ...e.g. All 
			//BodyHeaders have been converted into EndOfBody headers if necessary
			//retrieve all data from the stream, stuff the results into the stream passed in ...
			while (true)
			{
				// Each Continue asks the client for the next Put packet; the final Put_F gets OK
				// instead.
				SendResponse(ResponseCode.Continue);
				RequestPacket p;
				p = ReceiveRequest();
				if (p == null)
					return false;

				switch ((ObexOpCode)p.OpCode)
				{
					case ObexOpCode.Put_F:
						{
							foreach (Header h in p.Headers.Select(HeaderSelector.Selector(EndOfBodyHeader.HEADER_ID)))
							{
								byte[] v = ((EndOfBodyHeader)h).Value;
								s.Write(v, 0, v.Length);
							}
							SendResponse(ResponseCode.OK);
							return true;
						}

					case ObexOpCode.Put:
						{
							foreach (Header h in p.Headers.Select(HeaderSelector.Selector(BodyHeader.HEADER_ID)))
							{
								byte[] v = ((BodyHeader)h).Value;
								s.Write(v, 0, v.Length);
							}
						}
						break;

					case ObexOpCode.Abort:
						{
							SendResponse(ResponseCode.OK);
							TraceLog.LogWarning("PUT request sequence aborted per request");
							return false;
						}

					default:
						{
							SendResponse(ResponseCode.NotAcceptable);
							TraceLog.LogError("Unexpected request during PUT request sequence, rejecting request");
							return false;
						}
				}
			}
		}

		public byte[] ContinuePutResponse()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				if (!ContinuePutResponse(ms))
					return null;
				// Trimming capacity to the length makes GetBuffer return exactly the received
				// bytes.
				ms.Capacity = (int)ms.Length;
				return ms.GetBuffer();
			}
		}

		public byte[] ContinuePutResponse(PutPacket put_req)
		{
			if (put_req == null)
				throw new ArgumentNullException("orignal put req packet is null");
			using (MemoryStream ms = new MemoryStream())
			{
				// Body data already in the first Put request is written before the remaining
				// packets are read.
				foreach (Header h in put_req.Headers.Select(HeaderSelector.Selector(BodyHeader.HEADER_ID)))
				{
					byte[] v = ((BodyHeader)h).Value;
					ms.Write(v, 0, v.Length);
				}
				if (!ContinuePutResponse(ms))
					return null;
				ms.Capacity = (int)ms.Length;
				return ms.GetBuffer();
			}
		}


		public override string ToString()
		{
			return "ServersideConnection, peer " + Transport.ToString();
		}

	};
}
