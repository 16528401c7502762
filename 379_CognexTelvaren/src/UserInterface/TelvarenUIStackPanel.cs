/*
 * Declares a vertical stack container named "StackPanel". Each view it creates is a
 * TelvarenStackView over this element, with its back brush set to dim gray.
 */
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Displays content in a vertical stack.
	/// </summary>
	public class TelvarenUIStackPanel : TelvarenUIContainer
	{
		internal override string ElementName
		{
			get { return "StackPanel"; }
		}

		internal override ITelvarenView InternalCreateView()
		{
			return new TelvarenStackView(this)
			{
				BackBrush = TelvarenBrushes.DimGray
			};
		}
	}
}
