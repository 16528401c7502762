/*
 * Relays each Resize call to the owning edit control, which raises its resize event with itself as
 * sender.
 */
namespace Cognex.VisionPro.CNLSearch 
{

	public class CogCNLSearchEditEventMulticaster: Cognex.VisionPro.Interop.__CogCNLSearchEdit
	{
		/// <summary>
		/// Resize uses this without a null check, so it must be set through the constructor before
		/// Resize is called.
		/// </summary>
		private Cognex.VisionPro.CNLSearch.CogCNLSearchEdit	parent;

		public CogCNLSearchEditEventMulticaster
			(
			Cognex.VisionPro.CNLSearch.CogCNLSearchEdit parent
			) : base()
		{
			this.parent = parent;
		}

		public virtual void Resize()
		{
			System.EventArgs	empty = new System.EventArgs();
			parent.RaiseOnResizeEvent(parent, empty);
		}

	}
}
