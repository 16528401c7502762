/*
 * Body control of the wizard that shows the latest acquired image in an auto-fitting display
 * linked to a status bar. Setting ViewModel moves the LastImage subscription from the old AcqSetup
 * to the new one. Image updates are posted to the thread that created the control. When cleanup
 * runs, the diagnostic tab's diagnostic is ended.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Views.SubControls;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    [ToolboxItem(false)]
    internal partial class CogTrevistaWizardBody : CogWPFUserControl<CogTrevistaWindowViewModel>
    {
        private readonly Dispatcher mUiDispatcher;

        #region Constructors
        public CogTrevistaWizardBody()
        {
            this.InitializeComponent();
            this.mUiDispatcher = Dispatcher.CurrentDispatcher;
            this.DisplayStatusBar.Display = this.Display;
            this.Display.AutoFit = true;
        }
        #endregion

        #region ViewModel Support

        public new CogTrevistaWindowViewModel ViewModel
        {
            get => base.ViewModel;
            set
            {
                // Detaching first ensures that the previous AcqSetup stops updating this display.
                // Both branches expect a non-null AcqSetup whenever the view model is non-null.
                if (this.ViewModel != null)
                {
                    this.ViewModel.AcqSetup.PropertyChanged -= this.AcqSetup_PropertyChanged;
                }
                base.ViewModel = value;
                if (this.ViewModel != null)
                {
                    this.ViewModel.AcqSetup.PropertyChanged += this.AcqSetup_PropertyChanged;
                }
            }
        }
        private void AcqSetup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.NameEquals(() => this.ViewModel.AcqSetup.LastImage))
            {
                // BeginInvoke queues the update without blocking the notifying thread. LastImage
                // is read when the queued action runs, so the display shows the image current at
                // that moment.
                this.mUiDispatcher.BeginInvoke(new Action(() => this.Display.Image = this.ViewModel.AcqSetup.LastImage));
            }
        }

        #endregion

        protected override void OnParentWindowClosed()
        {
            this.DiagnosticTab.ViewModel.EndDiagnostic();
        }
    }
}
