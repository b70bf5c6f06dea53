/*
 * Heart-rate alarm event that stores the opposite limit as well as the one exceeded; serialization
 * is left entirely to the base event.
 */
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.SCPLite
{
    internal class SCPLiteHeartRateAlarmEvent : HeartRateAlarmEvent
    {
        internal SCPLiteHeartRateAlarmEvent(HeartRate val, IMeasurement limit, bool exceeded_above, IMeasurement the_other_limit) :
            base(val, limit, exceeded_above)
        {
            mTheOtherLimit = the_other_limit;
        }

        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
        }


        private IMeasurement mTheOtherLimit;
    }
}
