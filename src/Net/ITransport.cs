/*
 * A two-way byte transport: Send and Receive each accept an array slice or a Stream.
 */
namespace Zentevik.LanmeBex.DataSDK.Net {
	internal interface ITransport {
		bool IsOpen { get; }
		void Close();
		void Send(byte[] buf, int offset, int len);
		void Send(System.IO.Stream data);
		int Receive(byte[] buf, int offset, int len);
		int Receive(System.IO.Stream data);
	}
}
