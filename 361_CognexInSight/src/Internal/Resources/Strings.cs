namespace Cognex.InSight.Internal.Resources
{
    /// <summary>
    /// Lookup of the localized texts that the internal classes read. Each method passes its
    /// resource key to StringResources.GetString.
    /// </summary>
    internal sealed class Strings
    {
        private Strings()
        {
        }

        public static string AccessLevel()
        {
            return StringResources.GetString("AccessLevel");
        }

        public static string ConnectFailed()
        {
            return StringResources.GetString("ConnectFailed");
        }

        public static string ConnectionDenied()
        {
            return StringResources.GetString("ConnectionDenied");
        }

        public static string FENVAVELServerNotFound()
        {
            return StringResources.GetString("FENVAVELServerNotFound");
        }

        public static string InSightSocket()
        {
            return StringResources.GetString("InSightSocket");
        }

        public static string InternalConnect()
        {
            return StringResources.GetString("InternalConnect");
        }

        public static string InvalidVersion()
        {
            return StringResources.GetString("InvalidVersion");
        }

        public static string SensorRequiresEasyBuilder()
        {
            return StringResources.GetString("SensorRequiresEasyBuilder");
        }

        public static string UndoActionPropertySheet(object arg0)
        {
            return StringResources.GetString("UndoActionPropertySheet", new object[] { arg0 });
        }

        /// <summary>
        /// Marks a text that is not translated; returns it as it is.
        /// </summary>
        public static string NL(string s)
        {
            return s;
        }
    }
}
