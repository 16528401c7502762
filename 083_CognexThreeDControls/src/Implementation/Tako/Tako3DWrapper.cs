using System.Windows;
using System.Windows.Controls;

using Cognex.Tako;

namespace Cognex.ThreeD.Controls.Implementation.Tako
{
    /// <summary>
    /// The 3D viewer in a WPF control, with the progress of a high-resolution download and its text for the view to
    /// show. No part held this control; written from its caller (072's HighResolutionAndTextureProgress), only the
    /// members it uses.
    /// </summary>
    public class Tako3DWrapper : UserControl
    {
        public static readonly DependencyProperty HighResolutionProgressProperty
            = DependencyProperty.Register(nameof(HighResolutionProgress), typeof(double), typeof(Tako3DWrapper), new PropertyMetadata(0.0));

        public static readonly DependencyProperty ProgressTextValueProperty
            = DependencyProperty.Register(nameof(ProgressTextValue), typeof(string), typeof(Tako3DWrapper), new PropertyMetadata(""));

        public Tako3DWrapper()
        {
            Content = new Viewer3D();
        }

        /// <summary>The progress of the high-resolution download, 0 when none runs.</summary>
        public double HighResolutionProgress
        {
            get { return (double)GetValue(HighResolutionProgressProperty); }
            set { SetValue(HighResolutionProgressProperty, value); }
        }

        /// <summary>The text shown with the progress.</summary>
        public string ProgressTextValue
        {
            get { return (string)GetValue(ProgressTextValueProperty); }
            set { SetValue(ProgressTextValueProperty, value); }
        }
    }
}
