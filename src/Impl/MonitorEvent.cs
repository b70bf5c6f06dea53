/*
 * Base class for monitor events. It holds an event type, an epoch with a millisecond offset from
 * it, raw data and a caption built lazily. The type can move from unknown to one value only, and
 * setting it also decides whether the event counts as internal. Timestamp is the epoch plus the
 * offset, and it throws while the epoch is invalid. Names and caption formats come from static
 * resource lookups keyed by the type name, and subclasses override FormatCaption and Serialize to
 * add their own content.
 */
using System;
using System.Xml.Serialization;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
{
	internal class MonitorEvent : IMonitorEvent, IMonitorEvent_Internal
	{
		public MonitorEvent ()
		{
		}

		public MonitorEvent ( MonitorEventType t )
			: this ()
		{
			SetEventType ( t );
		}

		protected void SetEventType ( MonitorEventType t )
		{
			// Setting a second, different type is logged and ignored; repeating the same type is
			// allowed.
			if ( mEventType != MonitorEventType.unknown && mEventType != t )
			{
				TraceLog.LogError ( "Program logic error, setting event to type {0} while it is already set to {1}", t, mEventType );
				return;
			}
			mEventType = t;
			// An event is internal if its type is in the list below or if the object implements
			// IProprietaryEvent.
			mIsInternalEvent = IsOfInternalEventType ( t ) || this is IProprietaryEvent;
		}

		static bool IsOfInternalEventType ( MonitorEventType t )
		{
			switch ( t )
			{
				case MonitorEventType.bufferFull:
				case MonitorEventType.shockDecision:
				case MonitorEventType.noShockDecision:
				case MonitorEventType.endPreCharge:
				case MonitorEventType.endFullCharge:
				case MonitorEventType.batteryLow:
				case MonitorEventType.startPreCharge:
				case MonitorEventType.startFullCharge:
				case MonitorEventType.unknown:
					return true;
				default:
					return false;
			}
		}

		

		#region fields

		int mMilliseconds;
		byte[] mData;

		DateTime mEpoch = DateTime.MinValue;
		MonitorEventType mEventType = MonitorEventType.unknown;
		string mCaption;
		/// <summary>
		/// Starts as true, which matches the unknown type, until a type is set.
		/// </summary>
		bool mIsInternalEvent = true;

		#endregion fields

		#region IMonitorEvent_Internal
		public int Milliseconds 
		{
			get
			{
				return mMilliseconds;
			}
		}

		public DateTime Timestamp
		{
			get 
			{
				if ( !TimestampIsValid )
				{
					ApplicationException ex = new ApplicationException ( "Incident time not set" );
					TraceLog.LogException ( ex );

					throw ex;
				}

				// An epoch with an offset of -3700 gives a time 3.7 seconds before that epoch.
				return mEpoch.AddMilliseconds ( mMilliseconds );
			}
		}

		public bool TimestampIsValid 
		{ 
			get
			{
				return !IncidentCase.TimeIsInvalid(mEpoch);
			}
		}

		public byte [] InternalData 
		{ 
			get
			{
				return null;
			}
		}

		public virtual MonitorEventType TypeOfEvent 
		{ 
			get
			{
				return mEventType;
			}
		}

		public string Caption 
		{ 
			get
			{
				// FormatCaption runs on first read and its result is cached; if it returns null,
				// it runs again on the next read.
				if ( mCaption == null )
				{
					SetCaptionString( FormatCaption () );
				}

				return mCaption;
			}
		}

		#endregion IMonitorEvent_Internal

		public void SetEventData ( DateTime epoch, int event_time )
		{
			mEpoch = epoch;
			mMilliseconds = event_time;
		}

		public void SetEventData ( DateTime epoch, int event_time, byte [] data )
		{
			mEpoch = epoch;
			mMilliseconds = event_time;
			mData = data;
		}

		public void SetEventData ( DateTime epoch, int event_time, byte [] data, MonitorEventType ev_type )
		{
			SetEventData ( epoch, event_time, data );
			SetEventType ( ev_type );
		}

		/// <summary>
		/// Names are matched case-insensitively, and an unrecognised name becomes unknown instead
		/// of throwing.
		/// </summary>
		public void SetEventData ( DateTime epoch, int event_time, byte [] data, string ev_type )
		{
			MonitorEventType met = MonitorEventType.unknown;
			try
			{
				met = ( MonitorEventType ) Enum.Parse ( typeof ( MonitorEventType ), ev_type, true );
			}
			catch ( Exception ) {}

			SetEventData ( epoch, event_time, data, met );
		}

		public void SetCaptionString ( string caption )
		{
			mCaption = caption;
		}

		public bool IsInternalEvent
		{
			get
			{
				return mIsInternalEvent;
			}
			set
			{
				mIsInternalEvent = value;
			}
		}

		public DateTime Epoch
		{
			get
			{
				return mEpoch;
			}
		}

		public string MonitorEventName 
		{
			get 
			{
				return sEventNameRscMgr.GetString ( mEventType.ToString () );
			}
		}

		public string CaptionFormatString 
		{
			get
			{
				string type = mEventType.ToString ();

				string format_string = sCaptionFormatStringRscMgr.GetStringNoDefault ( type );
				// Falls back to the plain event name when the type has no caption format of its
				// own.
				if ( format_string == null )
				{
					format_string = sEventNameRscMgr.GetString ( type );
				}

				return format_string;
			}
		}

		public virtual string FormatCaption ()
		{
			return MonitorEventName;
		}

		#region DOM Para 4.7.3.5.15 .7 Monitor Event Data

		public virtual void Serialize(IEvt evt)
		{
		}


		#endregion DOM Para 4.7.3.5.15 .7 Monitor Event Data

		/// <summary>
		/// Events that are not MonitorEvents count as not internal, so filters using this method
		/// keep them.
		/// </summary>
		public static bool NotInternalEvent ( IMonitorEvent ev )
		{
			var me = ev as MonitorEvent;
			return me == null || !me.IsInternalEvent;
		}

        static RM sEventNameRscMgr = new EventNameRM ();
        static RM sCaptionFormatStringRscMgr = new EventCaptionFormatStringRM ();
    }

	internal class PowerCycleEvent : MonitorEvent, IPowerCycleEvent
	{
		public PowerCycleEvent ( MonitorEventType t ) : base ( t ) { }
	}
}
