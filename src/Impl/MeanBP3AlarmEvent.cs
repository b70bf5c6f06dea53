/*
 * Blood-pressure alarm raised by the mean component. It only fixes AlarmedBPType to mean.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    class MeanBP3AlarmEvent : BP3AlarmEvent
    {
        public MeanBP3AlarmEvent(IMeasurement val, IMeasurement limit, bool exceeded_above, IBP3 bp3)
            : base(val, limit, exceeded_above, bp3)
        { }

        #region BP3AlarmEvent Members

        public override BPType AlarmedBPType
        {
            get { return BPType.mean; }
        }

        #endregion
    }
}
