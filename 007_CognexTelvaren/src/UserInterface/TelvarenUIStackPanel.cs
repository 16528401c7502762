using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    /// <summary>
    /// Stack panel element. The menu grouping in TelvarenUIDocument also creates these to hold menu
    /// items.
    /// </summary>
    public class TelvarenUIStackPanel : TelvarenUIContainer
    {
        public TelvarenUIStackPanel()
        {

        }

        internal override string ElementName
        {
            get
            {
                return "StackPanel";
            }
        }

        internal override ITelvarenView InternalCreateView()
        {
            // The dim gray brush is set here as the default background for stack views.
            return new TelvarenStackView(this)
            {
                BackBrush = TelvarenBrushes.DimGray
            };
        }
    }
}
