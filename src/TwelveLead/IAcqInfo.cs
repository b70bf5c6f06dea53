using System;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	/// <summary>
	/// Defines the acquisition and device parameters
	/// </summary>
	internal interface IAcqInfo
	{
		/// <summary>
		/// Date and time as DateTime object
		/// </summary>
		System.DateTime AcqDateTime { get; }
		/// <summary>
		/// Coded date string
		/// </summary>
		string AcqDate { get; }
		/// <summary>
		/// Coded time string
		/// </summary>
		string AcqTime { get; }

		/// <summary>
		/// Device name and group like "MRx-Standard", "HS-5", "MRx-Advanced"
		/// </summary>
		string Device { get; }

		/// <summary>
		/// Device Institution ID
		/// </summary>
		string InstId { get; }
		/// <summary>
		/// Device Institution Name, deprecated, please use Institution instead.
		/// </summary>
		string InstName { get; }
		/// <summary>
		/// Institution name, which is the normalized version InstId and replaces InstName.
		/// <remarks>
		/// According to the standard the institution of an acquistion is supposed to be a menu item which means that it is 
		/// chosen from a list and not free entry.  Therefore this item will always be identical to the InstName field.
		/// </remarks>
		/// </summary>
		string Institution { get; }
		/// <summary>
		/// Institution Location ID (as defined by department)
		/// </summary>
		string InstLocId { get; }
		/// <summary>
		/// Institution Department ID (as defined by department)
		/// </summary>
		string DeptId { get; }
		/// <summary>
		/// Room number in the facility
		/// </summary>
		string Room { get; }
		/// <summary>
		/// Operator nem
		/// </summary>
		string Operator { get; }
		/// <summary>
		/// Ordering doctor
		/// </summary>
		string OrderedBy { get; }
		/// <summary>
		/// Full device id, unique identifier composed of device name and device serial number
		/// </summary>
		string FullDeviceId { get; }
	}
}
