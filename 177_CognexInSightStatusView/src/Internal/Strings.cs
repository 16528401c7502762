namespace Cognex.InSight.StatusView.Internal
{
    //===================================================
    // Cognex.InSight.StatusView Application Resources
    //===================================================
    internal sealed class Strings
    {
        private Strings() {}

        /// <summary>
        /// Returns its argument unchanged; it wraps literals such as the resource base name that
        /// are not themselves localized text.
        /// </summary>
        public static string NL(string s)
        {
            return s;
        }

        /// <summary>
        /// Title text for newly created image buffer preview window.
        /// </summary>
        public static string BufferCaption(object arg0)
        { 
            // The resource text is filled with arg0 as placeholder {0}, using the current culture.
            return StringResources.GetString("BufferCaption", arg0);
        }

        /// <summary>
        /// Displayed by the Status View add host name dialog box title when creating a sensor via the Manual option
        /// </summary>
        public static string HostNameDialogTitle(object arg0, object arg1)
        { 
            // arg0 and arg1 fill placeholders {0} and {1} of the resource text, in that order.
            return StringResources.GetString("HostNameDialogTitle", arg0, arg1);
        }

        /// <summary>
        /// Displayed on the Insight Explorer category for Status counters.
        /// </summary>
        public static string StatusDisplayName()
        {
            return StringResources.GetString("StatusDisplayName");
        }

        /// <summary>
        /// Status column tag description to indicate Sensor Online.
        /// </summary>
        public static string Online()
        { 
            return StringResources.GetString("Online");
        }

        /// <summary>
        /// Column name for sensor's status.
        /// </summary>
        public static string SensorStatus()
        { 
            return StringResources.GetString("SensorStatus");
        }

        /// <summary>
        /// Inspection Title: Status for sensor {0}
        /// </summary>
        public static string StatusTitle(object arg0)
        { 
            // arg0 is the sensor shown in place of {0}, e.g. "Status for sensor {0}" with "Cam1"
            // gives "Status for sensor Cam1".
            return StringResources.GetString("StatusTitle", arg0);
        }

        /// <summary>
        /// Status column tag description to indicate Sensor Offline.
        /// </summary>
        public static string Offline()
        { 
            return StringResources.GetString("Offline");
        }

        /// <summary>
        /// Help topic for InSight Explorer Status View control plugin
        /// </summary>
        public static string StatusViewHelpTopic()
        {
            // Returned as stored, with no formatting, so any braces in the topic text stay
            // literal.
            return StringResources.GetString("StatusViewHelpTopic");
        }


    } //Strings
} //Cognex.InSight.StatusView.Internal
