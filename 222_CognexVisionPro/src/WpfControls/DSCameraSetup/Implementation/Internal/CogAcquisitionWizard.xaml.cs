/*
 * Hosts the acquisition wizard view, owning one CogAcqWindowViewModel and mirroring ShowToolTips
 * both ways between its dependency property and the view model. It forwards the view model's
 * ColorMapChanged with itself as sender and passes LoadColorMap down. Each instance registers in a
 * static concurrent set exposed as Wizards. When the parent window closes, it shuts down its
 * CogAcqSetup and leaves that set.
 */
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  [ToolboxItem(false)]
  public partial class CogAcquisitionWizard : CogWPFUserControl
  {
    #region Events
    public event Action<object, string> ColorMapChanged;
    #endregion Events

    #region Members
    private readonly CogAcqWindowViewModel mViewModel = new CogAcqWindowViewModel();
    /// <summary>
    /// Used as a set: only the keys matter and every value is null. An entry stays until
    /// OnParentWindowClosed runs for that wizard.
    /// </summary>
    private static ConcurrentDictionary<CogAcquisitionWizard, object> mWizards = new ConcurrentDictionary<CogAcquisitionWizard, object>();
    #endregion Members

    #region Constructors
    public CogAcquisitionWizard()
    {
      InitializeComponent();

      ViewModel.PropertyChanged += ViewModelPropertyChanged;
      ViewModel.ColorMapChanged += ViewModelColorMapChanged;
      // TryAdd leaves an existing entry untouched, so adding the same wizard twice has no effect.
      mWizards.TryAdd(this, null);
    }

    #endregion Constructors

    #region Properties
    public CogAcqWindowViewModel ViewModel
    {
      get
      {
        return mViewModel;
      }
    }

    public CogAcqSetup AcqSetup
    {
      get
      {
        return mViewModel.AcqSetup;
      }
    }

    internal static IEnumerable<CogAcquisitionWizard> Wizards
    {
      get
      {
        return mWizards.Keys;
      }
    }
    #endregion Properties

    public static readonly DependencyProperty ShowToolTipsProperty = DependencyProperty.Register("ShowToolTips", typeof(bool), typeof(CogAcquisitionWizard), new PropertyMetadata(ShowToolTipsPropertyChanged));

    private static void ShowToolTipsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Only a real change reaches the view model. This stops the loop with the view model's
      // unconditional notification.
      if ((bool)e.NewValue != (bool)e.OldValue)
      {
        ((CogAcquisitionWizard)d).ViewModel.ShowToolTips = (bool)e.NewValue;
      }
    }

    public bool ShowToolTips
    {
      get
      {
        return this.DispatchedGet<bool>(ShowToolTipsProperty);
      }
      set
      {
        this.DispatchedSet<bool>(ShowToolTipsProperty, value);
      }
    }

    #region Methods

    protected override void OnParentWindowClosed()
    {
      if (ViewModel != null)
      {
        // ShutDown runs before removal, so while this wizard still appears in Wizards its setup
        // may be shutting down.
        ViewModel.AcqSetup.ShutDown();
        mWizards.TryRemove(this, out var _);
      }
    }

    public void LoadColorMap(string colorMap)
    {
      ViewModel.LoadColorMap(colorMap);
    }
    #endregion Methods

    #region EventHandler

    private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.NameEquals(() => ViewModel.ShowToolTips))
      {
        ShowToolTips = ViewModel.ShowToolTips;
      }
    }

    private void ViewModelColorMapChanged(object sender, string colorMap)
    {
      // Re-raised with the wizard as sender, so subscribers never see the view model.
      ColorMapChanged?.Invoke(this, colorMap);
    }

    #endregion EventHandler
  }
}
