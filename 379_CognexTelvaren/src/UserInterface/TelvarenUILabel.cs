/*
 * Declares a text label element named "Label" whose view is a TelvarenTextView built from this
 * element with no extra settings.
 */
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Displays a text label.
	/// </summary>
	public class TelvarenUILabel : TelvarenUIContentElement
	{
		internal override ITelvarenView InternalCreateView()
		{
				return new TelvarenTextView(this);
		}

		internal override string ElementName
		{
			get { return "Label"; }
		}
	}
}
