using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using Zentevik.LanmeBex.DataSDK.ErXml;




using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.MRx;





namespace Zentevik.LanmeBex.DataSDK.ErXml {
	/// <remarks/>
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class eventListEvt : IEvt {

		private eventListEvtWaveFormRef waveFormRefField;

		private eventListEvtParam[] paramField;

		private eventListEvtAudioSegRef audioSegRefField;

		private string typeField;

		private long msecsField;

		private string captionField;

		private string measModeField;

		/// <remarks/>
		public eventListEvtWaveFormRef waveFormRef {
			get {
				return this.waveFormRefField;
			}
			set {
				this.waveFormRefField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("param")]
		public eventListEvtParam[] param {
			get {
				return this.paramField;
			}
			set {
				this.paramField = value;
			}
		}

		/// <remarks/>
		public eventListEvtAudioSegRef audioSegRef {
			get {
				return this.audioSegRefField;
			}
			set {
				this.audioSegRefField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long msecs {
			get {
				return this.msecsField;
			}
			set {
				this.msecsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string caption {
			get {
				return this.captionField;
			}
			set {
				this.captionField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string measMode {
			get {
				return this.measModeField;
			}
			set {
				this.measModeField = value;
			}
		}


		private DateTime? mEpoch = null;

		private List<eventListEvtParam> mParams = null;

		#region inner logic
		/// <summary>
		/// public to allow for the default Xml serialization
		/// </summary>
		public eventListEvt() {
		}

		internal eventListEvt( IMonitorEvent e ) {
			this.typeField = e.TypeOfEvent.ToString();
			this.msecsField = e.Milliseconds;
			this.captionField = e.Caption;

			IMonitorEvent_Internal i = e as IMonitorEvent_Internal;
			if ( null != i ) {
				i.Serialize( this );
				if ( null != mParams && 0 != mParams.Count ) {
					paramField = mParams.ToArray();
				}
			}
		}

		private void CreateParamCollection() {
			if ( null == mParams ) {
				mParams = new List<eventListEvtParam>();
			}
		}
		void IEvt.Add( string name ) {
			CreateParamCollection();
			eventListEvtParam p = new eventListEvtParam();
			p.type = name;
			mParams.Add( p );
		}

		void IEvt.Add( IMeasurement mea ) {
			CreateParamCollection();
			eventListEvtParam p = new eventListEvtParam();
			p.type = mea.TypeOfMeasurement.ToString();
			p.value = XmlConvert.ToString( mea.DecimalValue );
			p.units = mea.Unit.ToString();
			mParams.Add( p );
		}
		void IEvt.Add( IBP3 bp3 ) {
			if ( bp3.Source == BPSource.NBP ) {
				AddNBP3( bp3 );
				return;
			}
			CreateParamCollection();
			AddBP( "bpS", bp3.Systolic, bp3.Source );
			AddBP( "bpD", bp3.Diastolic, bp3.Source );
			AddBP( "bpM", bp3.Mean, bp3.Source );

		}

		void IEvt.Add( string name, DateTime val ) {
			CreateParamCollection();
			eventListEvtParam p = new eventListEvtParam();
			p.type = name;
			p.value = XmlConvert.ToString( val, XmlDateTimeSerializationMode.RoundtripKind );
			mParams.Add( p );
		}

		void IEvt.Add<T>( ErXmlParamType p_type, T val ) {
			( this as IEvt ).Add<T>( p_type.ToString(), val );
		}
		void IEvt.Add<T>( string name, T val ) {
			CreateParamCollection();
			eventListEvtParam p = new eventListEvtParam();
			p.type = name;
			p.value = val.ToString();
			mParams.Add( p );
		}
		void IEvt.Add<T>( string name, T val, MeasurementUnit unit )
		{
			CreateParamCollection();
			eventListEvtParam p = new eventListEvtParam();
			p.type = name;
			p.value = Convert.ToString( val, System.Globalization.CultureInfo.InvariantCulture );
			p.units = unit.ToString();
			mParams.Add( p );
		}

		void IEvt.Add( SerializationPassThruEventParams ps ) {
			if ( null != ps && 0 != ps.Count ) {
				CreateParamCollection();
				mParams.AddRange( ps );
			}
		}

		private void AddNBP3( IBP3 bp3 ) {
			IEvt self = this as IEvt;
			CreateParamCollection();
			if ( null != bp3.Systolic ) {
				self.Add<decimal>( "nbpS", bp3.Systolic.DecimalValue, bp3.Systolic.Unit );
			}
			if ( null != bp3.Diastolic ) {
				self.Add<decimal>( "nbpD", bp3.Diastolic.DecimalValue, bp3.Diastolic.Unit );
			}
			if ( null != bp3.Mean ) {
				self.Add<decimal>( "nbpM", bp3.Mean.DecimalValue, bp3.Mean.Unit );
			}
			INBP3 i = bp3 as INBP3;
			if ( null != i ) {
				self.Add<int>( "nbpTime", i.TimeTakenMS );
			}
		}
		private void AddBP( string bp_type, IMeasurement mea, BPSource src ) {
			if ( null != mea ) {
				eventListEvtParam p = new eventListEvtParam();
				p.type = bp_type;
				p.value = XmlConvert.ToString( mea.DecimalValue );
				p.units = mea.Unit.ToString();
				p.measLabel = BPUtility.ToString( src );
				mParams.Add( p );
			}
		}
		#endregion
		internal eventListEvtParam FindParam( ErXmlParamType param_type ) {
			return FindParam( param_type.ToString() );
		}
		internal eventListEvtParam FindParam( string param_type ) {
			if ( paramField != null && param_type != null ) {
				foreach ( eventListEvtParam p in paramField ) {
					if ( param_type.Equals( p.type ) )
						return p;
				}
			}
			return null;
		}

		internal eventListEvtParam FindParam( MeasurementType t ) {
			return FindParam( t.ToString() );
		}
		internal IMeasurement FindMeasurement( MeasurementType t ) {
			eventListEvtParam p = FindParam( t );
			if ( null != p ) {
				// decimal
				try {
					string val = p.value;
					if ( null != val ) {
						decimal dec_val = XmlConvert.ToDecimal( val );
						MeasurementUnit? un = p.Unit;
						if ( un.HasValue ) {
							return new Measurement( dec_val, un.Value, t );
						}
					}
				} catch ( Exception e ) {
					// failed decimal conversion
					TraceLog.LogError( "Error converted decimal value '{0}' from param {1} in event {2}, exception {3}", p.value, p.type, this.typeField, e );
				}
			}
			return null;
		}


		internal bool? GetBooleanParam( string p_type ) {
			bool? ret = null;

			if ( p_type != null && paramField != null ) {
				eventListEvtParam p = FindParam( p_type );
				if ( p != null ) {
					if ( string.IsNullOrEmpty( p.value ) ) {
						// a special case for empty string: the value exist, but parsed to false
						ret = false;
					} else {
						// check both as a number or as a string 'true'
						// note: number of <0 is also true, otherwise XmlConvert.ToBoolean should work ...
						try {
							int i = int.Parse( p.value );
							ret = ( 0 != i );
						} catch ( Exception ) {
							ret = 0 == string.Compare( "true", p.value, true );
						}
					}
				}
			}
			return ret;
		}

		internal bool? GetBooleanParam( string p_type, string value_string, bool not_of_value ) {
			bool? ret = null;
			if ( null != p_type && null != value_string && null != paramField ) {
				eventListEvtParam p = FindParam( p_type );
				if ( p != null ) {
#pragma warning disable 168
                    ret = value_string == p.value ^ not_of_value;
#pragma warning restore 168
				}
			}
			return ret;
		}

		internal bool? GetBooleanByParams( string true_string, string false_string ) {
			bool? ret = null;
			eventListEvtParam p = FindParam( true_string );
			if ( null != p ) {
				ret = true;
			} else {
				p = FindParam( false_string );
				if ( null != p ) {
					ret = false;
				}
			}
			return ret;
		}
		internal string GetStringParam( ErXmlParamType p_type ) {
			return GetStringParam( p_type.ToString() );
		}
		internal string GetStringParam( string p_type ) {
			string ret = null;
			eventListEvtParam p = FindParam( p_type );
			if ( null != p ) {
				ret = p.value;
			}
			return ret;
		}
		internal int? GetIntegerParam( string p_type ) {
			int? ret = null;

			eventListEvtParam p = FindParam( p_type );
			if ( p != null ) {
				try {
					string val = p.value;
					if ( null != val ) {
						ret = XmlConvert.ToInt32( val );
					}
				} catch ( Exception e ) {
					TraceLog.LogError( "Error converted int value '{0}' from param {1} in event {2}, exception {3}", p.value, p_type, this.typeField, e );

				}
			}
			return ret;

		}

		internal decimal? GetDecimalParam( string p_type ) {
			decimal? ret = null;

			eventListEvtParam p = FindParam( p_type );
			if ( p != null ) {
				// decimal
				try {
					string val = p.value;
					if ( null != val ) {
						ret = XmlConvert.ToDecimal( val );
					}
				} catch ( Exception e ) {
					// failed decimal conversion
					TraceLog.LogError( "Error converted decimal value '{0}' from param {1} in event {2}, exception {3}", p.value, p_type, this.typeField, e );
				}
			}
			return ret;
		}

		internal DateTime? GetDateTimeParam( string p_type ) {
			DateTime? ret = null;
			eventListEvtParam p = FindParam( p_type );
			if ( null != p ) {
				try {
					string val = p.value;
					if ( null != val ) {
						ret = XmlConvert.ToDateTime( val, XmlDateTimeSerializationMode.RoundtripKind );
					}
				} catch ( Exception e ) {
					// failed datetime conversion
					TraceLog.LogError( "Error converted DateTime value '{0}' from param {1} in event {2}, exception {3}", p.value, p_type, this.typeField, e );
				}
			}
			return ret;
		}


		internal void Serialize( ILD_Serializer buffer ) {
			MonitorEventType? evt_type = ERBinaryUtil.ExactCast<MonitorEventType>( type );
			if ( !evt_type.HasValue ) {
				TraceLog.LogWarning( "Binary ErXml serialization, unknown event type '{0}', ignore", type );
				return;
			}
			buffer.Begin( (short)evt_type.Value );
			buffer.Append( ErXmlEventAttr.erx_msecs, msecs );
			if ( null != measMode ) {
				ERBinaryUtil.Serialize<ErXmlMeasModeType>( measMode, buffer );
			}
			if ( null != param ) {
				foreach ( eventListEvtParam p in param ) {
					p.Serialize( buffer );
				}
			}
			buffer.End();
		}

		// return null if we miss msecs - required field
		internal static eventListEvt Deserialize( MonitorEventType ev_type, byte[] buf, ERBinaryHeader hdr ) {
			eventListEvt evt = new eventListEvt();
			evt.type = ev_type.ToString();

			bool msecs_found = false;
			List<eventListEvtParam> params_l = new List<eventListEvtParam>();
			int i = 0;
			int len_excl_hdr = buf.Length; // also the end point for left over not to have a problem
			while ( i <= len_excl_hdr - ERBinaryHeader.TLByteLength ) {
				// get T and L
				short id = hdr.ToInt16( buf, i );
				short len = hdr.ToInt16( buf, i + 2 );
				if ( len < ERBinaryHeader.TLByteLength || i + len > len_excl_hdr ) {
					TraceLog.LogWarning( "invalid length {0} for param {1}({1:x}) Evt {2}", len, id, ev_type );
					break;
				}
				if ( (short)ErXmlEventAttr.erx_msecs == id ) {
					int ms;
					if ( ERBinaryUtil.GetValue( buf, i + ERBinaryHeader.TLByteLength, len - ERBinaryHeader.TLByteLength, hdr, out ms ) ) {
						evt.msecs = ms;
						msecs_found = true;
					} else {
						TraceLog.LogWarning( "Deserialize evt {0}({0:x}) msecs returned no value  at offset {1} in {2}", ev_type, i, Common.ByteBuffer.ToHexDump( buf ) );
					}
				} else {
					ErXmlParamType? p_type = ERBinaryUtil.ExactCast<ErXmlParamType>( id );
					if ( null != p_type ) {
						eventListEvtParam p = eventListEvtParam.Deserialize( p_type.Value, buf, i + ERBinaryHeader.TLByteLength, len - ERBinaryHeader.TLByteLength, hdr );
						if ( null != p ) {
							params_l.Add( p );
						} else {
							TraceLog.LogWarning( "Deserialize param {0}({0:x}) starting at offset {1} yielded none {2}", p_type, i, Common.ByteBuffer.ToHexDump( buf ) );
						}
					} else {
						// try measMode
						ErXmlMeasModeType? mm_type = ERBinaryUtil.ExactCast<ErXmlMeasModeType>( id );
						if ( null != mm_type ) {
							evt.measModeField =  mm_type.Value.ToString();
						} else {
							TraceLog.LogWarning( "id {0} not recognized within Evt {1}", id, ev_type );
						}
					}
				}
				// next - promise progress
				i += len;
			} // while
			if ( msecs_found ) {
				evt.param = params_l.ToArray();
				return evt;
			} else {
				TraceLog.LogWarning( "Deserialize evt {0}({0:x}), found no msecs attribute in {1}", ev_type, Common.ByteBuffer.ToHexDump( buf ) );
				return null;
			}
		}
		#region IMonitor::IEvt support

		internal DateTime Epoch {
			set { mEpoch = value; }
		}

		internal Measurement GetMRxMeasurementParam(MeasurementType t)
		{
			Measurement mm = null;
			eventListEvtParam p = FindParam(t);
			mm = ParseMRxMeasurement(t, p);
			return mm;
		}

		internal Measurement GetMRxMeasurementParam(string param_type, MeasurementType t)
		{
			Measurement mm = null;
			eventListEvtParam p = FindParam(param_type);
			mm = ParseMRxMeasurement(t, p);
			return mm;
		}

		internal static Measurement ParseMRxMeasurement(MeasurementType t, eventListEvtParam p)
		{
			Measurement mm = null;
			if (p != null && p.value!=null && "-?-" != p.value ) {
				// decimal
				try {
					decimal val = XmlConvert.ToDecimal(p.value);
					if (p.units != null) {
						MeasurementUnit unit = (MeasurementUnit)Enum.Parse(typeof(MeasurementUnit), p.units, true);
						mm = new Measurement(val, unit, t);
					}
				} catch (Exception e) {
					// failed parsing conversion
					TraceLog.LogError("Error parsing MRx event param {0} as measurement type {1}, exception {2}", p, t, e);
				}
			}
			return mm;
		}

		internal EtCO2Measurement GetMRxEtCO2inCO2Event() {
			string etco2_type = MeasurementType.etco2.ToString();
			bool is_enable_analyzer = true; // recorded pre r8.4, and no "machineMode" ...
			EtCO2Measurement etco2 = null;
			try {
				for ( int i = 0; i < paramField.Length; i++ ) {
					eventListEvtParam p = paramField[i];
					if ( p.type == etco2_type && ( p.value != "-?-" ) ) {
						// have etco2
						decimal val = (decimal)XmlConvert.ToInt32( p.value );
						if ( p.units == null ) {
							// if we do have etco2 but - then the analyzer is not enable
							is_enable_analyzer = ( 0 != val );
						} else {
							MeasurementUnit? un = p.Unit;
							if ( un.HasValue ) {
								etco2 = new EtCO2Measurement( val, un.Value );
							}
						}
					}
				}
			} catch ( Exception ) {
			}
			if ( ( null != etco2 ) && is_enable_analyzer ) {
				return etco2;
			}
			return null;
		}

		internal int GetECGLead() {
			// ... lead
			string lead = GetStringParam( "ecgLead" );
			if ( null != lead ) {
				int? mapped = MRxECGLeadLUT.Lookup( lead );
				if ( !mapped.HasValue ) {
					return ECGLeadLUT.LookupAsciiName(lead);
				}
				return mapped.Value;
			}
			return 0; // unknown
		}

		internal BPType? GetMRxBPType() {
			// if has alarmSource - serialize as either NBP or IBP
			// note: no distincion for allarms in ff24 beta 4
			string alarm_src = GetStringParam( "alarmSource" );
			return MRxNBPAlarmSourceLUT.Lookup( alarm_src );
		}
		
		internal BP1Measurement GetMRxNBP1Measurement() {
            Measurement bloodp = GetMRxMeasurementParam( "NBP", MeasurementType.bp );
			return ( null == bloodp ) ? null : new BP1Measurement( bloodp.Value, bloodp.Unit );
		}
		internal BP1Measurement GetMRxNBP1Measurement( BPType t ) {
			eventListEvtParam p = null;
			if ( t == BPType.systolic ) {
				p = FindParam( "nbpS" );
			} else if ( t == BPType.diastolic ) {
				p = FindParam( "nbpD" );
			} else if ( t == BPType.mean ) {
				p = FindParam( "nbpM" );
			} else {
				// something went wrong ...
				return null;
			}
			if ( null != p ) {
                Measurement m = ParseMRxMeasurement(MeasurementType.bp, p);
				if (m!=null) {
					return new BP1Measurement( m.Value, m.Unit );
				}
				return null;
			} else { // ... decomposing the nbp from "S/D" format to S,D,M
                NBP3 quad = GetMRxNBPQuad();
				if ( null != quad ) {
					switch ( t ) {
						case BPType.systolic :
							return new BP1Measurement( quad.Systolic );
						case BPType.diastolic:
							return new BP1Measurement( quad.Diastolic );
						case BPType.mean :
							return new BP1Measurement( quad.Mean );
						}
				}
			}
			return null;
		}

        internal NBP3 GetMRxNBPQuad() {
            // find the param
            if ( null != paramField ) {
                foreach ( eventListEvtParam p in paramField ) {
                    if ( 0 == "nbp".CompareTo( p.type ) ) {
                        int sys_id = 0;    // [0] = 122
                        int dia_id = 0;    // [1] = 80
                        int mean_id = 0;   // [2] = 107
                        int min_id = 0;    // [4] = 36
                        int sec_id = 0;    // [5] = 12
                        try {
                            string[] nums = p.value.Split( new char[] { '/', ' ', '(', ')', ':' } );
                            if ( 5 > nums.Length ) {
                                return null;
                            }
                            // all of this need to filled
                            int i = 0;
                            for ( int j = 0; j < nums.Length && i < 5; j++ ) {
                                if ( 0 == nums[j].Length ) {
                                    continue; // the split listed options with space
                                }
                                int v = int.Parse( nums[j] );
                                if ( v < 0 ) {
                                    return null;
                                }
                                switch ( i ) {
                                    case 0:
                                        sys_id = v;
                                        break;
                                    case 1:
                                        dia_id = v;
                                        break;
                                    case 2:
                                        mean_id = v;
                                        break;
                                    case 3:
                                        min_id = v;
                                        break;
                                    case 4:
                                        sec_id = v;
                                        break;
                                }
                                // progress
                                i++;
                            }
                            if ( 5 == i ) {
								int min = ( min_id * 60 + sec_id );
								if ( mEpoch.HasValue ) {
									// time, need adjusting: since msec are relative, we need diff
									int mep = mEpoch.Value.Hour * 60 + mEpoch.Value.Minute;
									if ( min < mep ) {
										min += 24 * 60; // wrapped around
									}
									min -= mep;
								}
								int time_taken = min * 60 * 1000; // in ms
                                MeasurementUnit unit_t = (MeasurementUnit)Enum.Parse( typeof( MeasurementUnit ), p.units, true );
								Measurement s = new Measurement( sys_id, unit_t, MeasurementType.bp );
								Measurement d = new Measurement( dia_id, unit_t, MeasurementType.bp );
								Measurement m = new Measurement( mean_id, unit_t, MeasurementType.bp );
								return new NBP3( s, d, m, time_taken );
                            }
                        } catch ( Exception e ) {
                            TraceLog.LogWarning( "MRx NBP values parsing error on '{0}', exception: {1}", p.value, e );
                        } 
                        break;
                    } // nbp
                }
            }
            return null;
        }
		internal NBP3 GetNBP3() {
			Measurement nbp_sys = null;
			Measurement nbp_dia = null;
			Measurement nbp_mean = null;
			decimal? nbp_time = null;
			if ( null != paramField ) {
				foreach ( eventListEvtParam p in paramField ) {
					if ( "nbpS" == p.type || "nbpD" == p.type || "nbpM" == p.type ) {
                        decimal? val = p.MRxValue;
                        if (!val.HasValue) {
                            continue;
                        }
						MeasurementUnit? un = p.Unit;
                        if ( null != un ) {
                            switch (p.type) {
								case "nbpS":
									nbp_sys = new Measurement( val.Value, un.Value, MeasurementType.bp );
									break;
								case "nbpD":
									nbp_dia = new Measurement( val.Value, un.Value, MeasurementType.bp );
									break;
								case "nbpM":
									nbp_mean = new Measurement( val.Value, un.Value, MeasurementType.bp );
									break;
							}
						}
                    } else if (  "nbpTime" == p.type ) {
						nbp_time = p.MRxValue;
                    }
                    if (null != nbp_sys && null != nbp_dia && null != nbp_mean && nbp_time.HasValue) {
                        break;
                    }
				}
			}
			if ( null != nbp_sys && null != nbp_dia && null != nbp_mean && nbp_time.HasValue ) {
				return new NBP3( nbp_sys, nbp_dia, nbp_mean, (int)nbp_time );
            }
            return null;
        }

		internal BP3 GetBP3( BPSource src, string src_name ) {
			Measurement s = null;
			Measurement d = null;
			Measurement m = null;
            
			if (null != paramField) {
				foreach ( eventListEvtParam p in paramField ) {
					if ( null != p.measLabel && p.measLabel == src_name ) {
                        if ( "bpS" == p.type || "bpD" == p.type || "bpM" == p.type ) {
                            decimal? val = p.MRxValue;
                            if ( !val.HasValue ) {
                                continue;
                            }
                            MeasurementUnit? un = p.Unit;
                            if ( null != un ) {
                                switch ( p.type ) {
                                    case "bpS":
                                        s = new Measurement( val.Value, un.Value, MeasurementType.bp );
                                        break;
                                    case "bpD":
                                        d = new Measurement( val.Value, un.Value, MeasurementType.bp );
                                        break;
                                    case "bpM":
                                        m = new Measurement( val.Value, un.Value, MeasurementType.bp );
                                        break;
                                }
                            }
                        } 
                    }
                    if ( null != s && null != d && null != m ) {
                        break;
                    }
				}
			}
			if ( null != s || null != d || null != m ) {
				return new BP3( src, s, d, m );
			}
            return null;
        }
        
		internal BP3 GetBP3( BPSource src ) {
			string src_name = BPSourceLookup( src );
			if ( null != src_name ) {
				return GetBP3( src, src_name );
			}
			return null;
		}

		internal BP3 GetBP3( string src_name ) {
			BPSource? src = BPSourceLookup( src_name );
			if ( null != src ) {
				return GetBP3( src.Value, src_name );
			}
			return null;
		}

		internal MeasurementCollection MRxVitals {
			get {
				if ( null == mMRxVitals ) {
					MeasurementCollection mc = new MeasurementCollection();
                    if ( null != paramField ) {
                        for ( int i = 0; i < paramField.Length; i++ ) {
                            eventListEvtParam p = paramField[i];
                            switch ( p.type ) {
								case "hr": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new HeartRate( val.Value, un.Value ) );
										}
									}
									break;
								case "etco2": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new EtCO2( val.Value, un.Value ) );
										}
									}
									break;
								case "spo2": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new SpO2( val.Value, un.Value ) );
										}
									}
									break;
								case "pulseRate": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new PulseRate( val.Value, un.Value ) );
										}
									}
									break;
								case "respRate": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new RespiratoryRate( val.Value, un.Value ) );
										}
									}
									break;
								case "temperature": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new Temperature( val.Value, un.Value ) );
										}
									}
									break;
								case "cpp": {
										decimal? val = p.MRxValue;
										MeasurementUnit? un = p.Unit;
										if ( val.HasValue && un.HasValue ) {
											mc.Add( new Cpp( val.Value, un.Value ) );
										}
									}
									break;
							}
                        }
                    }
					mMRxVitals = mc;
				}
				return mMRxVitals;
			}
		}
		private MeasurementCollection mMRxVitals = null;

		internal string BPSourceLookup( BPSource src ) {
			for ( int i = 0; i < ibp_list.Length; i++ ) {
				if ( src == ibp_list[i].First ) {
					return ibp_list[i].Second;
				}
			}
			return null;
		}
		internal BPSource? BPSourceLookup( string src_name ) {
			BPSource? ret = null;
			for ( int i = 0; i < ibp_list.Length; i++ ) {
				if ( src_name == ibp_list[i].Second ) {
					ret = ibp_list[i].First;
					break;
				}
			}
			return ret;
		}

		static readonly Pair<BPSource, string>[] ibp_list = {
			new Pair<BPSource, string>( BPSource.ABP, "ABP" ),
			new Pair<BPSource, string>( BPSource.Ao, "Ao" ),
			new Pair<BPSource, string>( BPSource.ART, "ART" ),
            new Pair<BPSource, string>( BPSource.CVP, "CVP" ),
			new Pair<BPSource, string>( BPSource.ICP, "ICP" ),
			new Pair<BPSource, string>( BPSource.LAP, "LAP" ),
			new Pair<BPSource, string>( BPSource.P1, "P1" ),
			new Pair<BPSource, string>( BPSource.P2, "P2" ),
			new Pair<BPSource, string>( BPSource.PAP, "PAP" ),
			new Pair<BPSource, string>( BPSource.RAP, "RAP" ),
		};

		internal BP3Collection MRxBP3s {
			get {
				if ( null == mBP3s ) {
					BP3Collection c = new BP3Collection();
					for ( int i = 0; i < ibp_list.Length; i++ ) {
						BP3 bp3 = GetBP3( ibp_list[i].First, ibp_list[i].Second );
						if ( null != bp3 ) {
							c.Add( bp3 );
						}
					}
					NBP3 nbp = GetNBP3();
					if ( null == nbp ) {
						nbp = GetMRxNBPQuad();
					}
					if ( null != nbp ) {
						c.Add( nbp );
					}
					mBP3s = c;
				}
				return mBP3s;
			}
		}
		private BP3Collection mBP3s = null;
		// caller will wrap it in a option, if to be used
        internal BPSource? BPMeasLabel {
            get {
                eventListEvtParam p = FindParam( "measLabel" );
                return ( null == p ) ? null : ( MRxBpMeasLabelLUT.Lookup( p.value ) );
            }
        }
		// caller will wrap it in a option, if to be used
		internal BPSource? BPAlarmMeasLabel {
			get {
				BPSource? bp = null;
				eventListEvtParam p = FindParam( "measLabel" );
				if ( null != p ) {
					bp = MRxBpAlarmingMeasLabelLUT.Lookup( p.value );
					if ( null == bp ) {
						bp = MRxBpMeasLabelLUT.Lookup( p.value );
					}
				}
				return bp;
			}
		}
        internal TemperatureSource? TempMeasLabel {
            get {
                TemperatureSource? temp = null;
                eventListEvtParam p = FindParam( "measLabel" );
                if ( null != p ) {
                    try {
                        temp = (TemperatureSource)Enum.Parse( typeof( TemperatureSource ), p.value, false );
                    } catch ( Exception ) {
                    }
                }
                return temp;
            }
        }
		#endregion
    }
}
