using Cognex.Utilities.Sdk.InSightController;
using System;

namespace Cognex.Utilities.Sdk.API.Rtx
{
    /// <summary>
    /// Provides methods for conversion of RTX access levels to supported
    /// <see cref="InSightController.InSightController.UserClass">In-Sight
    /// user classes</see>
    /// </summary>
    abstract class RtxAccessLevelMapping
    {
        /// <summary>
        /// Converts an RTX access level to a supported In-Sight user class
        /// </summary>
        /// <param name="rtxAccessLevel">The RTX access level</param>
        /// <returns>
        /// The equivalent In-Sight user class, or no access if the RTX access
        /// level is not known
        /// </returns>
        internal static InSightController.InSightController.UserClass
            ConvertRtxAccessLevelToUserClass(string rtxAccessLevel)
        {
            // Names are compared case-insensitively, so "administrator" and "ADMINISTRATOR" both
            // map to Full. A null level throws here, because Equals is called on the argument
            // itself.
            if (rtxAccessLevel.Equals(RtxAccessLevels.Administrator,
                StringComparison.InvariantCultureIgnoreCase) ||
                rtxAccessLevel.Equals(RtxAccessLevels.FullAccess,
                StringComparison.InvariantCultureIgnoreCase))
            {
                // Administrator and Full Access collapse into one class, so converting back yields
                // Administrator for both and the round trip is not lossless.
                return InSightController.InSightController.UserClass.Full;
            }
            else if (rtxAccessLevel.Equals(RtxAccessLevels.Power,
                StringComparison.InvariantCultureIgnoreCase) ||
                rtxAccessLevel.Equals(RtxAccessLevels.Supervisor,
                StringComparison.InvariantCultureIgnoreCase) ||
                rtxAccessLevel.Equals(RtxAccessLevels.Maintenance,
                StringComparison.InvariantCultureIgnoreCase))
            {
                // Power, Supervisor and Maintenance all map to Protected, and converting back
                // yields only Power.
                return InSightController.InSightController.UserClass.Protected;
            }
            else if (rtxAccessLevel.Equals(RtxAccessLevels.Operator,
                StringComparison.InvariantCultureIgnoreCase) ||
                rtxAccessLevel.Equals(RtxAccessLevels.Developer,
                StringComparison.InvariantCultureIgnoreCase))
            {
                return InSightController.InSightController.UserClass.Locked;
            }
            else
            {
                // Any unrecognised name, including "No Access" and an empty string, grants no
                // access rather than failing.
                return InSightController.InSightController.UserClass.None;
            }
        }

        /// <summary>
        /// Converts an In-Sight user class to an RTX access level
        /// </summary>
        /// <param name="userClass">The user class</param>
        /// <returns>The equivalent RTX access level</returns>
        internal static string ConvertUserClassToRtxAccessLevel(
            InSightController.InSightController.UserClass userClass)
        {
            // Each user class maps to exactly one level name, so converting a name to a class and
            // back gives the first name listed for that class. For example, Supervisor becomes
            // Protected and then Power.
            switch (userClass)
            {
                case InSightController.InSightController.UserClass.Full:
                    return RtxAccessLevels.Administrator;
                case InSightController.InSightController.UserClass.Protected:
                    return RtxAccessLevels.Power;
                case InSightController.InSightController.UserClass.Locked:
                    return RtxAccessLevels.Operator;
                default:
                    // None and any other value outside the three named classes become "No Access",
                    // which the reverse mapping turns back into None.
                    return RtxAccessLevels.NoAccess;
            }
        }
    }
}
