/*
 * Returned by UpdateAccessMode and DeleteAccessMode; Status starts at None, zero, until set.
 */
namespace Cognex.Explorer.ServiceModel
{
	public class ModeSwitchResult
	{
		public ModeSwitchResultStatus Status { set; get; }
		public string Text { set; get; }
		public bool Restarted { set; get; }
	}
}
