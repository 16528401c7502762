namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>Represents the method that handles the controller type property changing event.</summary>
    public delegate void MCProtocolControllerTypeChangingEventHandler(object sender, MCProtocolControllerTypeChangingEventArgs e);
}
