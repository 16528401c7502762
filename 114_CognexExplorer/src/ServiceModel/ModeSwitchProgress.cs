/*
 * Carries the progress text and Cancel flag given to the Action<ModeSwitchProgress> callbacks of
 * UpdateAccessMode and DeleteAccessMode.
 */
namespace Cognex.Explorer.ServiceModel
{
	public class ModeSwitchProgress
	{
		public bool Cancel { set; get; }
		public string Text { set; get; }
	}
}
