/*
 * Blood-pressure triples. BP3 holds optional systolic, diastolic and mean measurements plus their
 * source, and BP3Event wraps any IBP3 as a monitor event. InvasiveBP3Event marks the invasive
 * kind, and NBP3 fixes the source to NBP and adds how long the reading took. Short text is
 * systolic/diastolic with an optional mean in parentheses, followed by the unit.
 */
using System;
using System.Xml.Serialization;

using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class BP3 : IBP3
	{
		public BP3 ( BPSource src, IMeasurement systolic, IMeasurement diastolic, IMeasurement mean )
		{
			// Any one or two of the three may be null, but not all three.
			if ( systolic == null && diastolic == null && mean == null)
			{
				throw new ArgumentException ( "must have at least one bp3 measurement" );
			}

			mSource = src;

			mSystolic = systolic;
			mDiastolic = diastolic;
			mMean = mean;
		}

		/// <summary>
		/// The copy shares the same measurement references rather than duplicating them.
		/// </summary>
		public BP3 ( BP3 another )
		{
			if ( another == null )
			{
				throw new ArgumentNullException ( "copy ctor cannot copy from null object" );
			}

			mSystolic = another.mSystolic;
			mDiastolic = another.mDiastolic;
			mMean = another.mMean;

			mSource = another.mSource;
		}

		#region IBP3
		public IMeasurement Systolic
		{
			get
			{
				return mSystolic;
			}
		}

		public IMeasurement Diastolic
		{
			get
			{
				return mDiastolic;
			}
		}


		public IMeasurement Mean
		{
			get
			{
				return mMean;
			}
		}


		public BPSource Source
		{
			get
			{
				return mSource;
			}
		}

		/// <summary>
		/// For example "120/80(93)", followed by the string form of Unit.
		/// </summary>
		public string ToShortString() 
		{
			return ValuesString + Unit;
		}

		#endregion IBP3

		#region BP3 specific - internal
		/// <summary>
		/// A missing systolic or diastolic prints "-", and a missing mean is left out, so systolic
		/// 120 with mean 90 gives "120/-(90)".
		/// </summary>
		internal string ValuesString
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();

				if ( mSystolic != null )
				{
					sb.Append ( mSystolic.DecimalValue );
				}
				else
				{
					sb.Append ( "-" );
				}

				sb.Append ( "/" );

				if ( mDiastolic != null )
				{
					sb.Append ( mDiastolic.DecimalValue );
				}
				else
				{
					sb.Append ( "-" );
				}

				if ( mMean != null )
				{
					sb.Append ( "(" );
					sb.Append ( mMean.DecimalValue );
					sb.Append ( ")" );
				}

				return sb.ToString ();
			}
		}

		/// <summary>
		/// Takes the unit from the first present value, in the order systolic, diastolic, mean; the
		/// other units are not compared.
		/// </summary>
		internal MeasurementUnit Unit
		{
			get
			{
				if ( mSystolic != null )
				{
					return mSystolic.Unit;
				}

				if ( mDiastolic != null )
				{
					return mDiastolic.Unit;
				}

				if ( mMean != null )
				{
					return mMean.Unit;
				}

				return MeasurementUnit.none;
			}
		}

		#endregion BP3 specific - internal


		#region fields

		IMeasurement mSystolic;

		IMeasurement mDiastolic;

		IMeasurement mMean;


		BPSource mSource;

		#endregion fields
	}


	internal class BP3Event : MonitorEvent, IBP3
	{
		public BP3Event ( IBP3 bp3 )
			: base ()
		{
			if ( bp3 == null )
			{
				throw new ArgumentNullException ( "bp3" );
			}
			mBP3 = bp3;
		}
		#region IBP3
		public IMeasurement Systolic
		{
			get
			{
				if ( mBP3 != null )
				{
					return mBP3.Systolic;
				}

				return null;
			}
		}

		public IMeasurement Diastolic
		{
			get
			{
				if ( mBP3 != null )
				{
					return mBP3.Diastolic;
				}

				return null;
			}
		}


		public IMeasurement Mean
		{
			get
			{
				if ( mBP3 != null )
				{
					return mBP3.Mean;
				}

				return null;
			}
		}


		public BPSource Source
		{
			get
			{
				if ( mBP3 != null )
				{
					return mBP3.Source;
				}

				return BPSource.unspecific;
			}
		}

		public string ToShortString()
		{
			return mBP3.ToShortString ();
		}
		#endregion IBP3


		/// <summary>
		/// Writes the base event data, then the wrapped triple.
		/// </summary>
		public override void Serialize(ErXml.IEvt evt)
		{
			base.Serialize ( evt );

			evt.Add ( mBP3 );
		}



		/// <summary>
		/// Fills the event type's caption format with the triple's short text.
		/// </summary>
		public override string FormatCaption ()
		{
			return string.Format ( CaptionFormatString, mBP3.ToShortString () );
		}

		IBP3 mBP3;
	}

	internal class InvasiveBP3Event : BP3Event, IInvasiveBP3Event
	{
		public InvasiveBP3Event ( IBP3 bp3 ) : base ( bp3 ) { }
	}

	internal class NBP3 : BP3, INBP3
	{
		public NBP3 ( IMeasurement systolic, IMeasurement diastolic, IMeasurement mean, int time_taken_ms )
			: base ( BPSource.NBP, systolic, diastolic, mean )
		{
			mTimeTakenMS = time_taken_ms;
		}

		/// <summary>
		/// Copies the elapsed time along with the shared measurements.
		/// </summary>
		public NBP3 ( NBP3 another ) : base ( another )
		{
			mTimeTakenMS = another.mTimeTakenMS;
		}

		#region NBP3 specific
		public int TimeTakenMS
		{
			get
			{
				return mTimeTakenMS;
			}
		}
		#endregion NBP3 specific

		int mTimeTakenMS;
	}
}
