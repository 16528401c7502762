namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Handler type taken by ITelvarenResource.AddEventHandler and RemoveEventHandler.
  /// </summary>
  public delegate void TelvarenResourceEventHandler(object sender, TelvarenResourceEventArgs e);
}
