/*
 * Shock-failure defibrillator event that keeps the device's 16-bit error code alongside the
 * shockFail event type.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	class HS1ShockFailedEvent : DefibEvent
	{
		ushort mErrorCode;

		public HS1ShockFailedEvent(UInt16 error_code) : base(MonitorEventType.shockFail)
		{
			mErrorCode = error_code;
		}
	}
}
