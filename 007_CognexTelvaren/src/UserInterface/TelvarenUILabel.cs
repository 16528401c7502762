/*
 * Content element written as a "Label" tag. Its view is a TelvarenTextView built around the
 * element, and it declares no properties of its own.
 */
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUILabel : TelvarenUIContentElement
    {
        internal override ITelvarenView InternalCreateView()
        {
            var view = new TelvarenTextView(this);
            return view;
        }

        internal override string ElementName
        {
            get
            {
                return "Label";
            }
        }
    }
}
