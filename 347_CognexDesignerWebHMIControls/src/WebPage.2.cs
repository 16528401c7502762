namespace Cognex.Designer.WebHMI.Controls
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.Core.Project;
	using Cognex.Designer.Core.Tags;
	using Cognex.Designer.Core.Tags.Internal;
	using Cognex.Designer.Implementation.ObjectModel;
	using Cognex.Designer.Resources;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Scripting.Internal;
	using Cognex.Designer.WebHMI.Controls.Internal;
	using System;
	using System.Linq;
	using System.Reflection;

	[TypeName("WebPage")]
	public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IProtectable, IWebComponent
	{
		static WebPage()
		{
			// The static constructor runs once per AppDomain, before the first WebPage is created
			// or any static member is used. The parser change therefore affects every Uri built
			// later in the process, not only page addresses.
			ConfigureUriParser();
		}

		/// <summary>
		/// Sets an additional flag on the URI parser.
		/// </summary>
		private static void ConfigureUriParser()
		{
			const int GenericAccess = 32;

			var uriType = typeof(UriParser);
			// Private framework members are reached through reflection. If a field is not found,
			// the method returns without change, so the adjustment is applied only where both
			// fields exist.
			var parserField = uriType.GetField("s_IriParsing", BindingFlags.NonPublic | BindingFlags.Static);
			if (parserField == null)
			{
				return;
			}

			var parser = (UriParser)parserField.GetValue(null);
			// The field is looked up by the name "http" as an instance field of UriParser and read
			// from the parser instance obtained above.
			var flagsField = uriType.GetField("http", BindingFlags.NonPublic | BindingFlags.Instance);
			if (flagsField == null)
			{
				return;
			}

			var flags = (int)flagsField.GetValue(parser);
			// The bit is ORed in, so bits already set stay set and a second run leaves the value
			// unchanged.
			flags |= GenericAccess;
			// The value is written back as a boxed int, so the field must be of type int or
			// SetValue throws.
			flagsField.SetValue(parser, flags);
		}

		/// <summary>
		/// Gets the URI.
		/// </summary>
		/// <value>
		/// The URI.
		/// </value>
		public Uri URI
		{
			get
			{
				// The address is the directory of the referenced assembly, then the embedded-page
				// path, then the page name. Renaming the page changes its address.
				var uri = "" + System.IO.Path.GetDirectoryName(AssemblyReference.Get.Location) +
					WebPageStrings.GetEmbeddedPagePath + Name;

				// The port suffix is added only when the page sits directly under a WebUIService.
				// Under any other parent, or with no parent, the address has no port part.
				var uiService = Parent as WebUIService;
				if (uiService != null)
				{
					uri = uri + WebPageStrings.HTTPDomain + uiService.CogSocketPort;
				}
				// This throws a UriFormatException if the concatenated string is not a valid
				// absolute URI, for example when Name contains characters the parser rejects.
				return new Uri(uri);
			}
		}

		/// <summary>
		/// Gets or sets the page's security key.
		/// </summary>
		/// <value>The security key.</value>
		[Saved]
		public string SecurityKey
		{
			get { return (string)this.ProtectionController.EncryptedPassword; }
			set { this.ProtectionController.EncryptedPassword = value; }
		}

		/// <summary>
		/// Gets a GUID for the web page if it does not already have one.
		/// </summary>
		/// <value>The GUID.</value>
		[Saved]
		public string GUID
		{
			get
			{
				// A GUID is created lazily on first read when the stored value is null, empty or
				// whitespace. After that it stays fixed until it is set again, so a page loaded
				// without one gets a new identity once.
				if (string.IsNullOrWhiteSpace(guid))
				{
					guid = Guid.NewGuid().ToString();
				}

				return guid;
			}
			set
			{
				guid = value;
			}
		}

		/// <summary>
		/// Gets or sets the names of local tags.
		/// </summary>
		[Saved]
		public string[] LocalTags
		{
			get
			{
				// The list is recomputed from the host's tag table on every read: tags of the
				// Local category whose handle has this page among its ancestors.
				return Host.Tags.Tags
					.Where(IsLocalTag)
					.Select(t => t.Handle.Name)
					.ToArray();
			}

			// NOTE: local tags are not saved because they can be created using functions that
			// do not mark the containing object as modified. If the list of local tags changes,
			// the page must be saved on its own (not just because one of its children was
			// modified).
			set { }
		}

		/// <summary>
		/// Gets and sets the <see cref="WebPage"/> size.
		/// </summary>
		[Saved]
		public Int32 Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// Gets and sets the <see cref="WebPage"/> size.
		/// </summary>
		[Saved]
		public Int32 Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Gets and sets the default.
		/// </summary>
		[Saved]
		public Boolean IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}

		/// <summary>
		/// Gets or sets the page mode.
		/// </summary>
		[Saved]
		public PageMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		/// <summary>
		/// Gets or sets the internal title.
		/// </summary>
		[Saved]
		public string InternalTitle
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Gets or sets the page background color.
		/// </summary>
		[Saved]
		public CjsColor BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		/// <summary>
		/// Gets or sets the page border color.
		/// </summary>
		[Saved]
		public CjsColor BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		/// <summary>
		/// Gets or sets the page border size.
		/// </summary>
		[Saved]
		public Int32? BorderSize
		{
			get { return borderSize; }
			set { borderSize = value; }
		}

		/// <summary>
		/// Gets or sets the custom HTML file path.
		/// </summary>
		[Saved]
		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		/// <summary>
		/// Gets or sets the boolean indicating whether the page
		/// will fit the new window size.
		/// </summary>
		[Saved]
		public bool FitToScreen
		{
			get { return fitToScreen; }
			set { fitToScreen = value; }
		}

		/// <summary>
		/// Gets or sets the name of the folder in which the web component will be displayed.
		/// The folder name is a slash-delimited path relative to the project's Components
		/// folder. A value of null indicates that the web component will appear in the
		/// Components folder. 
		/// </summary>
		[Saved]
		public string DisplayFolder
		{
			get { return displayFolder; }
			set { displayFolder = value; }
		}

		/// <summary>
		/// Gets the title of the display (if it has one), otherwise a blank string.
		/// </summary>
		public string Title
		{
			get
			{
				return InternalTitle;
			}
		}

		/// <summary>
		/// Updates title to the specified title.
		/// </summary>
		/// <param name="newTitle">The new title.</param>
		public void SetTitle(string newTitle)
		{
			InternalTitle = newTitle;
			OnPropertyChanged("Title");
		}

		/// <summary>
		/// Depth-first search over child elements, including nested containers. It returns the
		/// first match in child order, or null when no element has that GUID.
		/// </summary>
		public WebElement GetElement(string guid)
		{
			foreach (var child in ChildComponents.OfType<IWebElement>())
			{
				if (child.GUID == guid)
				{
					// Children that implement IWebElement but are not WebElement come back as null
					// here. The search then continues into the next sibling.
					return child as WebElement;
				}

				// The recursive overload returns null for a child that is not a WebElement.
				var containerResult = GetElement(child as WebElement, guid);
				if (containerResult != null)
				{
					return containerResult;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the <see cref="WebPage"/>'s children.
		/// </summary>
		public IWebElement[] WebElements
		{
			get
			{
				// Cast, unlike the OfType used in GetElement, throws InvalidCastException if any
				// child does not implement IWebElement.
				return this.ChildComponents.Cast<IWebElement>().ToArray();
			}
		}

		/// <summary>
		/// Determines whether this project component can be exported.
		/// </summary>
		/// <returns>True if this object can be exported, otherwise false.</returns>
		public virtual bool CanExport()
		{
			return true;
		}

		/// <summary>
		/// Exports the project component as a content stream.
		/// </summary>
		/// <returns></returns>
		public virtual ProjectContent Export()
		{
			return ProjectContentFactories.ToContent(this, null, true);
		}

		WebElement GetElement(WebElement c, string guid)
		{
			if (c == null)
			{
				return null;
			}

			foreach (var child in c.ChildComponents.OfType<IWebElement>())
			{
				if (child.GUID == guid)
				{
					return child as WebElement;
				}

				var containerResult = GetElement(child as WebElement, guid);
				if (containerResult != null)
				{
					return containerResult;
				}
			}

			return null;
		}

		private readonly ScriptObjectCollection scriptObjectSite = new ScriptObjectCollection();

		private ScriptObjectCollection ScriptObjectSite
		{
			get { return scriptObjectSite; }
		}

		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			if (ScriptsModified != null)
			{
				ScriptsModified(this, e);
			}
		}

		/// <summary>
		/// Occurs when script objects are attached or detached.
		/// </summary>
		public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

		/// <summary>
		/// Gets and sets the scriptable points.
		/// </summary>
		[Saved]
		public ScriptablePoint[] ScriptPoints
		{
			get { return scriptPoints; }
			set { scriptPoints = value; }
		}

		/// <summary>
		/// Attaches a script object to the named script of this instance.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <param name="script">The script object.</param>
		/// <param name="scriptDefinition">The script definition.</param>
		public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
		{
			ScriptObjectSite.AttachScript(scriptName, script, scriptDefinition);
		}

		/// <summary>
		/// Detaches the script object from this instance.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		public void DetachScript(string scriptName)
		{
			ScriptObjectSite.DetachScript(scriptName);
		}

		/// <summary>
		/// Gets the script object corresponding to the specified name, if any.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <returns>
		/// An instance of a script object, or null if the object does not have a script
		/// object for the named script.
		/// </returns>
		public IScriptObject GetScript(string scriptName)
		{
			return ScriptObjectSite.GetScript(scriptName);
		}

		/// <summary>
		/// Gets the script definition for the specified script name, if any.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <returns>
		/// An instance of a <see cref="IScriptDefinition"/> if this instance supports
		/// scripts and has a script corresponding to the specified name, otherwise null.
		/// </returns>
		public IScriptDefinition GetDefinition(string scriptName)
		{
			return ScriptObjectSite.GetDefinition(scriptName);
		}

		/// <summary>
		/// Invokes a script.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <param name="args">Optional arguments to be passed to the script.</param>
		/// <returns>
		/// The result of calling the script. If the script has no return value, this will be null.
		/// </returns>
		public object RunScript(string scriptName, params object[] args)
		{
			// If the page has no handle, the name passed for logging is an empty string.
			var name = string.Empty;
			if (Handle != null)
			{
				name = Handle.ShortName;
			}

			if (ScriptObjectSite == null)
			{
				return null;
			}

			// The owner handle is refreshed before each run, so scripts see the current handle
			// even if it changed after registration.
			ScriptObjectSite.ScriptOwnerHandle = this.Handle;
			return ScriptObjectSite.RunScriptWithLogging(scriptName, args, name);
		}

		/// <summary>
		/// This method is called after a component is fully registered and it recurses through
		/// its children. It is important that the parent is registered before the children,
		/// so that children that refer to their parents (e.g., via events) are resolvable
		/// (see <see cref="GlobalClassEventListener"/>).
		/// </summary>
		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// The handle is only final once registration completes, so the script site takes the
			// owner handle here.
			ScriptObjectSite.ScriptOwnerHandle = this.Handle;
		}

		/// <summary>
		/// Occurs when the <see cref="IProtectable"/> instance is protected or unprotected.
		/// </summary>
		public event ProtectionChangedEventHandler ProtectionChanged;

		/// <summary>
		/// Returns a value indicating if the instance is protected.
		/// </summary>
		public bool IsProtected
		{
			get { return ProtectionController.IsProtected; }
		}

		/// <summary>
		/// Returns a value indicating if the instance can be protected using the
		/// <see cref="IProtectable"/> interface.
		/// </summary>
		/// <value></value>
		public bool CanBeProtected
		{
			get { return true; }
		}

		/// <summary>
		/// This allows the object to be protected.
		/// </summary>
		/// <param name="password">The password used when unprotecting the instance.</param>
		public void Protect(string password)
		{
			ProtectionController.Protect(password);
			// Subscribers receive the password used to protect the page. On unprotect they receive
			// null instead.
			if (ProtectionChanged != null) ProtectionChanged(this, new ProtectionChangedEventArgs(password));
		}

		/// <summary>
		/// This allows the object to be unprotected.
		/// </summary>
		/// <param name="password">The password used when unprotecting the instance.</param>
		public void Unprotect(string password)
		{
			// The event is raised after the controller call returns. If the controller throws, for
			// example on a wrong password, no event fires.
			ProtectionController.Unprotect(password);
			if (ProtectionChanged != null) ProtectionChanged(this, new ProtectionChangedEventArgs(null));
		}

		/// <summary>
		/// Determines if the specified password is valid for this object.
		/// </summary>
		/// <param name="password">The password to check.</param>
		/// <returns>True if the password is valid for this object.</returns>
		public bool IsPasswordValid(string password)
		{
			return ProtectionController.IsPasswordValid(password);
		}

		private bool IsLocalTag(ITag t)
		{
			// Both conditions are needed. A tag owned by this page but in another category, or a
			// local tag from another page, is not listed.
			return t.Category == TagCategory.Local &&
				t.Handle.Ancestors().Contains(this.Handle);
		}
	}
}
