/*
 * Base for tool group scripts whose overridable hooks do nothing by default: GroupRun reports
 * success, the record hooks leave records unchanged and Initialize keeps the host.
 */
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.ToolBlock
{
    public class CogToolBlockAdvancedScriptBase : ICogToolGroupScript
    {
        CogToolBlock toolBlock;

        public virtual bool GroupRun(ref string message, ref CogToolResultConstants result)
        {
            return true;
        }

        public virtual void ModifyCurrentRunRecord(ICogRecord currentRecord)
        {
        }

        public virtual void ModifyLastRunRecord(ICogRecord lastRecord)
        {
        }

        public virtual void Initialize(CogToolGroup host)
        {
            // The as cast leaves toolBlock null when the host is not a CogToolBlock.
            toolBlock = host as CogToolBlock;
        }
    }
}
