// Runs the stand-in for an HS1-family AED's infrared OBEX service by hand (see HS1StandInDevice).
using System;
using System.Threading;

namespace Zentevik.LanmeBex.DataSDK.Stubs
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: HS1Device.exe <folder of device files> <serial number> [port, 6500] [port of the PC's OBEX server, 6501]");
                return 2;
            }
            int port = args.Length > 2 ? int.Parse(args[2]) : 6500;
            int reply_port = args.Length > 3 ? int.Parse(args[3]) : 6501;
            using (HS1StandInDevice device = new HS1StandInDevice(args[0], args[1], port, reply_port))
            {
                device.Log = Console.Out;
                Console.WriteLine("HS1 stand-in device {0} on 127.0.0.1:{1}, replies to port {2}; Ctrl+C stops it", args[1], port, reply_port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
