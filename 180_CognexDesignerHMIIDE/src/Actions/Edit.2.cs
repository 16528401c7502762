using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using HMISR = Cognex.Designer.HMI.Properties.Resources;

namespace Cognex.Designer.HMI.IDE.Actions
{
    /// <summary>
    /// Contains <see cref="ApplicationCommand"/>s and methods which edit a component, e.g. Copy, Paste, Cut, Delete etc.
    /// </summary>
    internal abstract class Edit
    {
        #region Fields

        internal static Edit Singleton;

        static readonly string TypeString = TemplateType.WPFControl.ToString();
        static readonly ILogger Logger = LogManager.GetLogger(typeof(Edit));

        #endregion

        #region Static methods

        /// <summary>
        /// Checks that we can paste a selection.
        /// </summary>
        /// <returns>true if paste is allowed, otherwise false.</returns>
        public static bool CanPaste()
        {
            return ClipboardHelper.ContainsData(TypeString);
        }

        /// <summary>
        /// Copy the current selection to the clipboard.
        /// </summary>
        public static void Copy()
        {
            if (!CanEdit) return;

            var selection = UIHelper.Selection.Multiple;
            if (selection == null || selection.Length < 1) return;

            Copy(selection);
        }

        /// <summary>
        /// Cut the current selection to the clipboard.
        /// </summary>
        public static void Cut()
        {
            if (!CanEdit) return;

            // As in Copy and Delete, a null or empty selection returns before anything is copied
            // or deleted.
            var selection = UIHelper.Selection.Multiple;
            if (selection == null || selection.Length < 1) return;

            Copy(selection);

            // Selection is cleared before the delete command is queued so nothing stays selected
            // while its elements are removed.
            UIHelper.Selection.ClearSelection();

            if (GetCommandQueue() != null)
            {
                IProjectComponentContainer container = GetSelectionContainer();
                // The container is read after the selection was cleared, so GetSelectionContainer
                // finds no single selection and always returns the current page.
                GetCommandQueue().AppendNewCommand(new DeleteCommand(container, selection));
            }
            UIHelper.Selection.ClearSelection();
        }

        /// <summary>
        /// Delete the current selection.
        /// </summary>
        public static void Delete()
        {
            if (!CanEdit) return;

            var selection = UIHelper.Selection.Multiple;

            if (selection == null || selection.Length < 1) return;

            UIHelper.Selection.ClearSelection();

            if (GetCommandQueue() != null)
            {
                // Same as in Cut: with the selection cleared, the container is always the current
                // page.
                IProjectComponentContainer container = GetSelectionContainer();
                GetCommandQueue().AppendNewCommand(new DeleteCommand(container, selection));
            }

            UIHelper.Selection.ClearSelection();
        }

        /// <summary>
        /// Invokes a lock/unlock command on the selected components.
        /// </summary>
        public static void Lock()
        {
            Lock(UIHelper.Selection.Multiple);
        }

        /// <summary>
        /// Invokes a lock/unlock command on the provided components.
        /// </summary>
        public static void Lock(params IElement[] toLock)
        {
            if (!CanEdit) return;

            // Mixed selections are all locked: the action unlocks only when every element is
            // already locked. An empty array gives false and loops over nothing.
            var willLock = toLock.Any(p => !p.IsLocked);

            foreach (var selectedElement in toLock)
                selectedElement.IsLocked = willLock;
        }

        /// <summary>
        /// Create a new HMI page document.
        /// </summary>
        /// <param name="folderPath">Optional page virtual folder, defaults to root if null or empty.</param>
        public static void NewPage(string folderPath = "")
        {
            var model = ServiceLocator.Locator.Current.GetInstance<UIService>();

            var page = ServiceLocator.Locator.Current.GetInstance<Page>();
            // New pages start at 1024 by 768.
            page.Width = 1024;
            page.Height = 768;
            // The name is made unique against the names of existing top-level components.
            page.Name = ObjectRegister.GenerateUniqueName(HMISR.Page, model.ChildComponents.Select(c => c.Name).ToList());

            if (!String.IsNullOrEmpty(folderPath))
                page.DisplayFolder = folderPath + Path.AltDirectorySeparatorChar + page.Handle.ShortName;

            model.AddChild(page);
            // The page is added to the model before its editor is opened.
            ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Documents.IDocumentManager>().OpenEditor(page, "");
        }

        /// <summary>
        /// Paste the clipboard contents into the current page.
        /// </summary>
        /// <param name="destination">The location to paste the content.</param>
        public static void Paste(Point? destination = null)
        {
            if (!CanEdit) return;

            try
            {
                var clipboard = ClipboardHelper.GetClipboard(TypeString);
                if (clipboard == null) return;

                // The container is computed from the selection still in place, so content pastes
                // into the selected element's enclosing container, or the page if nothing is
                // selected.
                var command = new HmiPasteCommand(GetSelectionContainer(), clipboard, destination);
                if(GetCommandQueue() != null)
                    GetCommandQueue().AppendNewCommand(command);
                else
                    throw new Exception("Failed to get valid command");
            }
            catch (Exception ex)
            {
                string message = "Failed to create a paste command for the string of type: " + TypeString;
                string instructions =
                    string.Format(Cognex.Designer.HMI.IDE.Properties.Resources.ErrorGeneratingPasteCommandFor0,
                        TypeString);

                Logger.WarnException(message, ex);
                MessageBoxHelper.ShowError(instructions, Cognex.Designer.HMI.IDE.Properties.Resources.PasteFailed);
            }
        }

        /// <summary>
        /// Redo the last reverted command, if available.
        /// </summary>
        public static void Redo()
        {
            if (!CanEdit) return;

            GetCommandQueue()?.Redo();
        }

        /// <summary>
        /// Rename target component.
        /// </summary>
        /// <param name="component">Target component to rename.</param>
        /// <param name="newName">New name.</param>
        public static void Rename(IApplicationComponent component, string newName)
        {
            // An unchanged short name queues nothing, keeping a no-op rename out of undo history.
            if (component.Handle.ShortName == newName)
                return;
            if (GetCommandQueue() != null)
                GetCommandQueue().AppendNewCommand(new Commands.SetNameCommand((string)component.Handle.Name, newName));
        }

        /// <summary>
        /// Rename target component.
        /// </summary>
        /// <param name="oldName">Old name.</param>
        /// <param name="newName">New name.</param>
        public static void Rename(string oldName, string newName)
        {
            Rename(Register.GetComponent(oldName), newName);
        }

        /// <summary>
        /// Shows the replace tags dialog for all selected items.
        /// </summary>
        public static void ReplaceTags()
        {
            if (!CanEdit) return;

            var elements = UIHelper.Selection.Multiple;

            if (elements == null || elements.Length == 0) return;

            var replaceTagsDialog = new ReplaceTags() { SelectedElements = elements  };
            WindowManager.ShowDialog2(replaceTagsDialog);
        }

        /// <summary>
        /// Sets properties/values not through the property editor.
        /// </summary>
        /// <param name="subject">Target component(s).</param>
        /// <param name="path">Target property path.</param>
        /// <param name="value">Target value.</param>
        public static void SetValue(object subject, string path, object value)
        {
            SetPropertyCommand cmd;

            // An array counts as a set only if every element has a handle; otherwise the subject
            // is tried as a single component.
            var set = subject as IApplicationComponent[];
            if (set != null && set.All(p => p.Handle != null))
            {
                cmd = new SetPropertyCommand(set, Tuple.Create(path, value));
            }
            else
            {
                var component = subject as IApplicationComponent;
                if (component == null || component.Handle == null)
                    return;

                // An array that failed the check above is not an IApplicationComponent, so it
                // returns before this line.
                cmd = new SetPropertyCommand(new[] { component }, Tuple.Create(path, value));
            }

            if (GetCommandQueue() != null)
                GetCommandQueue().AppendNewCommand(cmd);
        }

        /// <summary>
        /// Undo the previous content change, if available.
        /// </summary>
        public static void Undo()
        {
            if (!CanEdit) return;

            if (GetCommandQueue() != null)
                GetCommandQueue().Undo();
        }

        /// <summary>
        /// gets the CommandQueue for the current page.
        /// </summary>
        /// <returns>The CommandQueue for the current page; null if no page is open.</returns>
        private static CommandQueue GetCommandQueue()
        {
            // The cast assumes every open document is a DocumentEditor; any other document type
            // throws InvalidCastException.
            if (ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Documents.IDocumentManager>().CurrentDocument != null)
                return ((DocumentEditor)ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Documents.IDocumentManager>().CurrentDocument).Queue;
            else
                return null;
        }

        /// <summary>
        /// Gets the current selections container, either the container of an element, or the current page.
        /// </summary>
        /// <returns>The 'current' container.</returns>
        private static IProjectComponentContainer GetSelectionContainer()
        {
            var selected = UIHelper.Selection.Single;
            if (selected == null)
            {
                return UIHelper.Selection.CurrentPage;
            }
            // Groups are skipped as well as non-containers, so pasting with a group member
            // selected targets the first enclosing non-group container.
            while (!selected.IsContainer || selected is Group)
            {
                // Reaching the top without finding a container means the element is detached; this
                // throws rather than falling back to the current page.
                if (selected.Parent == null)
                {
                    throw new Exception("Selected item is not added to any container");
                }
                selected = (IElement)selected.Parent;
            }
            var container = selected as IProjectComponentContainer;
            if (container == null)
            {
                throw new Exception("Selected item of type " + selected.GetType().Name + " is not a component container");
            }
            return container;
        }

        private static bool CanEdit
        {
            get
            {
                var docM = ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Documents.IDocumentManager>();
                // Edits are allowed only while a page editor is active and the environment is in
                // Build mode; every public action except Rename, SetValue, NewPage and ungrouping
                // checks this first.
                if (docM.CurrentDocument is UIEditor &&
                        ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Editor.Modes.IDevEnvModeProvider>().Mode ==
                        DevEnvMode.Program)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Copies the given elements as a group to the clipboard.
        /// </summary>
        /// <param name="c">The elements to be copied.</param>
        private static void Copy(IEnumerable<IElement> c)
        {
            var data = new List<ProjectContent>();
            // Each element is converted on its own; the whole array is stored under one clipboard
            // format, which CanPaste checks for.
            foreach (var pc in c)
                data.Add(ProjectContentFactories.ToContent(pc));
            ClipboardHelper.SetClipboard(TypeString, data.ToArray());
        }

        #endregion
    }
}
