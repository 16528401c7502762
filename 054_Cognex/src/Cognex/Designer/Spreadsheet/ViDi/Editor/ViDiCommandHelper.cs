/*
 * Builds a WPF menu from a sequence of editor commands, in input order. The separator entry
 * becomes a Separator, and every other command is wrapped in a ViDiCommandAdapter bound to the
 * given editor.
 */
using System.Windows.Controls;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Commands;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public static class ViDiCommandHelper
    {
        public static MenuItem CreateMenu(string name, ViDiEditor editor, System.Collections.Generic.IEnumerable<IViDiCommand> commands)
        {
            MenuItem vidiAnalysisToolsMenu = new MenuItem { Header = name };

            foreach (var command in commands)
            {
                if (command == ViDiEditorCommands.Separator)
                {
                    vidiAnalysisToolsMenu.Items.Add(new Separator());
                }
                else
                {
                    // Each menu item gets its own adapter pairing this editor with the command.
                    MenuItem item = new MenuItem { Header = command.DisplayText, Command = new ViDiCommandAdapter(editor, command) };
                    vidiAnalysisToolsMenu.Items.Add(item);
                }
            }

            return vidiAnalysisToolsMenu;
        }
    }
}
