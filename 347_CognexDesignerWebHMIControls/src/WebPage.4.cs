/*
 * Holds a Web HMI page's saved settings and connects the page to the project. It covers persisted
 * properties, a depth-first lookup of child elements by GUID, named scripts run through a script
 * collection, password protection kept in a protection controller, and auto tag binding of its
 * children. Both script runs and registration give the scripts the page's handle as owner. When
 * the page is added beside a sibling page with the same GUID, ChangeGuids is called on it. A
 * static constructor changes flags on the framework's file URI parser before the class is first
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Implementation.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.WebHMI.Controls.Internal;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("WebPage")]
	public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IApplicationComponent, IProtectable, IWebComponent, IProjectComponentContainer, IProjectComponent, INotifyProjectComponent, IAutoTagBindContainer
	{
		static WebPage()
		{
			// Runs once per application domain, before the first WebPage is created or a static
			// member is used.
			ReSetURICompontents();
		}

		[Saved]
		public string SecurityKey
		{
			get
			{
				// Persists the protection controller's encrypted password, so loading a page hands
				// the stored value back to the controller instead of keeping a copy here.
				return ((ProtectionController)protectionController).EncryptedPassword;
			}
			set
			{
				((ProtectionController)protectionController).EncryptedPassword = value;
			}
		}

		[Saved]
		public string GUID
		{
			get
			{
				// A GUID is created on first read when none is set or it is blank, so a read never
				// returns blank; a loaded value replaces it through the setter.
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

		[Saved]
		public string[] LocalTags
		{
			get
			{
				// Collects the names of local-category tags whose handle has this page's handle
				// among its ancestors, so tags under nested elements count too; the array is
				// rebuilt on every read.
				return ((IEnumerable<ITag>)Tags.Tags).Where((ITag t) => ((ITag)t).Category == TagCategory.Local && ((IApplicationComponent)t).Handle.GetAncestors().Contains(base.Handle)).Select((ITag t) => ((IApplicationComponent)t).Handle.Name).ToArray<string>();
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
				// Width, Height, IsDefault and Mode go through SetBackingField with a property
				// name, while the other saved properties below assign their field directly.
				SetBackingField<int>(ref width, value, WebHMIStrings.PageWidth);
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
				SetBackingField<int>(ref height, value, WebHMIStrings.PageHeight);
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
				SetBackingField<bool>(ref isDefault, value, WebHMIStrings.PageDefault);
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
				SetBackingField<PageMode>(ref mode, value, WebHMIStrings.PageMode);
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
				// The args are built before the assignment so they carry the old folder name
				// alongside the new one; handlers run after the field already holds the new value.
				NameChangedEventArgs e = new NameChangedEventArgs(displayFolder, value);
				displayFolder = value;
				// Copying the handler to a local means a handler removed after the null check
				// cannot lead to a call on null.
				EventHandler<NameChangedEventArgs> eventHandler = this.DisplayFolderChanged;
				if (eventHandler != null)
				{
					eventHandler(this, e);
				}
			}
		}

		public string Title
		{
			get
			{
				return InternalTitle;
			}
		}

		public void SetTitle(string newTitle)
		{
			InternalTitle = newTitle;
			// Unlike assigning InternalTitle directly, this raises a property change under the
			// page resource name so listeners see the new title.
			base.OnPropertyChanged(WebHMIStrings.PageResourceString);
		}

		/// <summary>
		/// Depth-first search in child order: each child's GUID is compared before its own children
		/// are searched, and the first match wins. For children A (with child A1) and B, the order
		/// checked is A, A1, B. Returns null when nothing matches.
		/// </summary>
		public WebElement GetElement(string guid)
		{
			WebElement result;
			using (IEnumerator<IWebElement> enumerator = base.ChildComponents.OfType<IWebElement>().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IWebElement element = enumerator.Current;
					if (element.GUID == guid)
					{
						result = (element as WebElement);
						return result;
					}
					// A child that is not a WebElement is passed as null, and RecursiveSearch
					// then returns null for it.
					WebElement recursive = this.RecursiveSearch(element as WebElement, guid);
					if (recursive != null)
					{
						result = recursive;
						return result;
					}
				}
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Follows the same order as GetElement below one element; a null element ends that branch.
		/// </summary>
		private WebElement RecursiveSearch(WebElement element, string guid)
		{
			if (element == null)
			{
				return null;
			}
			using (IEnumerator<IWebElement> enumerator = element.ChildComponents.OfType<IWebElement>().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IWebElement child = enumerator.Current;
					if (child.GUID == guid)
					{
						return child as WebElement;
					}
					WebElement recursive = this.RecursiveSearch(child as WebElement, guid);
					if (recursive != null)
					{
						return recursive;
					}
				}
			}
			return null;
		}

		public IWebElement[] WebElements
		{
			get
			{
				// Cast requires every child to implement IWebElement, and any other child makes
				// this throw InvalidCastException, unlike the OfType filters used elsewhere in
				// this class.
				return base.ChildComponents.Cast<IWebElement>().ToArray<IWebElement>();
			}
		}

		public virtual bool CanExport()
		{
			return true;
		}

		public virtual ProjectContent Export(ExportContext context)
		{
			return ProjectContentFactories.ToContent(this, null, true);
		}

		private static void ReSetURICompontents()
		{
			// Reads the framework's private static file parser and ORs bit 32 into its private
			// flags field. If either field is not found by that name, nothing changes. A bit that
			// is already set stays set, so repeated calls give the same value.
			Type typeFromHandle = typeof(UriParser);
			FieldInfo field = typeFromHandle.GetField("s_fileParser", BindingFlags.Static | BindingFlags.NonPublic);
			if (field == null)
			{
				return;
			}
			UriParser uriParser = (UriParser)field.GetValue(null);
			FieldInfo field2 = typeFromHandle.GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
			if (field2 == null)
			{
				return;
			}
			int value = (int)field2.GetValue(uriParser);
			value |= 32;
			field2.SetValue(uriParser, value);
		}

		private ScriptObjectCollection Scripts
		{
			get
			{
				return this.scripts;
			}
		}

		private void scripts_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// Re-raises the collection's event with the page as sender.
			EventHandler<ScriptReferenceModifiedEventArgs> eventHandler = this.ScriptsModified;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, e);
		}

		public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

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

		public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
		{
			this.Scripts.AttachScript(scriptName, script, scriptDefinition);
		}

		public void DetachScript(string scriptName)
		{
			this.Scripts.DetachScript(scriptName);
		}

		public IScriptObject GetScript(string scriptName)
		{
			return this.Scripts.GetScript(scriptName);
		}

		public IScriptDefinition GetDefinition(string scriptName)
		{
			return this.Scripts.GetDefinition(scriptName);
		}

		public object RunScript(string scriptName, params object[] args)
		{
			// The handle's short name is passed as the application name for logging, or an empty
			// string when the page has no handle.
			string applicationName = string.Empty;
			if (base.Handle != null)
			{
				applicationName = base.Handle.ShortName;
			}
			if (this.Scripts == null)
			{
				return null;
			}
			// The owner handle is refreshed before every run, so the run uses the page's current
			// handle.
			this.Scripts.ScriptOwnerHandle = base.Handle;
			return this.Scripts.RunScriptWithLogging(scriptName, args, applicationName);
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// Once base registration has finished, the script collection gets the page's handle as
			// its owner.
			this.scripts.ScriptOwnerHandle = base.Handle;
		}

		public event ProtectionChangedEventHandler ProtectionChanged;

		public bool IsProtected
		{
			get
			{
				return ((ProtectionController)protectionController).IsProtected;
			}
		}

		public bool CanBeProtected
		{
			get
			{
				return true;
			}
		}

		public void Protect(string password)
		{
			((ProtectionController)protectionController).Protect(password);
			// The event is raised only after the controller call returns and carries the password.
			// If the controller throws, no event is raised.
			ProtectionChangedEventHandler protectionChanged = this.ProtectionChanged;
			if (protectionChanged != null)
			{
				protectionChanged(this, new ProtectionChangedEventArgs(password));
			}
		}

		public void Unprotect(string password)
		{
			((ProtectionController)protectionController).Unprotect(password);
			ProtectionChangedEventHandler protectionChanged = this.ProtectionChanged;
			if (protectionChanged != null)
			{
				// Unprotect raises the same event, but with a null password.
				protectionChanged(this, new ProtectionChangedEventArgs(null));
			}
		}

		public bool IsPasswordValid(string password)
		{
			return ((ProtectionController)protectionController).IsPasswordValid(password);
		}

		public IEnumerable<IAutoTagBindTarget> BindingTargets
		{
			get
			{
				return base.ChildComponents.OfType<IAutoTagBindTarget>();
			}
		}

		public bool CanCreateBindingTarget
		{
			get
			{
				return webElementCreator != null;
			}
		}

		public IAutoTagBindTarget CreateBindingTarget(Type bindingTargetType)
		{
			// Without a creator this throws NotSupportedException, which matches
			// CanCreateBindingTarget returning false. A created element that is not an
			// IAutoTagBindTarget comes back as null.
			if (webElementCreator == null)
			{
				throw new NotSupportedException(WebHMIStrings.ControllerMissing);
			}
			return webElementCreator.CreateElement(bindingTargetType, this) as IAutoTagBindTarget;
		}

		public IEnumerable<Type> SupportedNewBindingTargets
		{
			get
			{
				if (newBindingTargetTypes == null)
				{
					// The cached value is a deferred LINQ query, not a list, so each enumeration
					// scans the assembly's types again; only the query object is built once.
					newBindingTargetTypes = from p in base.GetType().Assembly.GetTypes()
						where p.GetCustomAttribute<AutoTagBindTargetAttribute>() != null
						select p;
				}
				return newBindingTargetTypes;
			}
		}

		public void Adding()
		{
		}

		public void Added()
		{
			// Compares this page's GUID with every other WebPage under the same parent. The cast
			// throws if Parent is not an IProjectComponentContainer.
			if (((IProjectComponentContainer)this.Parent).ChildComponents.OfType<WebPage>().Any((WebPage a) => a != this && a.GUID == this.GUID))
			{
				WebElementExtentions.ChangeGuids(this);
			}
		}

		public void Removing()
		{
		}

		public void Removed()
		{
		}

		public event EventHandler<NameChangedEventArgs> DisplayFolderChanged;
	}
}
