namespace Cognex.Designer.VisionPro.IDE
{
    using Cognex.Designer.IDE.ToolWindows;

    /// <summary>
    /// Camera property edit window
    /// </summary>
    internal partial class CameraPropertyEdit : EditorContent
    {
        /// <summary>
        /// Called when [subject changed].
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A subject that is not a VisionProCamera yields null, which clears the grid instead
            // of showing a stale camera.
            var camera = ActiveSubject as VisionProCamera;

            PropertyGrid.SelectedObject = camera;
        }
    }
}
