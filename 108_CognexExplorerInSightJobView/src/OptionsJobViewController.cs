/*
 * Moves Job View settings between a JobViewOptions instance and an options page reached through
 * IOptionsJobView. Grid opacity is turned into a transparency percentage on the way in and back
 * again on Apply. Assigning Options fills the page and only then switches on change notification,
 * so the On...Changed methods can run while the page is being filled without reporting an edit.
 * After that, each of them asks the view to fire FireOptionsChanged. RestoreDefaults only refills
 * the page from a fresh instance; the stored options change only when Apply copies the page back.
 */
namespace Cognex.Explorer.InSight.JobView
{
  public class OptionsJobViewController
  {
    #region Instance Variables...
    #region View interface

    private readonly IOptionsJobView mView;

    #endregion

    #region Data Members

    private JobViewOptions mJobViewOptions;
    private bool mInitializationComplete;

    #endregion //Data Members

    #endregion //Instance Variables...

    #region Methods...
    #region Constructors/Destructor

    public OptionsJobViewController(IOptionsJobView iControl)
    {
      mView = iControl;
    }

    #endregion //Constructors/Destructor

    #region Data Methods

    public JobViewOptions Options
    {
      get { return mJobViewOptions; }
      set
      {
        mJobViewOptions = value;
        if (mJobViewOptions != null)
        {
          Init();
        }
        mInitializationComplete = true;
      }
    }

    public void Init()
    {
      InternalInit(mJobViewOptions);
    }

    public void RestoreDefaults()
    {
      InternalInit(new JobViewOptions());
    }

    private void InternalInit(JobViewOptions options)
    {
      mView.JobViewAsDefaultView = options.JobViewAsDefaultView;
      mView.LockedConnections = options.LockedConnections;
      mView.ConfirmOnOfflineTransitions = options.ConfirmOnlineTransitions;
      // Opacity 0.75 becomes transparency 25, and 0.2 becomes 80.
      mView.DefaultTransparency = (decimal) ((1d - options.DefaultGridOpacity) * 100d);
    }

    /// <summary>
    /// Needs Options set to a non-null instance first. Writes go through the JobViewOptions
    /// setters, so the locked-connections and confirm events fire only for values that actually
    /// changed.
    /// </summary>
    public void Apply()
    {
      mJobViewOptions.JobViewAsDefaultView = mView.JobViewAsDefaultView;
      mJobViewOptions.LockedConnections = mView.LockedConnections;
      mJobViewOptions.ConfirmOnlineTransitions = mView.ConfirmOnOfflineTransitions;
      // Reverses the InternalInit conversion: 25 gives 1 - 0.25 = 0.75, and the setter clamps
      // results outside 0 to 1, so a transparency of 120 gives 0.
      mJobViewOptions.DefaultGridOpacity = (float) (1 - (double) mView.DefaultTransparency / 100);
    }

    public void OnDefaultTransparencyChanged()
    {
      if (mInitializationComplete)
      {
        mView.FireOptionsChanged();
      }
    }

    public void OnUseEnglishTagsChanged()
    {
      if (mInitializationComplete)
      {
        mView.FireOptionsChanged();
      }
    }

    public void OnJobViewAsDefaultViewChanged(bool checkedState)
    {
      if (mInitializationComplete)
      {
        mView.FireOptionsChanged();
      }
    }

    public void OnLockedConnectionsChanged(bool checkedState)
    {
      if (mInitializationComplete)
      {
        mView.FireOptionsChanged();
      }
    }

    public void OnConfirmOnOfflineTransitionsChanged(bool checkedState)
    {
      if (mInitializationComplete)
      {
        mView.FireOptionsChanged();
      }
    }

    #endregion //Data Methods
    #endregion //Methods
  }
}
