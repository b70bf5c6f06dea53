using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	/// TCP in place of IrDA, for devices reached over a network link (a stand-in device on this
	/// machine); each configured device is known by its IPv4 address, used as its IrDA device id.
	/// </summary>
	internal static class HS1TcpLink
	{
		/// <summary> The devices named by the setting "name=address:port;...", or null to use IrDA
		/// </summary>
		internal static readonly IrDADeviceInfo[] Devices;

		/// <summary> The TCP end point of the local OBEX server that devices put their replies to,
		/// or null to use IrDA
		/// </summary>
		internal static readonly EndPoint ListenerEndPoint;

		private static readonly IPEndPoint[] sDeviceEndPoints;

		static HS1TcpLink()
		{
			string devices = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1BaseDevice.TcpDevices");
			string listener = AppConfigUtil.GetAppSetting("Zentevik.LanmeBex.DataSDK.HS1.HS1Listener.TcpEndPoint");
			if (listener != null)
			{
				ListenerEndPoint = ParseEndPoint(listener);
			}
			if (devices != null)
			{
				string[] entries = devices.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				Devices = new IrDADeviceInfo[entries.Length];
				sDeviceEndPoints = new IPEndPoint[entries.Length];
				for (int i = 0; i < entries.Length; i++)
				{
					int eq = entries[i].LastIndexOf('=');
					sDeviceEndPoints[i] = ParseEndPoint(entries[i].Substring(eq + 1));
					// IrDA device list entry: id[4], name[22], hints[2], character set
					byte[] info = new byte[29];
					sDeviceEndPoints[i].Address.GetAddressBytes().CopyTo(info, 0);
					string name = entries[i].Substring(0, eq).Trim();
					Encoding.ASCII.GetBytes(name, 0, Math.Min(name.Length, 22), info, 4);
					Devices[i] = new IrDADeviceInfo(info, 0);
				}
				TraceLog.LogNoFilter("HS1 devices over TCP: '{0}', replies to '{1}'", devices, listener);
			}
		}

		/// <summary> The TCP end point of the device with the id of device_ep, or device_ep itself
		/// over IrDA
		/// </summary>
		internal static EndPoint DeviceEndPoint(IrDAEndPoint device_ep)
		{
			if (sDeviceEndPoints != null)
			{
				IPAddress address = new IPAddress(device_ep.DeviceID);
				foreach (IPEndPoint ep in sDeviceEndPoints)
				{
					if (ep.Address.Equals(address)) return ep;
				}
			}
			return device_ep;
		}

		/// <summary> "address:port", e.g. "127.0.0.1:6500"
		/// </summary>
		private static IPEndPoint ParseEndPoint(string s)
		{
			int colon = s.LastIndexOf(':');
			return new IPEndPoint(IPAddress.Parse(s.Substring(0, colon).Trim()), int.Parse(s.Substring(colon + 1), CultureInfo.InvariantCulture));
		}
	}
}
