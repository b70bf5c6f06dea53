/*
 * Blood-pressure event for a non-invasive reading. It adds TimeTakenMS read from the same INBP3
 * given to the base.
 */
namespace Zentevik.LanmeBex.DataSDK.Impl
{
    internal class NBP3Event : BP3Event, INBP3Event
    {
        INBP3 mNbp3;

        public NBP3Event(INBP3 nbp3) : base(nbp3)
        {
            mNbp3 = nbp3;
        }

        #region INBP3 Members

        public int TimeTakenMS
        {
            get
            {
                return mNbp3.TimeTakenMS;
            }
        }

        #endregion

    }
}
