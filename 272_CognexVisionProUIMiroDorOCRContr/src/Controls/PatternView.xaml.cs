/*
 * Code-behind for a user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public partial class PatternView : UserControl
    {
        public PatternView()
        {
            InitializeComponent();
        }
    }
}
