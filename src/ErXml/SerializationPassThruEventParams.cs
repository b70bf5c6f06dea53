/*
 * A list of event parameters that can drop an entry by its type name.
 */
using System;
using System.Collections.Generic;
using Zentevik.LanmeBex.DataSDK.ECGRendering;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    class SerializationPassThruEventParams : List<eventListEvtParam>
    {
        public void Add(eventListEvtParam[] ps)
        {
        }

        /// <summary>
        /// Only the first entry whose type equals the name exactly is removed; if nothing matches,
        /// the list is left unchanged.
        /// </summary>
        public void Remove(String name)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                if (this[i].type == name)
                {
                    RemoveAt(i);
                    break;
                }
            }
        }

        public void Remove(MeasurementType meas_type)
        {
            Remove(meas_type.ToString());
        }
    }
}
