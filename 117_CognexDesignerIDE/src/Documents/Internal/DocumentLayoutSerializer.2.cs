/*
 * Saves and restores the AvalonDock window arrangement and the hidden toolbar list, one pair of
 * files per development mode and user view LayoutID, under a configuration folder in the private
 * user data folder. Loading reads the layout XML, from the saved file or from the view's default
 * layout. During loading, a callback attaches tool window view models to anchorables and drops
 * documents. Hidden toolbars are read afterwards from a JSON string array. Saving writes the
 * layout file first, then the toolbar file. Failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace Cognex.Designer.IDE.Documents.Internal
{
    /// <summary>
    /// Provides persistance of AvalonDock layout per user per development mode.
    /// </summary>
    internal class DocumentLayoutSerializer
    {
        /// <summary>
        /// Supplies the tool window view models that the deserialization callback attaches to
        /// restored anchorables.
        /// </summary>
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// Path value that sends loading to the view's built-in default layout instead of a saved
        /// file.
        /// </summary>
        public const string DefaultLayout = "__DefaultLayout__";

        private static readonly ILogger Log = LogManager.GetLogger(typeof(DocumentLayoutSerializer));

        public DocumentLayoutSerializer(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// Must be set before any load or save, since every serializer and the floating window
        /// cleanup read it.
        /// </summary>
        public DockingManager DockingManager { get; set; }

        /// <summary>
        /// Loads the layout and the hidden toolbars associated with the given mode and user view.
        /// </summary>
        public void LoadLayout(DevEnvMode devEnvMode, IUserView userView)
        {
            // The layout is restored before the toolbars, so a failed layout read still lets the
            // saved hidden toolbars apply.
            LoadLayout(devEnvMode, false, userView);
            LoadToolWindowContent(devEnvMode, userView);
        }

        public void ResetLayout(IUserView userView)
        {
            // With forceDefault true the mode only shapes the unused file name. Hidden toolbars
            // are not reloaded here.
            LoadLayout(default(DevEnvMode), true, userView);
        }

        private void LoadLayout(DevEnvMode mode, bool forceDefault, IUserView view)
        {
            string layoutFile = this.GetUserLayoutFile(mode, view);
            Log.Trace("Failed to load layout for mode {0}", layoutFile);

            XmlLayoutSerializer xmlLayoutSerializer = new XmlLayoutSerializer(DockingManager);
            xmlLayoutSerializer.LayoutSerializationCallback += this.LayoutSerializer_LayoutSerializationCallback;

            string pathToLayout = GetUserConfigPath(layoutFile);
            // Falls back to the view's default layout when this flag is set, when no saved file
            // exists yet, or when a reset forces it.
            bool flag = pathToLayout == DefaultLayout;
            Stream stream;
            if ( flag || !File.Exists(pathToLayout) || forceDefault )
            {
                // The default layout object is cast to a Stream, so it must be stream-backed for
                // this cast to succeed.
                stream = (Stream) view.GetDefaultLayout().Layout;
            }
            else
            {
                stream = new FileStream(pathToLayout, FileMode.Open, FileAccess.Read);
            }

            try
            {
                // Read the layout from the stream.
                xmlLayoutSerializer.Deserialize(stream);
            }
            catch (Exception)
            {
                // Unhooks the callback on a failed read, so that serializer stops calling back
                // into this object.
                xmlLayoutSerializer.LayoutSerializationCallback -= this.LayoutSerializer_LayoutSerializationCallback;
                return;
            }
            finally
            {
                // Runs on success and failure alike, before the early return in the catch, so the
                // stream is always closed and childless floating windows are cleaned up.
                stream.Dispose();
                RemoveEmptyFloatingWindows();
            }

            // Ensure that the serialization does not serialize anything.
            MemoryStream memoryStream = new MemoryStream();
            xmlLayoutSerializer.Serialize(memoryStream);
        }

        private void LoadToolWindowContent(DevEnvMode mode, IUserView view)
        {
            try
            {
                // The file name is built from the same mode and LayoutID as SaveHiddenToolbars, so
                // each view reads back exactly what it stored.
                string pathToHiddenToolbars = GetUserConfigPath(GetUserHiddenToolbarsFile(mode, view));
                if (File.Exists(pathToHiddenToolbars))
                {
                    var json = File.ReadAllText(pathToHiddenToolbars);
                    // The file holds a JSON array of strings. Parse errors fall to the catch below
                    // and leave the view's toolbars unchanged.
                    var hiddenToolbars = new DefaultJsonSerializer().Deserialize<string[]>(json);
                    view.SetHiddenToolbars(hiddenToolbars);
                }
            }
            catch (Exception e)
            {
                Log.ErrorException("LoadLayout: Failed to read hidden toolbars", e);
            }
        }

        private void SaveHiddenToolbars(DevEnvMode mode, IUserView view)
        {
            try
            {
                // Creates the configuration folder on first save, because WriteAllText does not
                // create missing directories.
                var file = new FileInfo(GetUserConfigPath(GetUserHiddenToolbarsFile(mode, view)));
                if (file.Directory != null && !file.Directory.Exists)
                {
                    file.Directory.Create();
                }

                File.WriteAllText(file.FullName, new DefaultJsonSerializer().Serialize(view.GetHiddenToolbars()));
            }
            catch (Exception e)
            {
                Log.ErrorException("Failed to store view/toolbar settings", e);
            }
        }

        public void SaveLayout(DevEnvMode devEnvMode, IUserView currentView)
        {
            try
            {
                // Shares one try with the toolbar save, so an exception while writing the layout
                // skips the toolbar file. SaveHiddenToolbars catches its own errors.
                this.SaveLayoutToFile(devEnvMode, currentView);
                this.SaveHiddenToolbars(devEnvMode, currentView);

            }
            catch (Exception e)
            {
                Log.ErrorException("Failed to store layout.", e);
            }
        }

        private void SaveLayoutToFile(DevEnvMode mode, IUserView view)
        {
            var fi = new FileInfo(GetUserConfigPath(GetUserLayoutFile(mode, view)));
            if (fi.Directory != null && !fi.Directory.Exists)
            {
                fi.Directory.Create();
            }

            // Serialize the docking manager layout to the file.
            XmlLayoutSerializer xmlLayoutSerializer = new XmlLayoutSerializer(DockingManager);
            xmlLayoutSerializer.Serialize(fi.FullName);

            // Ensure that the serialization does not serialize anything.
            MemoryStream memoryStream = new MemoryStream();
            xmlLayoutSerializer.Serialize(memoryStream);
        }

        private string GetUserLayoutFile(DevEnvMode mode, IUserView view)
        {
            // Formats the mode name and the LayoutID with an underscore between them, e.g. a mode
            // printing as M with LayoutID 2 gives M_2.layout.
            return string.Format("{0}_{1}.layout", mode, view.LayoutID);
        }

        private string GetUserHiddenToolbarsFile(DevEnvMode mode, IUserView view)
        {
            return string.Format("{0}_{1}.toolbars", mode, view.LayoutID);
        }

        private string GetUserConfigPath(string fileName)
        {
            // Resolves the application folders service each call, giving <private user data
            // folder>/configuration/<fileName>.
            return Path.Combine(
                Locator.Current.GetInstance<Cognex.Designer.Core.Project.IApplicationFolders>().GetPrivateUserDataFolder(true),
                @"configuration",
                fileName);
        }

        private void RemoveEmptyFloatingWindows()
        {
            // Snapshots the empty windows with ToList first, so the live FloatingWindows
            // collection is not modified while it is being enumerated.
            List<LayoutFloatingWindow> list = DockingManager.Layout.FloatingWindows.Where(fw => fw.ChildrenCount == 0).ToList();
            while (list.Any())
            {
                // Removes from the end of the snapshot until it is empty, one window per pass.
                var floatingWindow = list.Last();
                DockingManager.Layout.FloatingWindows.Remove(floatingWindow);
                list.RemoveAt(list.Count - 1);
            }
        }

        private void LayoutSerializer_LayoutSerializationCallback(object sender, LayoutSerializationCallbackEventArgs e)
        {
            var model = e.Model;
            LayoutAnchorable layoutAnchorable = model as LayoutAnchorable;
            if (layoutAnchorable != null)
            {
                // Matches saved anchorables to tool windows by ContentId, passing the saved
                // selection state along.
                ToolViewModelBase toolModelView = this._documentManager.GetToolWindow(layoutAnchorable.ContentId, e.Model.IsSelected);
                e.Content = toolModelView;
                layoutAnchorable.CanAutoHide = true;
            }
            else
            {
                if (model is LayoutDocument)
                {
                    // Cancels document entries, so documents open in a saved layout are not
                    // recreated from it. Other models pass through unchanged.
                    e.Cancel = true;
                }
            }
        }
    }
}
