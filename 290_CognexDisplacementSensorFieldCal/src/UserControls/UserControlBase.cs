/*
 * A UserControl base that gives derived controls a transparent background at run time and leaves
 * the background unset in the designer.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.UserControls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class UserControlBase : UserControl
    {
        public UserControlBase()
            : base()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                 this.Background = Brushes.Transparent; 
            }
        }
    }
}
