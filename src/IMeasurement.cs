namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// A value with its unit and the kind of quantity it measures.
	/// </summary>
	public interface IMeasurement
	{
		MeasurementType TypeOfMeasurement { get; }
		MeasurementUnit Unit { get; }
		decimal DecimalValue { get; }

		/// <summary>
		/// DecimalValue truncated toward zero.
		/// </summary>
		int Value { get; }

		string ToShortString();
	}
}
