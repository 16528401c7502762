using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("WebPage")]
	public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IApplicationComponent, IProtectable, IWebComponent, IProjectComponentContainer, IProjectComponent, INotifyProjectComponent, IAutoTagBindContainer
	{
		private readonly Cognex.Designer.Implementation.ObjectModel.ProtectionController protectionController = new Cognex.Designer.Implementation.ObjectModel.ProtectionController();
		private readonly ScriptObjectCollection scriptObjectCollection = new ScriptObjectCollection();
		private string id;
		private int width;
		private int height;
		private bool isDefault;
		private PageMode mode;
		private string title;
		private CjsColor backgroundColor;
		private CjsColor borderColor;
		private int? borderSize;
		private string path;
		private bool fitToScreen;
		private string displayFolder;
		private ScriptablePoint[] scriptPoints;
		private readonly IWebElementCreator creator; // as in the other copies, nothing here sets it
		private IEnumerable<Type> targets;

		static WebPage()
		{
			// This runs once per AppDomain, before any page is created or any static member is
			// used, so the parser change is in place before any page code runs.
			Initialize();
		}

		public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;

		[Saved]
		public string SecurityKey
		{
			get
			{
				return protectionController.EncryptedPassword;
			}
			set
			{
				protectionController.EncryptedPassword = value;
			}
		}

		[Saved]
		public string GUID
		{
			get
			{
				// An id is created lazily the first time it is read. A page loaded without a GUID
				// therefore gets a new, stable one, and reads never return an empty value.
				if (string.IsNullOrWhiteSpace(id))
				{
					id = Guid.NewGuid().ToString();
				}
				return id;
			}
			set
			{
				id = value;
			}
		}

		[Saved]
		public string[] LocalTags
		{
			get
			{
				// Local tags are not stored on the page. They are derived from the host's tag
				// list: any local tag whose handle has this page among its ancestors. The setter
				// ignores the saved value because the list is always recomputed.
				IEnumerable<ITag> enumerable = Host.Tags.Tags.Where((ITag t) => t.Category == TagCategory.Local && t.Handle.GetAncestors().Contains(base.Handle));
				return enumerable.Select((ITag t) => t.Handle.Name).ToArray();
			}
			set
			{
			}
		}

		[Saved]
		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				// Width, Height, IsDefault and Mode raise change notifications through
				// SetBackingField. The plain properties below do not.
				SetBackingField(ref width, value, "Width");
			}
		}

		[Saved]
		public int Height
		{
			get
			{
				return height;
			}
			set
			{
				SetBackingField(ref height, value, "Height");
			}
		}

		[Saved]
		public bool IsDefault
		{
			get
			{
				return isDefault;
			}
			set
			{
				SetBackingField(ref isDefault, value, "IsDefault");
			}
		}

		[Saved]
		public PageMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				SetBackingField(ref mode, value, "Mode");
			}
		}

		[Saved]
		public string InternalTitle
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		[Saved]
		public CjsColor BackgroundColor
		{
			get
			{
				return backgroundColor;
			}
			set
			{
				backgroundColor = value;
			}
		}

		[Saved]
		public CjsColor BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				borderColor = value;
			}
		}

		[Saved]
		public int? BorderSize
		{
			get
			{
				return borderSize;
			}
			set
			{
				borderSize = value;
			}
		}

		[Saved]
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		[Saved]
		public bool FitToScreen
		{
			get
			{
				return fitToScreen;
			}
			set
			{
				fitToScreen = value;
			}
		}

		[Saved]
		public string DisplayFolder
		{
			get
			{
				return displayFolder;
			}
			set
			{
				// The event args are built before the assignment so they capture the old folder
				// name. The event fires even when the value is unchanged.
				NameChangedEventArgs args = new NameChangedEventArgs(displayFolder, value);
				displayFolder = value;
				this.DisplayFolderChanged?.Invoke(this, args);
			}
		}

		public string Title => InternalTitle;

		/// <summary>Sets the title of the page and notifies the change.</summary>
		/// <param name="newTitle">The new title.</param>
		public void SetTitle(string newTitle)
		{
			// InternalTitle has no change notification of its own, so this method raises one for
			// the public Title instead.
			InternalTitle = newTitle;
			OnPropertyChanged("Title");
		}

		/// <summary>Provides access to any subordinate IWebElements that might be on the parent IWebPage.</summary>
		/// <param name="guid">The GUID to search for</param>
		/// <returns>The element found, or null if no matching element is found.</returns>
		public WebElement GetElement(string guid)
		{
			// The search is depth-first: each top-level element is checked, then its whole
			// subtree, before moving to the next sibling. The first match wins, so with duplicate
			// GUIDs the earliest match in that order is returned.
			foreach (IWebElement item in base.ChildComponents.OfType<IWebElement>())
			{
				if (item.GUID == guid)
				{
					return item as WebElement;
				}
				// If a child implements IWebElement but is not a WebElement, the cast gives null
				// and the recursive call returns null for it, so the search goes on.
				WebElement webElement = getElement(item as WebElement, guid);
				if (webElement != null)
				{
					return webElement;
				}
			}
			return null;
		}

		/// <summary>Collects the subordinate IWebElements into an array.</summary>
		/// <returns></returns>
		public IWebElement[] WebElements => base.ChildComponents.Cast<IWebElement>().ToArray();

		/// <summary>Determines whether this instance can be exported.</summary>
		/// <returns>true if this instance can be exported; otherwise, false.</returns>
		public virtual bool CanExport()
		{
			return true;
		}

		/// <summary>Exports the specified context.</summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		public virtual ProjectContent Export(ExportContext context)
		{
			return this.ToContent(null, true);
		}

		/// <summary>Searches the children of an element for the element with the given GUID.</summary>
		/// <param name="element">The element whose children are searched.</param>
		/// <param name="guid">The GUID to search for.</param>
		/// <returns>The element found, or null if no matching element is found.</returns>
		private WebElement getElement(WebElement element, string guid)
		{
			if (element == null)
			{
				return null;
			}
			foreach (IWebElement item in element.ChildComponents.OfType<IWebElement>())
			{
				if (((IWebComponent)item).GUID == guid)
				{
					return item as WebElement;
				}
				WebElement result = getElement(item as WebElement, guid);
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}

		/// <summary>Adjusts the flags of the URI parser.</summary>
		private static void Initialize()
		{
			// Reflection reaches private framework fields by name, so either lookup can return
			// null on a runtime that lacks them; the method then returns quietly and the parser
			// stays unchanged.
			Type parserType = typeof(UriParser);
			FieldInfo parserField = parserType.GetField("s_Syntax", BindingFlags.Static | BindingFlags.NonPublic);
			if (parserField == null)
			{
				return;
			}
			UriParser parser = (UriParser)parserField.GetValue(null);
			FieldInfo flagsField = parserType.GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
			if (flagsField == null)
			{
				return;
			}
			int flags = (int)flagsField.GetValue(parser);
			// The existing flags are kept and one extra bit is ORed in. Running this a second time
			// leaves the value the same.
			flags = flags | 0x20;
			flagsField.SetValue(parser, flags);
		}

		/// <summary>Gets the script points.</summary>
		/// <value>The script points.</value>
		[Saved]
		public ScriptablePoint[] ScriptPoints
		{
			get
			{
				return scriptPoints;
			}
			set
			{
				scriptPoints = value;
			}
		}

		/// <summary>Gets the script object collection.</summary>
		private ScriptObjectCollection Scripts => scriptObjectCollection;

		/// <summary>Forwards a change of the script object collection.</summary>
		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			this.ScriptsModified?.Invoke(this, e);
		}

		/// <summary>Occurs when object collection is changed or occurred.</summary>
		public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

		/// <summary>
		/// Attach a client script to this script object. <c>scriptName</c> is specified in the script object, <c>script</c> and <c>scriptDefinition</c> are from scripting engine.
		/// </summary>
		/// <param name="scriptName"></param>
		/// <param name="script"></param>
		/// <param name="scriptDefinition"></param>
		public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
		{
			Scripts.AttachScript(scriptName, script, scriptDefinition);
		}

		/// <summary>
		/// Remove an existing client script attached to this script object.	
		/// </summary>
		/// <param name="scriptName"></param>
		public void DetachScript(string scriptName)
		{
			Scripts.DetachScript(scriptName);
		}

		/// <summary>
		/// Get the compiled client script with the specified name.
		/// </summary>
		/// <param name="scriptName"></param>
		/// <returns>A <see cref="IScriptObject" />.</returns>
		public IScriptObject GetScript(string scriptName)
		{
			return Scripts.GetScript(scriptName);
		}

		/// <summary>
		/// Gets the client script definition associated with the specified script name.
		/// </summary>
		/// <param name="scriptName"></param>
		/// <returns><see cref="IScriptDefinition" /> interface to the client script's definition.</returns>
		public IScriptDefinition GetDefinition(string scriptName)
		{
			return this.Scripts.GetDefinition(scriptName);
		}

		/// <summary>
		/// Execute the script named <c>scriptName</c> with an argument specified using <c>args</c>.
		/// </summary>
		/// <param name="scriptName"></param>
		/// <param name="args"></param>
		/// <returns>The return value of the script, if any.</returns>
		public object RunScript(string scriptName, params object[] args)
		{
			// With no handle, messages logged from failing scripts have no prefix.
			string exceptionMessagePrefix = string.Empty;
			if (base.Handle != null)
			{
				exceptionMessagePrefix = base.Handle.ShortName;
			}
			if (this.Scripts != null)
			{
				// The owner handle is set again on every run so scripts see the current handle,
				// even if the handle changed after registration.
				this.Scripts.ScriptOwnerHandle = base.Handle;
				return this.Scripts.RunScriptWithLogging(scriptName, args, exceptionMessagePrefix);
			}
			return null;
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// The owner handle is set only after base registration completes, because that is when
			// the handle exists.
			this.scriptObjectCollection.ScriptOwnerHandle = base.Handle;
		}

		/// <summary>
		/// Triggered when IProtectable.Protect() or IProtectable.Unprotect() is called.
		/// </summary>
		public event ProtectionChangedEventHandler ProtectionChanged;

		/// <summary>
		/// True if this instance is protected, otherwise, false.
		/// </summary>
		public bool IsProtected => protectionController.IsProtected;

		/// <summary>
		/// Returns true if this instance can be protected, otherwise, false.
		/// </summary>
		public bool CanBeProtected => true;

		/// <summary>
		/// Protects this instance using the specified password.
		/// </summary>
		/// <param name="password"></param>
		public void Protect(string password)
		{
			protectionController.Protect(password);
			if (this.ProtectionChanged != null)
			{
				// Listeners receive the password that was just set. On unprotect they receive
				// null.
				this.ProtectionChanged(this, new ProtectionChangedEventArgs(password));
			}
		}

		/// <summary>
		/// Unprotects this instance using the specified password.
		/// </summary>
		/// <param name="password"></param>
		public void Unprotect(string password)
		{
			// The event is raised after the controller call returns; it does not wait for any
			// check on the password.
			protectionController.Unprotect(password);
			if (this.ProtectionChanged != null)
			{
				this.ProtectionChanged(this, new ProtectionChangedEventArgs(null));
			}
		}

		/// <summary>
		/// Returns true if the password is valid for accessing this protected instance's secure elements, otherwise, false.
		/// </summary>
		/// <param name="password"></param>
		/// <returns></returns>
		public bool IsPasswordValid(string password)
		{
			return protectionController.IsPasswordValid(password);
		}

		/// <summary>
		/// Gets all bindings of the page.
		/// </summary>
		public IEnumerable<IAutoTagBindTarget> BindingTargets => base.ChildComponents.OfType<IAutoTagBindTarget>();

		/// <summary>
		/// Returns true if this bind container can create a new binding target.
		/// </summary>
		public bool CanCreateBindingTarget => creator != null;

		/// <remarks><para>This method is called when a binding is added from the UI. <see cref="SupportedNewBindingTargets" /> must return the type of <paramref name="bindingTargetType" />.</para>
		/// <para>The new target is automatically added to the bind container.</para></remarks>
		/// <exception cref="T:System.NotSupportedException">If there is no component creator available.</exception>
		public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
		{
			if (creator == null)
			{
				throw new NotSupportedException("There is no available component creator of type IWebElementCreator.");
			}
			// The new target is null if the creator returns an element that is not an
			// IAutoTagBindTarget.
			return creator.CreateElement(bindingTargetType, this) as IAutoTagBindTarget;
		}

		/// <summary>
		/// Type of binding targets that can be created using <see cref="CreateBindingTarget(System.Type)" />.
		/// </summary>
		public IEnumerable<Type> SupportedNewBindingTargets
		{
			get
			{
				if (targets == null)
				{
					// The attributed types are scanned from this page's assembly on the first call
					// only. The query is cached as a deferred sequence, so it is evaluated again
					// each time a caller enumerates it.
					targets = GetType().Assembly.GetTypes().Where((Type p) => p.GetCustomAttribute<AutoTagBindTargetAttribute>() != null);
				}
				return targets;
			}
		}

		public void Adding()
		{
		}

		public void Added()
		{
			// A pasted or imported page can carry the GUID of a sibling page. When that happens,
			// this page's ids are regenerated so GetElement and other lookups by id stay
			// unambiguous among siblings.
			if (Enumerable.Any(from WebPage r in base.Parent.ChildComponents.OfType<WebPage>()
				where r != this && r.GUID == GUID
				select r))
			{
				this.ChangeGuids();
			}
		}

		public void Removing()
		{
		}

		public void Removed()
		{
		}

		/// <summary>
		/// Address of the page in the runtime: the assembly's directory, "/HMIRuntime/" and the page's Name, with the
		/// socket port of its web UI service when it has one (as the other copies of the page give it).
		/// </summary>
		public Uri URI
		{
			get
			{
				string completeURIString = System.IO.Path.GetDirectoryName(AssemblyReference.Get.Location) + "/HMIRuntime/" + Name;
				if (Parent is WebUIService service)
				{
					completeURIString += "?COGSOCK=" + service.CogSocketPort;
				}
				return new Uri(completeURIString);
			}
		}

		/// <summary>Names of the page's properties in the editor's page.</summary>
		public static class PropertyName
		{
			public const string Name = "Name";
		}
	}
}
