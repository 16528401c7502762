/*
 * Helpers that prefix a dialog's title with the sensor host name and convert a display-space
 * hit-test distance to sensor image space. Both title overloads share one path: the short form
 * passes the dialog's current text as the base title.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Protocols;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal.Extensions
{
    internal static class DialogExtensions
    {
        public static void SetDialogTitle(this Dialog dialog, SolmetorInSight inSight)
        {
            SetDialogTitle(dialog, inSight, dialog?.Text);
        }

        public static void SetDialogTitle(this Dialog dialog, SolmetorInSight inSight, string baseTitle)
        {
            var sensorName = inSight?.Sensor?.HostName;
            // If any piece is null or blank, the title is left untouched, so a missing sensor or
            // host name keeps the plain title.
            if (dialog == null || string.IsNullOrWhiteSpace(sensorName) || string.IsNullOrWhiteSpace(baseTitle))
            {
                return;
            }
            try
            {
                var dialogTitle = string.Format("{0} - {1}", sensorName, baseTitle);
                dialog.Text = dialogTitle;
            }
            catch { }
        }
    }

    public static class SolmetorDisplayContextExtensions
	{
        /// <summary>
        /// Determines a tolerance to the sensor based on a maximum distance in display coordinates.
        /// </summary>
        /// <param name="maxDistance">The point distance in display coordinates</param>
        public static float HitTestToleranceToSensor(this ISolmetorDisplayContext context, float maxDistance)
        {
            // Divides by the image scale; for example, 10 display units at scale 2 give 5 sensor
            // units.
            return (float)(maxDistance / context.ImageScale);
        }
    }
}
