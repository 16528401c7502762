namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Handler for save image events; it takes SolmetorSaveImageEditClickEventArgs.
    /// </summary>
    delegate void SolmetorSaveImageEventHandler(object sender, SolmetorSaveImageEditClickEventArgs e);
}
