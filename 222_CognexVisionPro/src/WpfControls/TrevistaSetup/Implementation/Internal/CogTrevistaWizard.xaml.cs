/*
 * Wizard control hosted by a Windows Forms owner. It builds a view model around that owner, shares
 * it with its WizardBody child, and mirrors the view model's tooltip flag and latest acquired
 * image. Each instance registers itself in a static concurrent set of wizards on construction and
 * leaves it when its parent window closes, at which point the acquisition setup is shut down.
 * Shutdown runs the same acquisition shutdown synchronously on the thread that created the wizard.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    [ToolboxItem(false)]
    public partial class CogTrevistaWizard : CogWPFUserControl<CogTrevistaWindowViewModel>
    {

        /// <summary>
        /// Used as a thread-safe set: only the keys matter, and every stored value is null.
        /// </summary>
        private static readonly ConcurrentDictionary<CogTrevistaWizard, object> WizardsDictionary = new ConcurrentDictionary<CogTrevistaWizard, object>();
        private readonly Dispatcher mUiDispatcher;
        private readonly System.Windows.Forms.Form mOwner;

        #region Constructors
        public CogTrevistaWizard(System.Windows.Forms.Form owner)
        {
            this.InitializeComponent();
            // Captured at construction so that Shutdown can marshal onto the creating thread even
            // when it is called from another thread.
            this.mUiDispatcher = Dispatcher.CurrentDispatcher;
            this.mOwner = owner;
            this.ViewModel = new CogTrevistaWindowViewModel(this.mOwner);
            this.WizardBody.ViewModel = this.ViewModel;
            // The AcqSetup present now gets its image updates through WizardBody; this handler
            // hooks only AcqSetup instances assigned later.
            this.ViewModel.PropertyChanged += this.ViewModelPropertyChanged;
            WizardsDictionary.TryAdd(this, null);
        }
        #endregion

        #region Properties

        public CogTrevistaAcqSetup AcqSetup => this.ViewModel.AcqSetup;

        #endregion

        #region Dependency Properties

        private static void ShowToolTipsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Copies the new value into the view model; the view model's notification then writes
            // it back into ShowToolTips, where the unchanged value ends the round trip.
            if ((bool)e.NewValue != (bool)e.OldValue)
            {
                ((CogTrevistaWizard)d).ViewModel.ShowToolTips = (bool)e.NewValue;
            }
        }
        public static readonly DependencyProperty ShowToolTipsProperty =
            DependencyProperty.Register(
                "ShowToolTips",
                typeof(bool),
                typeof(CogTrevistaWizard),
                new PropertyMetadata(ShowToolTipsPropertyChanged));
        public bool ShowToolTips
        {
            get => UserControlExtensions.DispatchedGet<bool>(this, ShowToolTipsProperty);
            set => UserControlExtensions.DispatchedSet(this, ShowToolTipsProperty, value);
        }
        #endregion


        /// <summary>
        /// ConcurrentDictionary.Keys returns a snapshot of the registered wizards taken when the
        /// property is read.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<CogTrevistaWizard> Wizards => WizardsDictionary.Keys;

        protected override void OnParentWindowClosed()
        {
            // The shutdown and the removal from the set happen only when a view model is present.
            if (this.ViewModel != null)
            {
                this.ViewModel.AcqSetup.ShutDown();
                WizardsDictionary.TryRemove(this, out object _);
            }
        }

        #region ViewModel Support

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.NameEquals(() => this.ViewModel.ShowToolTips))
            {
                ShowToolTips = this.ViewModel.ShowToolTips;
            }
            else if (e.NameEquals(() => this.ViewModel.AcqSetup) && this.ViewModel.AcqSetup != null)
            {
                // Hooks LastImage updates of each newly assigned AcqSetup; a null AcqSetup is
                // skipped.
                this.ViewModel.AcqSetup.PropertyChanged += AcqSetupOnPropertyChanged;
            }
        }
        private void AcqSetupOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.NameEquals(() => this.ViewModel.AcqSetup.LastImage))
            {
                // Sets the body's display image directly, on the thread that raised the
                // notification.
                this.WizardBody.Display.Image = this.ViewModel.AcqSetup.LastImage;
            }
        }
        #endregion

        public void Shutdown()
        {
            // Invoke blocks until the UI thread has run ShutDown.
            this.mUiDispatcher.Invoke(() => this.AcqSetup.ShutDown());
        }
    }
}
