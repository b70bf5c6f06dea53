/*
 * Builds an FR2 shock event from raw big-endian bytes. Offset 4 is stored in mVcap, and the value
 * at offset 6 is converted into an impedance. Energy comes from the shared FR2Biphasic table,
 * using the adult or pediatric lookup. A negative impedance, or a pediatric one outside (39, 169],
 * leaves the zero energy and impedance set by the base constructor.
 */
using System;
// internals:
// ShockEvent
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.Common;
// internals:
// BigEndianByteBuffer
using Zentevik.LanmeBex.DataSDK.ErXml;
// internal: IEvt;

namespace Zentevik.LanmeBex.DataSDK.FR2 {
    /// <summary>
    /// FR2 shock delivered event implementation
    /// </summary>
    internal class FR2ShockEvent: ShockEvent {
        public FR2ShockEvent(MonitorEventType t, int shock_idx, bool mode_AED, bool is_pediatric, byte[] data): base(t, shock_idx, mode_AED){
            mIsPediatric = is_pediatric;
            ByteBuffer bb = new BigEndianByteBuffer(data);
            bb.GetValueAt(4, out mVcap);
            ushort leak;
            bb.GetValueAt(6, out leak);
            double dv_dt_leak = (double) leak;
            
            // Example: leak 5000 gives ((5000/1728)-0.5589)/0.04924, about 47.4, which an adult
            // case rounds to 47 ohms.
            double impedance = ((dv_dt_leak/1728.0)-0.5589)/0.04924;    // intermediate calculation
            // trap specific impedance error values in data
            if( impedance < 0.0) {
                impedance = 0.0;
                // energy and impedance already initialized
                return;
            }
            if( is_pediatric) {
                if( impedance > 39.0 && impedance <= 169.0) {
                    // The upper bound keeps 170 - impedance positive; for example, 100 gives
                    // (22000-8500)/70, about 192.9, rounded to 193.
                    impedance = Math.Round((220.0*impedance - 8500.0)/(170.0 - impedance));
                    decimal energy = biphasic.PediatricEnergyLU((int)impedance);
                    Energy = new Measurement(energy, MeasurementUnit.joules, MeasurementType.energy);
                    Impedance = new Measurement((decimal)(int)impedance, MeasurementUnit.ohms, MeasurementType.ptImpedance);
                }
                else {
                    impedance = 0;
                    // energy and impedance already initialized
                }
            }
            else {
                // Adult:
                impedance = Math.Round(impedance);
                decimal energy = biphasic.AdultEnergyLU((int)impedance);
                Energy = new Measurement(energy, MeasurementUnit.joules, MeasurementType.energy);
                Impedance = new Measurement((decimal)(int)impedance, MeasurementUnit.ohms, MeasurementType.ptImpedance);
            }
        }

        private bool mIsPediatric;
        private ushort mVcap;

        /// <summary>
        /// One lookup table instance shared by all shock events.
        /// </summary>
        private static FR2Biphasic biphasic = new FR2Biphasic();
    }
}
