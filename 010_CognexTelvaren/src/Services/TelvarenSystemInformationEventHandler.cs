/*
 * Handler signature for system information events such as SystemBootDetected.
 */
namespace Cognex.Telvaren.Services
{
	public delegate void TelvarenSystemInformationEventHandler(object sender, TelvarenSystemInformationEventArgs e);
}
