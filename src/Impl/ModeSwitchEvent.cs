using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Impl
    {
    #region DeviceStatus

    #region ModeSwitchEvent
    /// <summary>
    /// ModeSwitchEvent is the class that represents a mode switch event.  This class inherits from MonitorEvent and implements IModeSwitchEvent.
    /// </summary>
    internal class ModeSwitchEvent : MonitorEvent, IModeSwitchEvent
        {
        private MonitorMode mMode;

        public ModeSwitchEvent(MonitorEventType ev_type) : base(ev_type)
            {
            // Only the four mode-switch types map to a mode. Any other type gives Unknown.
            switch (ev_type)
                {
                case MonitorEventType.modeSwitchAED:
                    mMode = MonitorMode.AED;
                    break;
                case MonitorEventType.modeSwitchManual:
                    mMode = MonitorMode.Manual;
                    break;
                case MonitorEventType.modeSwitchMonitor:
                    mMode = MonitorMode.Monitor;
                    break;
                case MonitorEventType.modeSwitchTraining:
                    mMode = MonitorMode.Training;
                    break;
                default :
                    mMode = MonitorMode.Unknown;
                    break;
                }
            }

        /// <summary>
        /// Uses the given mode as is, even if it does not match ev_type.
        /// </summary>
        public ModeSwitchEvent(MonitorEventType ev_type, MonitorMode mode) : base(ev_type)
            {
            mMode = mode;
            }

        public MonitorMode Mode
            {
            get
                {
                return mMode;
                }
            }

        /// <summary>
        /// A method to serialize the event data into a IEvt object.
        /// </summary>
        /// <param name="evt">The parameter to hold the event</param>
        public override void Serialize(IEvt evt)
            {
            base.Serialize(evt);
            // The mode is exported under its enum name, so renaming an enum member changes the
            // output.
            evt.Add("mode", mMode.ToString());
            }
        }
    #endregion // ModeSwitchEvent

    #endregion // DeviceStatus
    }
