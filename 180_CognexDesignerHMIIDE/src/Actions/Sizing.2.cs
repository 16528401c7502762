/*
 * Static entry points that hand the current multiple selection to DevCommands, making the selected
 * elements equal in height, size or width. The private constructor keeps the class from being
 * instantiated.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.ServiceLocator;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions
{
  internal sealed class Sizing
  {
    private Sizing()
    {
    }

    /// <summary>
    /// No empty-selection check happens here, so that case is left to DevCommands.
    /// </summary>
    public static void HeightsEqual() => Cognex.Designer.HMI.IDE.Commands.DevCommands.EqualHeight(UIHelper.Selection.Multiple);

    public static void SizesEqual() => Cognex.Designer.HMI.IDE.Commands.DevCommands.EqualSize(UIHelper.Selection.Multiple);

    public static void WidthsEqual() => Cognex.Designer.HMI.IDE.Commands.DevCommands.EqualWidth(UIHelper.Selection.Multiple);
  }
}
