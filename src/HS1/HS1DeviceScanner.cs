using System;
using System.Threading;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.IrDA;
using System.Net.Sockets;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	// This class is to solve the OS (BTW stack?) problem when doing a consecutive scan just after a discovery.
	// The problem is that the first thread return fewer information.
	// It has to throttle on consecutive scan attempts to work around this problem.
	static class HS1DeviceScanner
	{
		public static IrDADeviceInfo[] ScanForDevices()
		{
			if (HS1TcpLink.Devices != null) return HS1TcpLink.Devices;
			Throttle ();

			IrDADeviceInfo [] dis = IrDADiscovery.DiscoverDevices();

			return dis;
		}


		static void OnTimerCallback ( object state_obj )
		{
			if ( mGatingEvent != null )
			{
				mGatingEvent.Set ();
			}
			else
			{
				mTimer = null;
			}
		}

		/// <summary>
		/// The first call passes at once. Later calls wait for the next timer tick, or for up to 30
		/// s at most. Without throttling there is no wait at all.
		/// </summary>
		static void Throttle()
		{
			if(mGatingEvent != null)
			{
				mGatingEvent.WaitOne (ThrottleTimeoutTime, false);
			}
		}


		static AutoResetEvent mGatingEvent;
		static Timer mTimer;

		const int DefaultThrottleTime = 3000;
		const int ThrottleTimeoutTime = 30000;
		const int ThrottleMinTime = 1000;
		const int ThrottleMaxTime = 20000;

		static HS1DeviceScanner()
		{
			bool throttle = AppConfigUtil.GetAppSetting(
				"Zentevik.LanmeBex.DataSDK.HS1.HS1DeviceScanner.Throttle", 
				"true") == "true";

			if(throttle)
			{
				int throttle_time;

				string msec = AppConfigUtil.GetAppSetting(
					"Zentevik.LanmeBex.DataSDK.HS1.HS1DeviceScanner.ThrottleMsec");

				if(msec != null)
				{
					try
					{
						throttle_time = int.Parse(msec);
					}
					catch(Exception)
					{
						throttle_time = DefaultThrottleTime;
					}

					// Kept within 1000–20000 ms. A value that won't parse falls back to 3000 ms
					// before this limit is applied.
					throttle_time = Math.Max(ThrottleMinTime, throttle_time);
					throttle_time = Math.Min(ThrottleMaxTime, throttle_time);
				}
				else
				{
					throttle_time = DefaultThrottleTime;
				}

				// Starts signalled, so the first scan doesn't wait.
				mGatingEvent = new AutoResetEvent (true);

				mTimer = new Timer (new TimerCallback (OnTimerCallback), null,
					throttle_time, throttle_time);
			}
		}
	}
}
