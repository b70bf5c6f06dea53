namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Filter Constants
	/// </summary>
	internal enum LineFilterType : int
	{
		//line frequency
		LF_None,
		/// <summary>
		/// LF_None is 0 and LF_Unknown 1 by position, so a default value means no line filter, not
		/// unknown.
		/// </summary>
		LF_Unknown,
		LF50,
		LF60,
		LF5060
	}
	internal enum LowPassFilterType : int
	{
		/// <summary>
		/// Members are not in frequency order; LP150 is 1 and LP40 is 3, so compare by name, not by
		/// number.
		/// </summary>
		LP_None=0,
		LP150,
		LP100,
		LP40,
	}

	/// <summary>
	/// Interface to filter
	/// </summary>
	internal interface IFilter
	{
		/// <summary>
		/// The overloads narrow the filtered range: whole array, first len samples, or len samples
		/// from offset.
		/// </summary>
		void Apply(short[] data);

		void Apply(short[] data, int len);

		void Apply(short[] data, int offset, int len);
	}
}
