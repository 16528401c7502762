/*
 * Plugs the Job View into the explorer: it registers the view among the device views, decides
 * which sensors the view serves and builds a JobViewForm for them. SupportsSensor and CreateView
 * accept only SolmetorInSightSensor devices. SortOrder is recomputed from the shared
 * JobViewOptions on each read, so toggling the default-view option changes it without registering
 * again. InitializePlugin registers the view and adds the two options pages, both bound to the
 * same shared options instance. It then initializes the display plug-in and installs the emulator
 * restart handler.
 */
namespace Cognex.Explorer.InSight.JobView
{
  using System;
  using System.Collections;
  using System.Windows.Forms;
  using Cognex.Explorer.Framework;
  using Cognex.InSight;
  using Cognex.InSight.Controls.Display.Internal;
  using Cognex.InSight.JobView.Resources;
  using Cognex.InSight.Net;
  using Cognex.InSight.Sensor;

  public class SolmetorInSightJobViewInfo : ISolmetorDeviceViewInfo, ISolmetorExplorerPlugin
  {
    private readonly bool mForceSpreadsheet;

    public SolmetorInSightJobViewInfo()
    {
      // Read once here, so a configuration change made later has no effect on an existing
      // instance.
      mForceSpreadsheet = AppConfigSettings.ForceSpreadsheet;
    }

    public string Name
    {
      get { return typeof(JobViewForm).ToString(); }
    }

    public string DisplayName
    {
      get { return JobView.JobViewDisplayName; }
    }

    public int SortOrder
    {
      get
      {
        if (!JobViewOptions.Options.JobViewAsDefaultView)
        {
          return 100;
        }
        return 50;
      }
    }

    /// <summary>
    /// Returns null for any device that is not a SolmetorInSightSensor.
    /// </summary>
    public Form CreateView(ISolmetorExplorer explorer, ISolmetorDevice sensor, Hashtable options)
    {
      Form form = null;
      SolmetorInSightSensor solmetorSensor = sensor as SolmetorInSightSensor;
      if (solmetorSensor != null)
      {
        form = new JobViewForm(sensor, explorer, options);
      }
      return form;
    }

    public bool SupportsSensor(ISolmetorDevice sensor)
    {
      bool result = false;
      SolmetorInSightSensor solmetorSensor = sensor as SolmetorInSightSensor;

      if (solmetorSensor != null)
      {
        SolmetorHostSensor hostSensor = solmetorSensor.HostSensor;

        // && binds tighter than ||, so this reads as a known host version below 4, or no
        // InspectionGroup support, or a forced spreadsheet. A version 3 host is accepted even if
        // it supports inspection groups, while a version 5 host that supports them is accepted
        // only when forced.
        if (
            hostSensor != null
            && hostSensor.Version != null
            && hostSensor.Version.Major < 4
            ||
            (
                !solmetorSensor.SupportsTool(SolmetorSupportedTools.InspectionGroup)
                ||
                mForceSpreadsheet
            )
        )
        {
          result = true;
        }
      }

      return result;
    }

    public void InitializePlugin(ISolmetorExplorer explorer, ProgressEventHandler progress)
    {
      // Index 0 puts this view ahead of any already in DeviceViews.
      explorer.DeviceViews.Insert(0, this);

      //
      // Add JobView's Options to ISE Explorer
      //
      OptionsJobViewControl mOptionsJobViewControl = new OptionsJobViewControl();
      // This may be the first Options read and so may load the stored XML; both pages then edit
      // that one instance.
      mOptionsJobViewControl.Options = JobViewOptions.Options;
      explorer.OptionsControls.Add(mOptionsJobViewControl);

      //
      // Add JobView's Record/Playback Options to ISE Explorer
      //
      var mOptionsRecordDefaultsControl = new OptionsRecordDefaultsControl();
      mOptionsRecordDefaultsControl.Options = JobViewOptions.Options;
      explorer.OptionsControls.Add(mOptionsRecordDefaultsControl);

      //
      // Set up restart emulator
      //
      var plugin = new SolmetorInSightDisplayPlugIn();

      // Runs the display plug-in's own initialization with the same explorer and progress
      // callback.
      plugin.InitializePlugin(explorer, progress);
      Emulator.SetRestartHandler(SolmetorInSightPlugin.RestartEmulator);
    }
  }
}
