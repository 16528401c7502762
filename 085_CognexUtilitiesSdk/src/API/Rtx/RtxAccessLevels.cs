namespace Cognex.Utilities.Sdk.API.Rtx
{
    /// <summary>
    /// Provides access to standard named RTX access levels
    /// </summary>
    /// <remarks>
    /// RTX access levels table is fixed (system-defined) and cannot be
    /// modified by the user, so there is no need for a facility to
    /// dynamically query current RTX access levels.  The set of named RTX
    /// access levels is therefore declared statically here.
    /// </remarks>
    internal static class RtxAccessLevels
    {
        /// <summary>
        /// The Administrator RTX access level
        /// </summary>
        public static string Administrator
        {
            get { return "Administrator"; }
        }

        /// <summary>
        /// An RTX access level granting full access
        /// </summary>
        public static string FullAccess
        {
            // The space is part of the name. Without it, "FullAccess" would map to no access.
            get { return "Full Access"; }
        }

        /// <summary>
        /// The Power RTX access level
        /// </summary>
        public static string Power
        {
            get { return "Power"; }
        }

        /// <summary>
        /// The Supervisor RTX access level
        /// </summary>
        public static string Supervisor
        {
            get { return "Supervisor"; }
        }

        /// <summary>
        /// The Maintenance RTX access level
        /// </summary>
        public static string Maintenance
        {
            get { return "Maintenance"; }
        }

        /// <summary>
        /// The Operator RTX access level
        /// </summary>
        public static string Operator
        {
            get { return "Operator"; }
        }

        /// <summary>
        /// The Developer RTX access level
        /// </summary>
        public static string Developer
        {
            get { return "Developer"; }
        }

        /// <summary>
        /// An RTX access level indicating 'No Access'
        /// </summary>
        public static string NoAccess
        {
            // No input name maps back to this level except by falling through as unrecognised,
            // which gives UserClass.None.
            get { return "No Access"; }
        }
    }
}
