/*
 * Unknown-event type whose text holds the numeric event id and the name EvLut.lookup returns for
 * it.
 */
using System;
using Zentevik.LanmeBex.DataSDK.Impl;
using Zentevik.LanmeBex.DataSDK.SCPLite;

namespace Zentevik.LanmeBex.DataSDK.XL
{
    internal class XLUnexpectedEvent : UnknownEvent
    {
            public XLUnexpectedEvent(UInt16 ev_id)
                : base(string.Format("Unexpected XL event, id={0}({1})", ev_id, EvLut.lookup(ev_id)))
            {
            }
    }
}
