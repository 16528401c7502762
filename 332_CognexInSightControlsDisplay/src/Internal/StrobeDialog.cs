/*
 * Pairs an enum value with caption text so that tri-color and strobe start-position choices can be
 * listed, for example in combo boxes. Each constructor only stores the caption in Text and the
 * value in Type.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight;
using System.Diagnostics.CodeAnalysis;
using Cognex.Common;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.Display.Resources;
namespace Cognex.InSight.Controls.Display.Internal
{
  public class SolmetorDioTriColorTypeDisplayItem : SolmetorDisplayItem<SolmetorDioTriColorType>
  {
    public SolmetorDioTriColorTypeDisplayItem( SolmetorDioTriColorType type, string text )
    {
      Text = text;
      Type = type;
    }
  }
  /// <summary>
  /// Display item for start position type combobox.
  /// </summary>
  public class SolmetorStrobeStartPositionTypeDisplayItem : SolmetorDisplayItem<SolmetorStrobeStartPositionType>
  {
    /// <summary>
    /// The caption is shown as given; the type itself does no lookup or formatting.
    /// </summary>
    public SolmetorStrobeStartPositionTypeDisplayItem( SolmetorStrobeStartPositionType type, string text )
    {
      Text = text;
      Type = type;
    }
  }
}
