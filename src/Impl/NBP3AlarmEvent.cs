/*
 * Non-invasive blood-pressure alarm base. It adds the time the reading took on top of the
 * three-value alarm behaviour.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    abstract class NBP3AlarmEvent : BP3AlarmEvent, INBP3Event
    {
        /// <summary>
        /// The same object the base holds as IBP3, kept typed as INBP3 to reach TimeTakenMS. It is
        /// never null, because the base constructor throws on null first.
        /// </summary>
        INBP3 mNbp3;

        protected NBP3AlarmEvent(IMeasurement val, IMeasurement limit, bool exceeded_above, INBP3 nbp3)
            : base(val, limit, exceeded_above, nbp3) { mNbp3 = nbp3; }

        #region INBP3Event Members

        public int TimeTakenMS
        {
            get { return mNbp3.TimeTakenMS; }
        }

        #endregion
    }
}
