namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// An immutable pair of a line type and a position.
	/// </summary>
	internal class FeatureLine
	{
		private FeatureLineType mLineType;
		private float mLinePosition;

		public FeatureLine(FeatureLineType line_type, float position)
		{
			mLineType = line_type;
			mLinePosition = position;
		}

		/// <summary>
		/// Line type accessor.
		/// </summary>
		public FeatureLineType LineType
		{
			get { return mLineType; }
		}

		/// <summary>
		/// Line position accessor.
		/// </summary>
		public float LinePosition
		{
			get { return mLinePosition; }
		}
	}
}
