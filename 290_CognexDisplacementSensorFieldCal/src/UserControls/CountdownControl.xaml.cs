/*
 * Creates one CountdownControlViewModel in the constructor, makes it the DataContext so the XAML
 * bindings resolve against it, and exposes that same instance through ViewModel so other code
 * reaches the object the view is bound to.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Windows.Threading;

using Cognex.VisionPro;

namespace Cognex.DisplacementSensorFieldCalibrator.UserControls
{
    public partial class CountdownControl : UserControl
    {
        CountdownControlViewModel viewModel;
        public CountdownControl()
        {
            InitializeComponent();
            viewModel = new CountdownControlViewModel();
            this.DataContext = viewModel;
        }

        public CountdownControlViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
        }
    }
}
