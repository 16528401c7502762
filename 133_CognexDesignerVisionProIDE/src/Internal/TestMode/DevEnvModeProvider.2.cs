/*
 * Holds the IDE's current development-environment mode in one shared exported instance. Whenever a
 * different mode is assigned, through either the Mode setter or ChangeMode, it raises ModeChanged
 * with both the new and the previous mode.
 */
using System;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
  /// <summary>
  /// Provide access to and changing of the mode
  /// </summary>
  [Shared, Export(typeof(IDevEnvModeProvider))]
  public class DevEnvModeProvider : IDevEnvModeProvider
  {
    static readonly ILogger logger = LogManager.GetLogger<DevEnvModeProvider>();

    [ImportingConstructor]
    public DevEnvModeProvider()
    {
    }

    public event EventHandler<DevEnvModeChangedEventArgs> ModeChanged;

    public DevEnvMode Mode
    {
      get { return m_DevEnvMode; }
      set
      {
        // Assigning the current mode again returns here, so subscribers only see real transitions.
        if (value == m_DevEnvMode)
          return;
        DevEnvMode oldDevEnvMode = m_DevEnvMode;
        m_DevEnvMode = value;
        OnModeChanged(oldDevEnvMode);
      }
    }

    public void ChangeMode(DevEnvMode newMode)
    {
      Mode = newMode;
    }

    private void OnModeChanged(DevEnvMode oldDevEnvMode)
    {
      // Copying the delegate first means a handler removed after the null check cannot leave a
      // null to invoke.
      var modeChanged = ModeChanged;
      if (modeChanged == null)
        return;
      modeChanged(this, new DevEnvModeChangedEventArgs(Mode, oldDevEnvMode));
    }

    private static DevEnvMode m_DevEnvMode;
  }
}
