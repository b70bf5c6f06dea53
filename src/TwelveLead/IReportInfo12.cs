namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Defines brief report informations
	/// </summary>
	internal interface IReportInfo12
	{
		/// <summary>
		/// Number of rows
		/// </summary>
		int NRows { get; }
		/// <summary>
		/// Number of columns
		/// </summary>
		int NColumns { get; }
		/// <summary>
		/// Number of rhythm channels
		/// </summary>
		int NRhythms { get; }
		/// <summary>
		/// Printing speed usually 25mm/sec
		/// </summary>
		int Speed { get; }
		/// <summary>
		/// Printing speed with unit
		/// </summary>
		string SpeedAndUnit { get; }
		/// <summary>
		/// Lead gain with unit
		/// </summary>
		string LeadGainAndUnit { get; }
		/// <summary>
		/// Lead gain with unit and a label "Gain"
		/// </summary>
		string LeadGainWithLabelAndUnit { get; }
		/// <summary>
		/// Group gain with unit
		/// </summary>
		string GroupGainAndUnit { get; }
		/// <summary>
		/// Group gain with unit and a label "Gain"
		/// </summary>
		string GroupGainWithLabelAndUnit { get; }
		/// <summary>
		/// True = time sequential, False = simutaneous
		/// </summary>
		bool TimeSequential { get; }
	}
}
