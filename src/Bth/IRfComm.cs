namespace Zentevik.LanmeBex.DataSDK.Bth
{
    // remote device instance
    public interface IRfComm
    {
        // close the connection
        void Close();

        // send data with buffer.
        //
        // Params:
        //  buf [in] - buffer with data to send
        //  offset [in] - offset from buffer start to send data
        //  len [in] - length of buffer to send
        //
        // Return value:
        //  count of bytes which was sent
        //
        int Send(byte[] buf, int offset, int len);

        // receive data from bus to buffer
        //
        // Params:
        //  buf [in] - buffer where data will be received
        //  offset [in] - offset from buffer start to store data
        //  len [in] - maximal length of buffer to receive
        //
        // Return value:
        //  count of bytes which was received
        //
        int Receive(byte[] buf, int offset, int len);
    }
}
