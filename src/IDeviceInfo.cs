namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The device that recorded a case.
	/// </summary>
	public interface IDeviceInfo
	{
		string DeviceName { get; }
		string Model { get; }
		string SerialNumber { get; }
		string HardwareVersion { get; }
		string SoftwareVersion { get; }
		string Language { get; }
		string ManufacturingDate { get; }
	}
}
