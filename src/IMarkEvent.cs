namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A mark set by the user, with the readings taken at the time.
	/// </summary>
	public interface IMarkEvent : IMonitorEvent, IVitalReadings
	{
		/// <summary>
		/// Never null: a missing annotation reads as an empty string.
		/// </summary>
		string Annotation { get; }

		/// <summary>
		/// The annotation as recorded, possibly null.
		/// </summary>
		string AnnotationData { get; }
	}
}
