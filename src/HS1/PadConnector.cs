using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
	/// <summary>
	///  The HS1_PadConnector decodes event named EVENT_PAD_CONNECTOR in HS1.
	/// </summary>
	internal class HS1_PadConnector : HS1_BaseStruct
	{
		/// <summary>
		/// Constructs and decodes an instance of HS1_PadConnector
		/// </summary>
		/// <param name="ev_data">The event data to decode</param>
		public HS1_PadConnector(byte[] ev_data)
		{
			// Layout: two-byte event name, then a two-byte connector code. Codes above 4 are cast
			// without any check.
			CheckDataLength(4, ev_data);
			EventName = HS1_BaseStruct.DecodeEventName(ev_data);
			int offset = 2;
			Connector = (PadConnector)BigEndian.ToInt16(ev_data, ref offset);
		}


		/// <summary>
		/// Represents the event name.
		/// </summary>
		public readonly HS1EventTypes EventName;

		/// <summary>
		/// Represents the pad connector type.
		/// </summary>
		public readonly PadConnector Connector;

		/// <summary>
		/// This enum defines the type of pad connector.
		/// </summary>
		public enum PadConnector : short
		{
			/// <summary>
			/// An undetermined connector type
			/// </summary>
			connectorTypeUndetermined = 0,
			/// <summary>
			/// A not recognized connector type
			/// </summary>
			connectorTypeNotRecognized,
			/// <summary>
			/// A none connector type
			/// </summary>
			connectorTypeNone,
			/// <summary>
			/// A clinical connector type
			/// </summary>
			connectorTypeClinical,
			/// <summary>
			/// A training connector type.
			/// </summary>
			connectorTypeTraining
		}
	}
}
