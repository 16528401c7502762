/*
 * Handles two IDE host button clicks. One runs any post-load upgraders and then loads the WLA.xml
 * layout. The other saves the current layout under a file name picked by the development mode.
 */
using System;
using System.Linq;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Services;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
  public abstract partial class IdeHostApplicationBase : HostApplicationBase
  {

    #region Event Handlers

    private void BtnLoadSampleFile_Click(object sender, EventArgs ea)
    {
      ShowUpgrader();
      // If the marker file exists, the layout loads with swapped flags and the first Page and Task
      // open in editors; First() throws when either is absent.
      if (_fileSystem.Exists("UseWlaSample-23426fleo.txt"))
      {
        _documentManager.LoadLayout("WLA.xml", true, false);
        _documentManager.OpenEditor(_projectManager.FindComponents<Page>().First(), "");
        _documentManager.OpenEditor(_projectManager.FindComponents<Task>().First(), "");
        return;
      }
      _documentManager.LoadLayout("WLA.xml", false, true);
    }

    private void BtnLoadStartPage_Click(object sender, EventArgs ea)
    {
      // Modes other than RuntimeFaulted and DevelopmentStop save nothing.
      var mode = _modeProvider.Mode;
      if (mode == DevEnvMode.RuntimeFaulted)
      {
        _documentManager.SaveLayout("WLA.xml");
        return;
      }
      if (mode == DevEnvMode.DevelopmentStop)
      {
        _documentManager.SaveLayout("SampleFile.xml");
      }
    }

    private void ShowUpgrader()
    {
      _logger.Trace("Show Upgrader");
      if (!_upgraderService.HasPostLoadUpgraders)
      {
        return;
      }
      _upgraderService.RunPostLoadUpgraders();
    }

    #endregion
  }
}
