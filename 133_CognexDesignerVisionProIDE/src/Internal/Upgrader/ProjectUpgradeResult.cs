/*
 * Holds an upgrade's actions and message, and combines the actions' individual outcomes into one
 * overall result.
 */
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    public class ProjectUpgradeResult
    {
        private readonly string message;

        public ProjectUpgradeAction[] Actions { get; set; }

        public string Message => this.message;

        /// <summary>
        /// Failed takes precedence over Warning, and Warning over Success. A null or empty array
        /// gives Unknown, and so does an array with none of these three results. For example,
        /// actions with Success and Warning give Warning, and adding one Failed action makes the
        /// result Failed.
        /// </summary>
        public ActionResult OverallResult
        {
            get
            {
                if (this.Actions == null)
                    return ActionResult.Unknown;
                if (!this.Actions.Any())
                    return ActionResult.Unknown;
                if (this.Actions.Any(a => a.Result == ActionResult.Failed))
                    return ActionResult.Failed;
                if (this.Actions.Any(a => a.Result == ActionResult.Warning))
                    return ActionResult.Warning;
                return this.Actions.Any(a => a.Result == ActionResult.Success) ? ActionResult.Success : ActionResult.Unknown;
            }
        }
    }
}
