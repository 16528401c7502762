namespace Cognex.Common
{
    /// <summary>
    /// A specific event handler for the DialogResult events.
    /// </summary>
    public delegate void DialogResultEventHandler(object sender, DialogResultEventArgs e);
}
