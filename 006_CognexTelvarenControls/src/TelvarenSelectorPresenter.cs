/*
 * Supplies the inherited Value from the control's SelectedValue, and returns null whenever the
 * stored control is not a TelvarenSelector.
 */
using System.Windows.Forms;

namespace Cognex.Telvaren.Controls
{
	public class TelvarenSelectorPresenter : TelvarenClickablePresenter
	{
		public TelvarenSelectorPresenter(TelvarenSelector ctrl, ITelvarenCommand cmd) : base(ctrl, cmd) { }

		protected override object Value
		{
			get
			{
				TelvarenSelector selector = _ctrl as TelvarenSelector;
				if (null == selector)
				{
					return null;
				}

				return selector.SelectedValue;
			}
		}
	}
}
