/*
 * Code-behind for a WPF user control whose constructor only runs the markup's generated setup, so
 * it holds no state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.UserControls;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Imaging;
using Cognex.Designer.ExampleCamera.Controls.Editor;
using Cognex.VisionPro;
using System.Drawing.Imaging;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.ExampleCamera.Controls.Editor
{
    /// <summary>
    /// Interaction logic for CameraEditor.xaml
    /// </summary>
    public partial class CameraEditor : UserControl
    {
        #region Lifecycle

        public CameraEditor()
        {
            // Builds the element tree from the markup; any named child element can be used only
            // after this call.
            InitializeComponent();
        }
        #endregion //Lifecycle

    }
}
