/*
 * Code-behind for the start page user control. Its constructor only calls InitializeComponent,
 * which loads the control's XAML and builds the elements declared there.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.HMI;
using Cognex.Designer.Plugin.Common;
using Cognex.Designer.VisionPro.IDE.ViewModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    /// <summary>
    /// Interaction logic for StartPageView.xaml
    /// </summary>
    public partial class StartPageView : UserControl
    {
        public StartPageView()
        {
            InitializeComponent();
        }
    }
}
