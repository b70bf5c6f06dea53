namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// Provides SetVitalLimitsEvents of all kinds.
	/// </summary>
	public sealed class SetVitalLimitsEventCollection : Collection_CommonEvent<ISetVitalLimitsEvent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:SetVitalLimitsEventCollection" />.
		/// </summary>
		public SetVitalLimitsEventCollection() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:SetVitalLimitsEventCollection" />.
		/// </summary>
		/// <remarks>The items are copied (shallow).</remarks>
		/// <param name="another">The instance to be copied.</param>
		public SetVitalLimitsEventCollection(SetVitalLimitsEventCollection another) { Add(another); }
	}
}
