/*
 * Non-invasive blood-pressure alarm raised by the mean component. It only fixes AlarmedBPType.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class MeanNBP3AlarmEvent : NBP3AlarmEvent
    {
        public MeanNBP3AlarmEvent(IMeasurement val, IMeasurement limit, bool exceeded_above, INBP3 nbp3)
            : base(val, limit, exceeded_above, nbp3)
        { }

        #region NBP3AlarmEvent Members

        public override BPType AlarmedBPType
        {
            get { return BPType.mean; }
        }

        #endregion
    }
}
