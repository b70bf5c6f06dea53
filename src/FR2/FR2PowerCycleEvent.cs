/*
 * Decodes FR2 power-cycle records from big-endian bytes into a power-on time, a delay loop
 * counter, an EDBT value and the ECG and audio start sectors, reading each at an offset the caller
 * supplies. FR2ContinuedUseEvent fixes those offsets for restart records and shifts the sectors.
 * It also rebases the event onto a supplied epoch and keeps the difference as
 * TimeOffsetAdjustment.
 */
using System;

using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.FR2
{
	internal class FR2PowerCycleEvent : PowerCycleEvent
	{
		protected DateTime mPowerOnTime;
		
		protected int mEDBT0;

		protected int mDelayLoopCounter;

		protected int mEcgSector0;

		protected int mAudioSector0;
		
		public FR2PowerCycleEvent ( MonitorEventType ev_type, byte [] ev_data, int loop_counter_offset, int date_offset, int ecg_sector_offset, int audio_sector_offset )
			: base ( ev_type )
		{
			ByteBuffer buffer = new BigEndianByteBuffer ( ev_data );

			mEDBT0 = FR2Event.EDBT ( ev_data );

			// The date is six consecutive 16-bit fields starting at date_offset: hour, minute,
			// second, day, month and year.
			short hour;
			buffer.GetValueAt ( date_offset, out hour );
			short minute;
			buffer.GetValueAt ( date_offset + 2, out minute );
			short second;
			buffer.GetValueAt ( date_offset + 4, out second );
			short day;
			buffer.GetValueAt ( date_offset + 6, out day );
			short month;
			buffer.GetValueAt ( date_offset + 8, out month );
			short year;
			buffer.GetValueAt ( date_offset + 10, out year );


			// The stored year counts from 1900; out-of-range fields make the DateTime constructor
			// throw.
			year += 1900;

			mPowerOnTime = new DateTime ( year, month, day, hour, minute, second );

			buffer.GetValueAt ( loop_counter_offset, out mDelayLoopCounter );

			// The power-on time is the epoch and the offset is zero, so Timestamp equals
			// PowerOnTime.
			this.SetEventData ( mPowerOnTime, 0, ev_data );

			short sector;

			// A negative offset means the record has no such field, and the sector stays 0.
			if ( ecg_sector_offset >= 0 )
			{
				buffer.GetValueAt ( ecg_sector_offset, out sector );
				mEcgSector0 = sector;
			}

			if ( audio_sector_offset >= 0 )
			{
				buffer.GetValueAt ( audio_sector_offset, out sector );
				mAudioSector0 = sector;
			}
		}

		public FR2PowerCycleEvent ( MonitorEventType ev_type, byte [] ev_data, int loop_counter_offset, int date_offset )
			: this ( ev_type, ev_data, loop_counter_offset, date_offset, -1, -1 )
		{

		}
	

		public DateTime PowerOnTime 
		{ 
			get
			{
				return mPowerOnTime;
			}
		}

		public virtual int TimeOffsetAdjustment 
		{
			get
			{
				return 0;
			}
		}

		public int EDBT0 
		{ 
			get
			{
				return mEDBT0;
			}
		}

		public int EcgSector0 
		{ 
			get
			{
				return mEcgSector0;
			}
		}

		public int AudioSector0 
		{ 
			get
			{
				return mAudioSector0;
			}
		}

		/// <summary>
		/// Sectors are 512-byte units, so sector 3 starts at file byte 1536.
		/// </summary>
		public int EcgFileOffset 
		{ 
			get
			{
				return 512 * mEcgSector0;
			}
		}

		public int AudioFileOffset 
		{ 
			get
			{
				return 512 * mAudioSector0;
			}
		}

	}

	/// <summary>
	/// Restart records use fixed offsets: loop counter 6, date 10, ECG sector 22 and audio sector
	/// 24.
	/// </summary>
	internal class FR2ContinuedUseEvent : FR2PowerCycleEvent
	{
		#region internal methods

		public FR2ContinuedUseEvent ( byte[] ev_data, DateTime epoch, int ecg_sector_adjustment, int audio_sector_adjustment )
			: base ( MonitorEventType.powerCycleRestart, ev_data, 6, 10, 22, 24 )
		{
			AdjustSectors ( ecg_sector_adjustment, audio_sector_adjustment );

			// usb-hid delivery hdr (5 msec per count) is included in the counter value, thus
			// need to take it out
			int usb_hdr_cnt_delay_len = 5 * mEDBT0;

			// With a counter of 100 and EDBT0 of 20, start_time is 3800 and the USB delay is 100,
			// so the power-on time moves forward by 3700 ms.
			int start_time = 3300 + 5 * mDelayLoopCounter;

			DateTime pot_adj_by_count = mPowerOnTime.AddMilliseconds ( start_time - usb_hdr_cnt_delay_len );

			// With a valid epoch, the event is anchored on that epoch and the gap is kept in
			// milliseconds, truncated.
			if ( epoch != IncidentCase.InvalidTime )
			{
				TimeSpan ts = pot_adj_by_count - epoch;
				mOffsetAdjustment = ( int ) ts.TotalMilliseconds;

				pot_adj_by_count = epoch;
			}

			// The offset cancels the shift. Without an epoch the offset is -3700 from the adjusted
			// time, and with one it is the original time minus the epoch, so Timestamp comes back
			// to the decoded power-on time in both cases.
			SetEventData ( pot_adj_by_count, usb_hdr_cnt_delay_len - start_time + mOffsetAdjustment );
		}

		public override int TimeOffsetAdjustment 
		{
			get
			{
				return mOffsetAdjustment;
			}
		}

		/// <summary>
		/// Adds to the current sectors, so repeated calls accumulate.
		/// </summary>
		public void AdjustSectors ( int ecg_sector_adjustment, int audio_sector_adjustment )
		{
			mEcgSector0 += ecg_sector_adjustment;
			mAudioSector0 += audio_sector_adjustment;
		}

		int mOffsetAdjustment;

		#endregion internal methods
	}
}
