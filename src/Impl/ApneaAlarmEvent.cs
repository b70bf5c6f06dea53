/*
 * Apnea alarm carrying an apnea limit and a respiratory rate; it also exposes that rate's value,
 * unit, type and short text directly as its own members.
 */
using System;
using System.Xml.Serialization;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class ApneaAlarmEvent : AlarmEvent, IApneaAlarmEvent
	{
		/// <summary>
		/// Both arguments are required; the rate is rebuilt as a RespiratoryRate from its decimal
		/// value and unit, whatever type was passed in.
		/// </summary>
		public ApneaAlarmEvent ( IMeasurement resp_rate, IMeasurement apnea_limit )
		{
			if ( resp_rate == null )
			{
				throw new System.ArgumentNullException ( "resp_rate" );
			}

			if ( apnea_limit == null )
			{
				throw new System.ArgumentNullException ( "limit" );
			}

			mLimit = apnea_limit;

			mRespRate = new RespiratoryRate ( resp_rate.DecimalValue, resp_rate.Unit );
		}

		/// <summary>
		/// Writes the base data and vital readings, then the limit, and then the stored rate.
		/// </summary>
		public override void Serialize(ErXml.IEvt evt)
		{
			base.Serialize (evt);

			evt.Add ( mLimit );

			// The stored rate is skipped when a respRate measurement was already written among the
			// vital readings, so it never appears twice.
			bool has_rr_as_vital_reading = false;
			foreach ( IMeasurement m in mMeasurements )
			{
				if ( m.TypeOfMeasurement == MeasurementType.respRate )
				{
					has_rr_as_vital_reading = true;
					break;
				}
			}

			if ( !has_rr_as_vital_reading )
			{
				evt.Add ( mRespRate );
			}
		}

		#region IApneaAlarmEvent
		public IMeasurement ApneaLimit
		{
			get
			{
				return mLimit;
			}
		}
		#endregion IApneaAlarmEvent


		#region IRespiratoryRateEvent
		public IRespiratoryRate RespRate
		{
			get
			{
				return mRespRate;
			}
		}
				
		#endregion IRespiratoryRateEvent


		#region IRespiratoryRate, IVital, IMeasurement
		public int Value
		{
			get
			{
				return mRespRate.Value;
			}
		}

		public decimal DecimalValue
		{
			get
			{
				return mRespRate.DecimalValue;
			}
		}


		public MeasurementUnit Unit
		{
			get
			{
				return mRespRate.Unit;
			}
		}

		public MeasurementType TypeOfMeasurement
		{
			get
			{
				return mRespRate.TypeOfMeasurement;
			}
		}

		public string ToShortString()
		{
			return mRespRate.ToShortString ();
		}
		#endregion IRespiratoryRate, IVital, IMeasurement

		
		#region fields

		IMeasurement mLimit;

		IRespiratoryRate mRespRate;

		#endregion fields
	}
}
