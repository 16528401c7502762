/*
 * Observable collection of localization item view models whose PropertyChanged notifications can
 * be switched off and on. Collection-changed events are not affected by the switch. Both
 * constructors start with notifications enabled.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
  class LocalizationItemCollection : ObservableCollection<LocalizationItemViewModel>
  {
    private bool m_raisePropertyChanged;

    public LocalizationItemCollection()
    {
      m_raisePropertyChanged = true;
    }

    public LocalizationItemCollection(IEnumerable<LocalizationItemViewModel> list) : base(list)
    {
      m_raisePropertyChanged = true;
    }

    /// <summary>
    /// Notifications dropped while disabled are not raised again when EnablePropertyChanged is
    /// called.
    /// </summary>
    internal void DisablePropertyChanged()
    {
      m_raisePropertyChanged = false;
    }

    internal void EnablePropertyChanged()
    {
      m_raisePropertyChanged = true;
    }

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      if (!m_raisePropertyChanged)
      {
        return;
      }

      base.OnPropertyChanged(e);
    }
  }
}
