/*
 * Applies saved filmstrip positions to the form's filmstrip, consuming each pending non-negative
 * index once and resetting it to -1, and exposes the EasyBuilder connection mode.
 */
using System.Diagnostics;
using System.Resources;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Cognex.Explorer.Demos;

namespace Cognex.Explorer.InSight.JobView
{
  /// <summary>
  /// The view form that implements the JobView capability.
  /// </summary>
  public partial class JobViewForm : ViewForm, IJobView, IPaletteOwner, IToolWindowProvider, IDemoConfigurationViewForm, ISolmetorEasyBuilderConnectionModeProvider
  {
    private void InitializeFilmstripIndex()
    {
      // The first-thumbnail index is applied only while the filmstrip is visible and enabled;
      // otherwise it stays pending for a later call.
      if (null != mFilmstrip && mFilmstrip.Filmstrip.Visible && mFilmstrip.Filmstrip.Enabled && mInitialFilmstripStartIndex >= 0)
      {
        mFilmstrip.Filmstrip.FirstThumbnailIndex = mInitialFilmstripStartIndex;
        // Resetting to -1 means the saved value applies at most once, since any negative value
        // counts as nothing pending.
        mInitialFilmstripStartIndex = -1;
      }
      // The selection change runs inside the scope returned by DeferImageLoading, which is
      // disposed even if setting SelectedIndex throws.
      using (this.mDisplay.Recorder.DeferImageLoading)
      {
        // The selection is written only when it differs; the saved index is cleared either way.
        if (null != mFilmstrip && mInitialFilmstripIndex >= 0)
        {
          if (mFilmstrip.Filmstrip.SelectedIndex != mInitialFilmstripIndex)
            mFilmstrip.Filmstrip.SelectedIndex = mInitialFilmstripIndex;
          mInitialFilmstripIndex = -1;
        }
      }
    }
    
    SolmetorEasyBuilderConnectionMode ISolmetorEasyBuilderConnectionModeProvider.EasyBuilderConnectionMode => mEasyBuilderConnectionMode;
    
    private static readonly System.Resources.ResourceManager sResources = new ResourceManager("Cognex.Explorer.InSight.JobView.Resources.JobView", typeof(JobViewForm).Assembly);
    private static readonly TraceSwitch Switch = new System.Diagnostics.TraceSwitch("JobViewForm", "Trace Level");
  }
}
