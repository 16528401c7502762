using System;

using Cognex.Explorer.Framework;
using Cognex.Explorer;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.WaferID.WaferIDISEView;


namespace Cognex.Explorer.InSight.WaferIDView {
    public class WaferIDViewInfo : ISolmetorDeviceViewInfo {
        /// <summary>
        /// The display name for the view
        /// </summary>
        public string DisplayName {
            get {
                return "Wafer ID View";
            }
        }

        /// <summary>
        /// An integer for sorting the views in the UI.
        /// </summary>
        public int SortOrder {
            get {
                return 0;
            }
        }

        /// <summary>
        /// Creates a user interface for a sensor
        /// </summary>
        /// <param name="explorer">The explorer</param>
        /// <param name="sensor">The sensor object for which you are creating the view</param>
        /// <param name="options"></param>
        /// <returns>The view, or null if this view doesn't support the sensor</returns>
        public System.Windows.Forms.Form CreateView(ISolmetorExplorer explorer, ISolmetorDevice sensor, System.Collections.Hashtable options) {
            ViewForm view = null;
            // The options argument is ignored, and unsupported sensors get null instead of a form.
            if (SupportsSensor(sensor)) {
                view = new WaferIDViewForm(explorer, sensor);
            }
            return view;
        }

        /// <summary>
        /// A unique name for the plugin
        /// </summary>
        public string Name {
            // Uses the form's namespace-qualified type name, so the name stays unique across
            // plugins with the same class name.
            get { return typeof(WaferIDViewForm).ToString(); }
        }

        /// <summary>
        /// Matches on the runtime class name as a string, so a subclass or a renamed class is
        /// rejected. A null sensor throws here rather than returning false.
        /// </summary>
        public bool SupportsSensor(ISolmetorDevice sensor) {
            // For now, this view only supports InSight sensors
            if (sensor.GetType().Name == "SolmetorInSightSensor") {
                // Check the Type attribute to see if the sensor type is a WAFER code reader
                string type = sensor.GetAttributes()["Type"] as string;
                // A missing Type attribute, or one that is not a string, becomes null through "as"
                // and is treated as unsupported.
                if (type != null) {
                    // Any Type value containing "17" anywhere is accepted, not only one starting
                    // with it.
                    if (type.StartsWith("17")) {
                        return true;
                    } else if (type.Contains("17")) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
