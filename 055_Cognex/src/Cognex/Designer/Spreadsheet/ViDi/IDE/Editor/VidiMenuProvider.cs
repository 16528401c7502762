/*
 * Supplies the IDE main menu with three ViDi menus for tool, image database and view, each made of
 * a hidden root item followed by command items built from a ViDiEditorCommands list. The items are
 * created once in the constructor. A CurrentDocumentChanged handler then gives every command item
 * the current ViDi editor, and it shows the root items only while such an editor is the current
 * document.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using ViDiEditorActions;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuActionProvider))]
    [Shared]
    public class VidiMenuProvider : IMenuActionProvider
    {
        readonly IDocumentManager _documentManager;
        private readonly IEnumerable<IMenuAction> _menuItems;

        [ImportingConstructor]
        public VidiMenuProvider(IDocumentManager documentManager)
        {
            _documentManager = documentManager;            
            // The items are built once and kept as an array, so the objects the handler below
            // updates are the same ones that GetMenuActions returns.
            _menuItems = CreateMenuItems();

            _documentManager.CurrentDocumentChanged += (sender, args) =>
            {
                // The as cast yields null when the current document is not a ViDi editor or there
                // is none, which both clears the editor on the command items and hides the root
                // menus.
                var editor = _documentManager.CurrentDocument as ViDiDocumentEditor;
                foreach (var item in _menuItems)
                {
                    if (item is ViDiEditorMenuAction command)
                    {
                        command.SetDocumentEditor(editor);
                    }

                    else if (item is ViDiMenuAction rootItem)
                    {
                        // Root items get no editor; only their visibility follows whether a ViDi
                        // editor is current.
                        rootItem.SetVisible(editor != null);
                    }
                }
            };
        }

        IEnumerable<IMenuAction> IMenuActionProvider.GetMenuActions()
        {
            return _menuItems;
        }

        private class ViDiMenuAction : MenuActionBase
        {
            public ViDiMenuAction(string displayMenuItem, string path, double position)
            {
                DisplayName = displayMenuItem;
                ActionType = ActionType.Root;
                Position = position;
                Path = path;
                // Roots start hidden and become visible only after the current document changes to
                // a ViDi editor.
                IsVisible = false;
            }

            /// <summary>
            /// A root only groups its children, so executing it does nothing.
            /// </summary>
            protected override void OnExecute(object parameter) { }

            protected override bool CanExecute(object parameter)
            {
                return true;
            }

            public void SetVisible (bool isVisible)
            {
                this.IsVisible = isVisible;
            }
        }

        public IEnumerable<IMenuAction> CreateMenuItems()
        {
            // ToArray forces the three iterators to run now; without it, each enumeration of the
            // result would create fresh menu objects that the document-change handler never
            // reaches.
            return new[]
            {
               SetToolMenuItems(),
               SetImageDatabaseMenuItems(),
               SetViewMenuItems()

            }.SelectMany(it => it).ToArray();
        }

        private IEnumerable<IMenuAction> SetToolMenuItems()
        {
            // The positions 0.35, 0.36 and 0.37 order the tool, image database and view menus in
            // that sequence.
            return SetDisplayMenuItems(
                Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ViDi_Tool_MenuHeader,
                Resources.MenuPath_Tool, 0.35,
                ViDiEditorCommands.ToolMenuItems);
        }

        private IEnumerable<IMenuAction> SetImageDatabaseMenuItems()
        {
            return SetDisplayMenuItems(
                Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ViDi_ImageDatabase_MenuHeader,
                Resources.MenuPath_ImageDatabase, 0.36,
                ViDiEditorCommands.DatabaseMenuItems);
        }

        private IEnumerable<IMenuAction> SetViewMenuItems()
        {
            return SetDisplayMenuItems(
                Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ViDi_View_MenuHeader,
                Resources.MenuPath_View, 0.37,
                ViDiEditorCommands.ViewMenuItems);
        }

        /// <summary>
        /// Yields the root first, then one ViDiEditorMenuAction for each non-separator command,
        /// each tied to that root and given a rising position.
        /// </summary>
        private IEnumerable<IMenuAction> SetDisplayMenuItems(string displayMenuItem, string path, double position, IEnumerable<IViDiCommand> vidiCommands)
        {
            var vidiToolRootItem = new ViDiMenuAction(displayMenuItem, path, position);
            yield return vidiToolRootItem;

            double num = 0.01;
            foreach (IViDiCommand command in vidiCommands)
            {
                // A separator yields no item but adds 1 to the position, so the following commands
                // fall into the next whole-number band; for example, commands A, separator, B give
                // A about 0.02 and B about 1.03.
                if (command == ViDiEditorCommands.Separator)
                {
                    num++;
                    continue;
                }
                // 0.01f is a float literal widened to double, so each step is close to, but not
                // exactly, 0.01.
                num += 0.01f;
                yield return new ViDiEditorMenuAction(vidiToolRootItem, num, command);
            }
        }
    }
}
