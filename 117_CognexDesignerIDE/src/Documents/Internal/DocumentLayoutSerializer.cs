/*
 * Restores and saves the AvalonDock layout of the IDE's docking manager as XML files in a Layouts
 * folder under the user's private data folder, one file per layout name. Loading reads either the
 * saved file or the user view's default layout stream. It deserializes with a configurable
 * serializer whose per-model callback attaches tool-window view models to anchorables and cancels
 * every restored document, then prunes floating windows left with no children. Saving moves itself
 * onto the docking manager's dispatcher thread before writing. DockingManager must be set before
 * any load or save, because every path reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using AvalonDock;
using AvalonDock.Layout;
using AvalonDock.Layout.Serialization;
using System.Composition;

namespace Cognex.Designer.IDE.Documents.Internal
{
	/// <summary>
	/// Shared export means the container hands out one instance, so a DockingManager set once is
	/// seen by every importer of this type.
	/// </summary>
	[Shared]
	[Export(typeof(DocumentLayoutSerializer))]
	internal class DocumentLayoutSerializer
	{
		/// <summary>
		/// The document manager is wrapped in Lazy, so it is resolved only when a callback first
		/// asks for a tool window. layoutConfiguration may arrive null because its import allows a
		/// default.
		/// </summary>
		[ImportingConstructor]
		public DocumentLayoutSerializer(Lazy<IDocumentManager> documentManager, IRegister register, 
			[Import(AllowDefault = true)]ILayoutConfiguration layoutConfiguration)
		{
			this.layoutConfiguration = layoutConfiguration;
			this.documentManager = documentManager;
			this.register = register;
		}

		/// <summary>
		/// ResetLayout passes this name together with reset set to true, which forces the user
		/// view's built-in layout whatever file exists.
		/// </summary>
		public const string DefaultLayout = "__DefaultLayout__";

		public DockingManager DockingManager
		{
			get { return this.dockingManager; }
			set { this.dockingManager = value; }
		}

		private IDocumentManager DocumentManager
		{
			get { return this.documentManager.Value; }
		}

		public void LoadLayout(string layoutName, IUserView userView, bool skipDocuments = false, bool skipProtected = false)
		{
			this.LoadLayout(layoutName, false, userView, skipDocuments, skipProtected);
		}

		public void ResetLayout(IUserView userView, bool skipDocuments = false, bool skipProtected = false)
		{
			this.LoadLayout(DefaultLayout, true, userView, skipDocuments, skipProtected);
		}

		/// <summary>
		/// LoadLayout and ResetLayout both call this; reset set to true ignores any saved file. An
		/// exception from Deserialize is caught here and not rethrown.
		/// </summary>
		private void LoadLayout(string layoutName, bool reset, IUserView userView, bool skipDocuments = false, bool skipProtected = false)
		{
			DocumentLayoutSerializer.logger.Trace("Loading Dynamic layout: {0}", new object[] { layoutName });
			// Clears the remembered document-activation state before a new layout is read.
			this.ClearResetDoc();
			var configurableXmlLayoutSerializer = new ConfigurableXmlLayoutSerializer(this.DockingManager, skipDocuments, skipProtected);
			configurableXmlLayoutSerializer.LayoutSerializationCallback += new EventHandler<LayoutSerializationCallbackEventArgs>(this.OnEachModelLoaded);
			Stream stream = null;
			// The default stream is used when the name equals the sentinel, when no file exists at
			// the computed path, or when reset is set. Otherwise the saved file is opened
			// read-only.
			string text = this.DetermineFilePathToLayout(layoutName);
			if (string.Equals(text, Cognex.Designer.IDE.Documents.Internal.DocumentLayoutSerializer.DefaultLayout) || !File.Exists(text) || reset)
			{
				stream = userView.GetDefaultLayout().Layout;
			}
			else
			{
				stream = new FileStream(text, FileMode.Open, FileAccess.Read);
			}
			try
			{
				configurableXmlLayoutSerializer.Deserialize(stream);
			}
			catch (Exception)
			{
				configurableXmlLayoutSerializer.LayoutSerializationCallback -= new EventHandler<LayoutSerializationCallbackEventArgs>(this.OnEachModelLoaded);
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
				// Runs whether or not deserialization failed, so the stream is always released and
				// empty floating windows are always pruned.
				this.RemoveEmptyFloatingWindows();
			}
		}

		/// <summary>
		/// Off the UI thread it queues itself on the dispatcher and returns at once, so the file is
		/// written later and the caller cannot see a failure. Errors from creating the folder or
		/// serializing are logged, not thrown.
		/// </summary>
		public void SaveLayout(string layoutName)
		{
			if (!this.DockingManager.Dispatcher.CheckAccess())
			{
				string name = layoutName;
				this.DockingManager.Dispatcher.BeginInvoke(new Action(() => SaveLayout(name)));
				return;
			}
			try
			{
				FileInfo fileInfo = new FileInfo(this.DetermineFilePathToLayout(layoutName));

				// Creates the Layouts folder on first save; Directory is null only for a root
				// path.
				if (fileInfo.Directory != null && !fileInfo.Directory.Exists)
				{
					fileInfo.Directory.Create();
				}

				var manager = new XmlLayoutSerializer(this.DockingManager);
				manager.Serialize(fileInfo.FullName);
			}
			catch (Exception ex)
			{
				DocumentLayoutSerializer.logger.ErrorException("Could not save the layout", ex);
			}
		}

		/// <summary>
		/// Splits the content id on '|': the first segment is looked up in the register and the
		/// second becomes Path. For "Tags1|Main|X" with Tags1 registered, Source is that component
		/// and Path is "Main". An unregistered first segment yields a default Subject whose Source
		/// is null.
		/// </summary>
		internal DocumentManagerImpl.Subject GetSubject(string contentId)
		{
			DocumentManagerImpl.Subject result;
			string[] array = contentId.Split(new string[] {
				"|"
			}, StringSplitOptions.None);
			if (!this.register.Exists(array[0]))
			{
				result = default(DocumentManagerImpl.Subject);
			}
			else
			{
				result = default(DocumentManagerImpl.Subject);
				result.Source = this.register.GetComponent(array[0]);
				result.Path = array[1];
			}
			return result;
		}

		/// <summary>
		/// Collects the childless floating windows first, then removes them one at a time from the
		/// end of that list, so the layout collection is not changed while it is being enumerated.
		/// </summary>
		private void RemoveEmptyFloatingWindows()
		{
			List<LayoutFloatingWindow> list = (
				from fw in this.DockingManager.Layout.FloatingWindows
				where fw.ChildrenCount == 0
				select fw).ToList<LayoutFloatingWindow>();
			while (list.Any<LayoutFloatingWindow>())
			{
				this.DockingManager.Layout.FloatingWindows.Remove(list.Last<LayoutFloatingWindow>());
				list.RemoveAt(list.Count - 1);
			}
		}

		/// <summary>
		/// The folder is resolved through the service locator on every call, giving &lt;private
		/// data folder&gt;/Layouts/&lt;layoutName&gt;.
		/// </summary>
		private string DetermineFilePathToLayout(string layoutName)
		{
			return System.IO.Path.Combine(Locator.Current.GetInstance<IApplicationFolders>().GetPrivateUserDataFolder(true), "Layouts", layoutName);
		}

		/// <summary>
		/// The serializer calls this for each restored content model. An anchorable is bound to the
		/// tool window the document manager returns for its ContentId. Auto-hide is allowed only
		/// when a layout configuration was imported and permits it. Documents are cancelled, so the
		/// layout file restores no editors.
		/// </summary>
		private void OnEachModelLoaded(object sender, LayoutSerializationCallbackEventArgs e)
		{
			LayoutContent model = e.Model;
			LayoutAnchorable layoutAnchorable = model as LayoutAnchorable;
			if (layoutAnchorable != null)
			{
				ToolViewModelBase toolWindow = this.DocumentManager.GetToolWindow(layoutAnchorable.ContentId);
				
				e.Content = toolWindow;
				ILayoutConfiguration layoutConfiguration = this.layoutConfiguration;
				layoutAnchorable.CanAutoHide = (layoutConfiguration != null && layoutConfiguration.AllowAutoHide);
				return;
			}
			if (model is LayoutDocument)
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Reopens the editor for the remembered document via GetSubject. It skips the document
		/// when its source is not registered or reports itself protected.
		/// </summary>
		private void ResetDocument()
		{
			LayoutDocument doc = this.layoutDocumentNeedingActivation;
			if (doc != null)
			{
				DocumentManagerImpl.Subject subject = this.GetSubject(doc.ContentId);
				if (!(subject.Source == null))
				{
					IProtectable protectable = subject.Source as IProtectable;
					if (protectable != null && protectable.IsProtected)
					{
						return;
					}
					this.DocumentManager.GetEditor(subject.Source, subject.Path, true, null);
				}
			}
		}

		private void ClearResetDoc()
		{
			this.layoutDocumentNeedingActivation = null;
			this.layoutDocumentActivationTime = null;
		}

		/// <summary>
		/// While no stamp is stored, each call replaces the pick. Once a stamp is stored, only a
		/// strictly later LastActivationTimeStamp does, so a document without a stamp cannot
		/// displace it.
		/// </summary>
		private void DetermineDocumentToActivate(LayoutDocument doc)
		{
			DateTime? dateTime = this.layoutDocumentActivationTime;
			var test = !dateTime.HasValue || (doc.LastActivationTimeStamp.HasValue && doc.LastActivationTimeStamp.GetValueOrDefault() > dateTime.GetValueOrDefault());
			if (test)
			{
				this.layoutDocumentActivationTime = doc.LastActivationTimeStamp;
				this.layoutDocumentNeedingActivation = doc;
			}
		}

		private readonly Lazy<IDocumentManager> documentManager;

		private readonly IRegister register;

		/// <summary>
		/// This document is chosen by DetermineDocumentToActivate and reopened by ResetDocument. It
		/// and the time below are cleared at the start of every load.
		/// </summary>
		private LayoutDocument layoutDocumentNeedingActivation;

		private DateTime? layoutDocumentActivationTime;

		private readonly Dictionary<string, MemoryStream> memoryStreams = new Dictionary<string, MemoryStream>();

		private static readonly Cognex.Diagnostics.Logging.ILogger logger = LogManager.GetLogger(typeof(DocumentLayoutSerializer));

		private DockingManager dockingManager;

		private ILayoutConfiguration layoutConfiguration;
	}
}
