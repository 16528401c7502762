namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.VisionPro;

    /// <summary>
    /// Interaction logic for ToolBlockToolBox.xaml
    /// </summary>
    internal partial class ToolBlockToolBox : EditorContent
    {
        /// <summary>
        /// Keeps the palette in step with the active subject: a tool block shows its current tools,
        /// anything else clears the palette.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            var tb = this.ActiveSubject as VisionProToolBlock;
            if (tb != null)
            {
                // hook the tool palette up to current tool block
                this.toolPalette.Subject = tb.CurrentToolBlock;
            }
            else
            {
                // Clearing stops the palette from showing tools of a block that is no longer
                // active.
                this.toolPalette.Subject = null;
            }
        }
    }
}
