namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Error conditions that devices or transports may return.
	/// </summary>
	public enum CommErrorCode : int
	{
		/// <summary> No error </summary>
		OK = 0,
		/// <summary> Operation not completed due to no device </summary>
		NoDevice,
		/// <summary> Operation not completed due to connected device being gone </summary>
		DeviceGone,
		/// <summary> Operation not completed due to device being busy, try again later </summary>
		DeviceBusy,
		/// <summary> Operation not completed due to device service task being busy, try again later </summary>
		ServiceBusy,
		/// <summary> Not completed, device did not match requested one </summary>
		WrongDevice,
		/// <summary> Timed out waiting for response from device, operation aborted </summary>
		TimedOut,
		/// <summary> Request completed, but no data was produced </summary>
		NoData,
		/// <summary> Request aborted by device before completion, partial data if any has been returned </summary>
		DataAbort,
		/// <summary> Device sent bad data, operation rolled back </summary>
		CorruptedData,
		/// <summary> Device, request were fine but there was some unspecified problem </summary>
		Unspecified,
		/// <summary> Program error </summary>
		AppProtocolError,
		/// <summary> The unexpected happened </summary>
		Unexpected,
		/// <summary> Request aborted by user </summary>
		Aborted,
		/// <summary> No connection is open to the device </summary>
		NotConnected,
		/// <summary> Socket errors native error code added to this to give communications error code base </summary>
		CommunicationErrorBase = 100000,
		/// <summary> Largest socket error </summary>
		CommunicationErrorLast = 200000
	}
}
