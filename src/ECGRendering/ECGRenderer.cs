using Zentevik.LanmeBex.DataSDK.Common;
using System.Windows.Forms;

namespace Zentevik.LanmeBex.DataSDK.ECGRendering
{
    /// <summary>
    /// This class allows for the creation of ECG views.
    /// </summary>
    public static class ECGRenderer
    {
        /// <summary>
        /// Creates a new view component with the ECG data segments provided.
        /// If a non null Control is passed, the view is docked into it. The owner of the parent Control
        /// is responsible for disposing of the view.
        /// If a null Control is passed, the caller is responsable for disposing of the view. 
        /// </summary>
        public static ECGViewControl Display(Control parent, ECGDataSegmentCollection data_segments)
        {
            // The view is docked before the data is set, so it loads the data at its final docked
            // size.
            ECGViewControl view = new ECGViewControl();
            if (parent != null)
            {
                // Once added, the parent's control collection owns the view and disposes it along
                // with the parent.
                parent.Controls.Add(view);
                view.Dock = DockStyle.Fill;
            }
            view.DataSegments = data_segments;
            return view;
        }

        /// <summary>
        /// Creates a new view component with the ECG data segments and monitor events provided.
        /// If a non null Control is passed, the view is docked into it. The owner of the parent Control
        /// is responsible for disposing of the view.
        /// If a null Control is passed, the caller is responsable for disposing of the view. 
        /// </summary>
        public static ECGViewControl Display(Control parent, ECGDataSegmentCollection data_segments, MonitorEventCollection evs)
        {
            // Same steps as the overload above, with monitor events set after the data segments.
            ECGViewControl view = new ECGViewControl();
            if (parent != null)
            {
                parent.Controls.Add(view);
                view.Dock = DockStyle.Fill;
            }
            view.DataSegments = data_segments;
            view.MonitorEvents = evs;
            return view;
        }
    }
}
