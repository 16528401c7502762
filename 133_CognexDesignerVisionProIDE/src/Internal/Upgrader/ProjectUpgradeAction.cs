/*
 * Describes one upgrade step: its category, message, details and outcome.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    public class ProjectUpgradeAction
    {
        public string Category { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
        public ActionResult Result { get; set; }
        /// <summary>
        /// Has no setter, so callers cannot assign it.
        /// </summary>
        public object State { get; }
    }

}
