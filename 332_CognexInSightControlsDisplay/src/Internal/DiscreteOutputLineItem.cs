using System;
using System.Windows.Forms;

using Cognex.Explorer;
using Cognex.Explorer;
using Cognex.Telvaren.Common;
using Cognex.InSight.Sensor;
using Cognex.Explorer.Framework;
using Cognex.InSight;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Controls;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Plain data for one discrete output line row. Nothing here validates the strings, raises change
  /// events, or enforces the Editable flags; whoever builds and displays the row must honour them.
  /// </summary>
  public class DiscreteOutputLineItem
  {
    /// <summary>
    /// Current Line
    /// </summary>
    public string Line { get; set; }

    /// <summary>
    /// Current Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Current Type
    /// </summary>
    public SolmetorOutputTypeDisplayItem Type { get; set; }

    /// <summary>
    /// Current Signal
    /// </summary>
    public string Signal { get; set; }

    /// <summary>
    /// Current Forced State
    /// </summary>
    public string Forced { get; set; }

    /// <summary>
    /// Detailed Settings
    /// </summary>
    public SolmetorDiscreteOutputLine Settings { get; set; }


    /// <summary>
    /// These flags only record what the row allows; setting a property whose flag is false still
    /// succeeds.
    /// </summary>
    public bool LineEditable { get; set; }
    public bool NameEditable { get; set; }
    public bool TypeEditable { get; set; }
    public bool SignalEditable { get; set; }
    public bool ForcedEditable { get; set; }
    public bool ContainsDetails { get; set; }
  }
}
