/*
 * Converts between the internal system tag name and the name shown to users. Only the job
 * pass/fail tag has a separate display name, and every other tag passes through unchanged.
 */
using System;

namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Maps between actual system tags and their display names.
    /// </summary>
    public abstract class TelvarenValidationTags
    {
        public const string JobPassFailActualTag = "!Sys.Job Pass/Fail";

        /// <summary>
        /// Read from resources, so the display name follows the current resource strings.
        /// </summary>
        public static string JobPassFailDisplayTag = Properties.String.JobPassFail;

        protected TelvarenValidationTags()
        {
        }

        public static string GetDisplayTag(string actualTag)
        {
            string displayTag = actualTag;
            // Other "!Sys." tags keep their internal names for display.
            if (actualTag.StartsWith("!Sys."))
            {
                if (actualTag == JobPassFailActualTag)
                    displayTag = JobPassFailDisplayTag;
            }

            return displayTag;
        }

        public static string GetActualTag(string displayTag)
        {
            string actualTag = displayTag;
            // Exact, case-sensitive match, so only the display name itself maps back to the system
            // tag.
            if (displayTag.Equals(JobPassFailDisplayTag))
                actualTag = JobPassFailActualTag;

            return actualTag;
        }
    }
}
