/*
 * WPF control that hosts the acquisition wizard and owns a private CogAcqWindowViewModel. It
 * mirrors ShowToolTips both ways between a dependency property and the view model, re-raises the
 * view model's ColorMapChanged with itself as sender, and passes LoadColorMap down to the view
 * model. Every instance adds itself to a static concurrent dictionary used as a set and exposed
 * through Wizards. When the parent window closes, it shuts down its setup object and removes
 * itself from that set.
 */
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region public partial class CogAcquisitionWizard : CogWPFUserControl
    [ToolboxItem(false)]
    public partial class CogAcquisitionWizard : CogWPFUserControl
    {
        #region public CogAcquisitionWizard()
        public CogAcquisitionWizard()
        {
            InitializeComponent();
            // The handlers are attached before the instance is registered, so a wizard found
            // through Wizards is already wired to its view model.
            ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModelPropertyChanged);
            ViewModel.ColorMapChanged += new System.Action<object, string>(ViewModelColorMapChanged);
            // Only the key matters and the stored value is null. The instance stays in the set
            // until OnParentWindowClosed removes it.
            mWizards.TryAdd(this, null);
        }
        #endregion public CogAcquisitionWizard()

        #region Member variables
        private readonly CogAcqWindowViewModel mViewModel = new CogAcqWindowViewModel();
        #endregion Member variables
        /// <summary>
        /// Static and thread-safe, shared by all wizard instances in the process.
        /// </summary>
        private static ConcurrentDictionary<CogAcquisitionWizard, object> mWizards = new ConcurrentDictionary<CogAcquisitionWizard, object>();

        #region public CogAcqWindowViewModel ViewModel
        public CogAcqWindowViewModel ViewModel
        {
            get
            {
                return mViewModel;
            }
        }
        #endregion public CogAcqWindowViewModel ViewModel

        #region public CogAcqSetup AcqSetup
        public CogAcqSetup AcqSetup 
        {
            get
            {
                return mViewModel.AcqSetup;
            }
        }
        #endregion public CogAcqSetup AcqSetup

        #region public static readonly DependencyProperty ShowToolTipsProperty
        public static readonly DependencyProperty ShowToolTipsProperty = DependencyProperty.Register(
            nameof(ShowToolTips), typeof(bool), typeof(CogAcquisitionWizard), new PropertyMetadata(ShowToolTipsPropertyChanged));

        /// <summary>
        /// Pushes only real changes into the view model. The view model's setter notifies
        /// unconditionally and ViewModelPropertyChanged writes the value back, so this comparison
        /// is what ends the round trip.
        /// </summary>
        private static void ShowToolTipsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wizard = (CogAcquisitionWizard)d;
            if ((bool)e.NewValue != (bool)e.OldValue)
            {
                wizard.ViewModel.ShowToolTips = (bool)e.NewValue;
            }
        }

        public bool ShowToolTips
        {
            get { return this.DispatchedGet<bool>(ShowToolTipsProperty); }
            set { this.DispatchedSet(ShowToolTipsProperty, value); }
        }
        #endregion public static readonly DependencyProperty ShowToolTipsProperty

        #region public void LoadColorMap(string colorMap)
        /// <summary>
        /// Passes the string to the view model, which raises ColorMapLoaded.
        /// </summary>
        public void LoadColorMap(string colorMap)
        {
            ViewModel.LoadColorMap(colorMap);
        }
        #endregion public void LoadColorMap(string colorMap)

        #region public event Action<object, string> ColorMapChanged
        public event Action<object, string> ColorMapChanged;
        #endregion public event Action<object, string> ColorMapChanged

        /// <summary>
        /// ConcurrentDictionary.Keys returns a snapshot, so later adds or removes do not change a
        /// sequence already read.
        /// </summary>
        internal static IEnumerable<CogAcquisitionWizard> Wizards => mWizards.Keys;

        #region protected override void OnParentWindowClosed()
        /// <summary>
        /// The setup is shut down before the wizard leaves the registry. After this, Wizards no
        /// longer returns the control.
        /// </summary>
        protected override void OnParentWindowClosed()
        {
            if (ViewModel != null)
            {
                ViewModel.AcqSetup.ShutDown();
                // Remove from the mWizards list:
                object discard;
                mWizards.TryRemove(this, out discard);
            }
        }
        #endregion protected override void OnParentWindowClosed()

        #region private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copies the view model's value back to the dependency property, so changes made on
            // the view model side reach the control.
            if (e.NameEquals(() => ViewModel.ShowToolTips))
            {
                ShowToolTips = ViewModel.ShowToolTips;
            }
        }
        #endregion private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)

        #region private void ViewModelColorMapChanged(object sender, string colorMap)
        private void ViewModelColorMapChanged(object sender, string colorMap)
        {
            // The handler is copied locally before the null check, and the wizard, not the view
            // model, is passed as sender.
            var updateColorMap = ColorMapChanged;
            if (updateColorMap != null)
            {
                updateColorMap(this, colorMap);
            }
        }
        #endregion private void ViewModelColorMapChanged(object sender, string colorMap)
    }
    #endregion public partial class CogAcquisitionWizard : CogWPFUserControl
}
