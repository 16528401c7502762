using System.ComponentModel;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;

namespace Cognex.VisionPro.ToolBlock
{
    /// <summary>
    /// Edit control for a CogToolBlock (the editor CogToolBlock's Editor attribute names): the tool group editor over
    /// the block's tools, terminals and script.
    /// </summary>
    [ToolboxItem(true)]
    public class CogToolBlockEditV2 : CogToolGroupEditV2
    {
        [DefaultValue(null)]
        new public CogToolBlock Subject
        {
            get { return (CogToolBlock)base.Subject; }
            set { base.Subject = value; }
        }

        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogToolBlockEditV2",
                CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkBrowsigatorCogToolBlockEditV2), null, null);
        }
    }
}
