/*
 * Defines cartridge monitor events. The installed event accepts only eight cartridge types and
 * rejects anything else at construction. It sorts them into adult and pediatric groups, which
 * IsPediatric reports and Serialize writes as "ptAdult" or "ptPediatric".
 */
using System;
using Zentevik.LanmeBex.DataSDK.ErXml;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.HS1
{
    internal class HS1CartridgeEvent : MonitorEvent, ICartridgeEvent
    {
        internal HS1CartridgeEvent(MonitorEventType t)
            : base(t)
        {
        }
    }

    internal class HS1CartridgeInstalledEvent : HS1CartridgeEvent, ICartridgeInstallEvent
    {
        private CartridgeType mCartridge;

        /// <summary>
        /// Defaults the event type to MON_HS1_CARTRIDGE_INSTALLED. The other constructor lets a
        /// caller pick a different type while keeping the same cartridge check.
        /// </summary>
        internal HS1CartridgeInstalledEvent(CartridgeType cartridge)
            : this((MonitorEventType)(short)MonitorEventID.MON_HS1_CARTRIDGE_INSTALLED, cartridge)
        {
        }

        internal HS1CartridgeInstalledEvent(MonitorEventType t, CartridgeType cartridge)
            : base(t)
        {
            // A cartridge value not listed here throws ArgumentException before mCartridge is set.
            switch (cartridge)
            {
                case CartridgeType.CARTRIDGE_ADULT:
                case CartridgeType.CARTRIDGE_PED:
                case CartridgeType.CARTRIDGE_TRAINER_ADULT:
                case CartridgeType.CARTRIDGE_TRAINER_PED:
                case CartridgeType.CARTRIDGE_PARTIAL_ADULT:
                case CartridgeType.CARTRIDGE_PARTIAL_PED:
                case CartridgeType.CARTRIDGE_PEDS_KEY:
                case CartridgeType.CARTRIDGE_TRAIN_AND_PED:
                    break;
                default:
                    throw new ArgumentException("Cartridge installed event invalid");
            }
            mCartridge = cartridge;
        }

        #region ICartridgeInstallEvent Members

        /// <summary>
        /// The plain, trainer and partial adult cartridges give false. Pediatric, trainer
        /// pediatric, partial pediatric, the pediatric key and the train-and-pediatric cartridge
        /// give true.
        /// </summary>
        public bool IsPediatric
        {
            get
            {
                switch (mCartridge)
                {
                    case CartridgeType.CARTRIDGE_ADULT:
                    case CartridgeType.CARTRIDGE_TRAINER_ADULT:
                    case CartridgeType.CARTRIDGE_PARTIAL_ADULT:
                        return false;
                    case CartridgeType.CARTRIDGE_PED:
                    case CartridgeType.CARTRIDGE_TRAINER_PED:
                    case CartridgeType.CARTRIDGE_PARTIAL_PED:
                    case CartridgeType.CARTRIDGE_PEDS_KEY:
                    case CartridgeType.CARTRIDGE_TRAIN_AND_PED:
                        return true;
                    default:
                        return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds the patient-type element after the base event content, using the same grouping as
        /// IsPediatric.
        /// </summary>
        public override void Serialize(IEvt evt)
        {
            base.Serialize(evt);
            switch (mCartridge)
            {
                default:
                    break;
                case CartridgeType.CARTRIDGE_ADULT:
                case CartridgeType.CARTRIDGE_TRAINER_ADULT:
                case CartridgeType.CARTRIDGE_PARTIAL_ADULT:
                    evt.Add("ptAdult");
                    break;
                case CartridgeType.CARTRIDGE_PED:
                case CartridgeType.CARTRIDGE_TRAINER_PED:
                case CartridgeType.CARTRIDGE_PARTIAL_PED:
                case CartridgeType.CARTRIDGE_PEDS_KEY:
                case CartridgeType.CARTRIDGE_TRAIN_AND_PED:
                    evt.Add("ptPediatric");
                    break;
            }
        }
    }
}
