using System;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	/// <summary>
	/// Represents the energy selection of a defibrillation event.
	/// </summary>
	/// <remarks>
	/// More specific type of DefibEvent that used for EnergySelect event type
	/// with specific implementation of IMonitorEvent methods
	/// </remarks>
	internal class EnergySelectEvent : DefibEvent, IEnergySelectEvent
	{
		#region public members

		/// <summary>
		/// energy must be non-null and of type energy. The failure is logged before it is thrown.
		/// </summary>
		public EnergySelectEvent(Measurement energy)
			: base(MonitorEventType.energySelect)
		{
			if (energy == null)
			{
				Exception e = new ArgumentNullException("energy", "energy is required for EnergySelectEvent");
				TraceLog.LogException(e);
				throw e;
			}
			if (energy.TypeOfMeasurement != MeasurementType.energy)
			{
				Exception e = new IncompatibleMeasurementException(
					"EnergySelectEvnet takes only {0}, but got {1}",
					MeasurementType.energy,
					energy.TypeOfMeasurement);
				TraceLog.LogException(e);
				throw e;
			}
			mEnergy = energy;
		}
		#endregion

		#region protected/private members
		private Measurement mEnergy;

		#endregion

		#region IEnergySelectEvt Members

		public IMeasurement Energy
		{
			get
			{
				return mEnergy;
			}
		}
		#endregion

		#region IMonitorEvt Members

		public override void Serialize(Zentevik.LanmeBex.DataSDK.ErXml.IEvt evt)
		{
			base.Serialize(evt);
			// The energy value is written after the base event and its vital readings.
			if (mEnergy != null) evt.Add(mEnergy);
		}
		#endregion
	}
}
