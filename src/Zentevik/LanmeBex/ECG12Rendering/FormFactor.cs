using Zentevik.LanmeBex.DataSDK.TwelveLead;

namespace Zentevik.LanmeBex.ECG12Rendering
{
	/// <summary>
	/// The form factor of the printer, which decides the size and layout of the report output.  
	/// </summary>
	public enum FormFactor
	{
		/// <summary>
		/// The default is to be paged.
		/// </summary>
		Paged = 0,
		/// <summary>
		/// Paged is 0 and the default; the others follow by position, so inserting a member shifts
		/// stored values.
		/// </summary>
		PagedLetter,
		PagedA4,
		SinglePage,
		PagedHeight80,
		SinglePageHeight80,
	}
}
