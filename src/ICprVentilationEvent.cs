namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A ventilation during CPR.
	/// </summary>
	public interface ICprVentilationEvent : ICprEvent
	{
		IMeasurement Dt { get; }
		IMeasurement Dz { get; }
	}
}
