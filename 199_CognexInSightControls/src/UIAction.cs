using System;
using System.Collections.Generic;
using System.Linq;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// This class wraps a control to provide access to properties in a consistent way
	/// </summary>
	public class UIAction : ISolmetorActionObject, IDisposable, IShortcutConsumer
	{
		/// <summary>
		/// Used to throw an exception stating that we could not determine what kind of Object we have to 
		/// create a UIAction for.  Consider adding a UIActionProvider.
		/// </summary>
		private const string ExceptionText = "{0} is an unknown type for UIAction. Consider adding a UIActionProvider";

		/// <summary>
		/// List of methods to create UIActionProviders
		/// </summary>
		private static readonly List<UIActionProviderKey> providerFactories;

		/// <summary>
		/// The wrapped object
		/// </summary>
		private object mObj;

		/// <summary>
		/// Whether the enabled state should be bound
		/// </summary>
		private readonly bool mBindToEnabled;

		/// <summary>
		/// Whether the events of the wrapped object should be bound
		/// </summary>
		private readonly bool mBindToEvent;

		/// <summary>
		/// The provider giving access to the wrapped object
		/// </summary>
		private UIActionProvider mProvider;

		/// <summary>
		/// Whether the object has been disposed
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Static constructor to create default UIActionProvider
		/// </summary>
		static UIAction()
		{
			// Providers are searched in list order and the first entry whose type equals the
			// object's type or is a base of it wins. More specific types must therefore come
			// before their base classes, or the base provider would be chosen for them.
			providerFactories = new List<UIActionProviderKey>();
			providerFactories.Add(new UIActionProviderKey(typeof(RadButton), x => new RadButtonProvider(x as RadButton)));
			providerFactories.Add(new UIActionProviderKey(typeof(RadToggleButton), x => new RadToggleButtonProvider(x as RadToggleButton)));
			providerFactories.Add(new UIActionProviderKey(typeof(RadMenuItem), x => new RadMenuItemProvider(x as RadMenuItem)));
			providerFactories.Add(new UIActionProviderKey(typeof(CommandBarDropDownButton), x => new RadCommandBarDropDownButtonProvider(x as CommandBarDropDownButton)));
			providerFactories.Add(new UIActionProviderKey(typeof(CommandBarButton), x => new RadCommandBarButtonProvider(x as CommandBarButton)));
			providerFactories.Add(new UIActionProviderKey(typeof(CommandBarToggleButton), x => new RadCommandBarToggleButtonProvider(x as CommandBarToggleButton)));
			providerFactories.Add(new UIActionProviderKey(typeof(CommandBarDropDownList), x => new RadCommandBarDropDownListProvider(x as CommandBarDropDownList)));

			// Must always be last entry since this is the base class.
			providerFactories.Add(new UIActionProviderKey(typeof(RadCommandBarBaseItem), x => new RadCommandBarBaseItemProvider(x as RadCommandBarBaseItem)));
		}

		/// <summary>
		/// Converts to a string.
		/// </summary>
		/// <remarks>
		/// Provide a more interesting implementation to help when debugging objects of this type.
		/// </remarks>
		/// <returns>
		/// This object as a string.
		/// </returns>
		public override string ToString()
		{
			var ret = string.Empty;
			if (this.mObj != null)
			{
				// The base text comes from the wrapped object. The menu item and command bar
				// button checks are separate, so an object that is both would get both suffixes.
				ret = this.mObj.ToString();
				RadMenuItem menuItem = this.mObj as RadMenuItem;
				if (menuItem != null)
				{
					ret = ret + " - AccessibleName = " + menuItem.AccessibleName;
				}

				CommandBarButton commandBarButton = this.mObj as CommandBarButton;
				if (commandBarButton != null)
				{
					ret = ret + " - DisplayName = " + commandBarButton.DisplayName;
				}
			}

			return ret;
		}

		/// <summary>
		/// Initializes a new instance of the UIAction class by taking in a UI element.
		/// </summary>
		/// <param name="obj">A Radcontrol to be wrapped</param>
		public UIAction(object obj)
			: this(obj, true, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UIAction class by taking in a UI element.
		/// </summary>
		/// <param name="obj">A Radcontrol to be wrapped</param>
		/// <param name="bindToEnabled">Whether the Enable statecan be changed</param>
		/// <param name="bindToEvent">Whether the UIAction will receive the events of the underlying object</param>
		public UIAction(object obj, bool bindToEnabled, bool bindToEvent)
		{
			this.mObj = obj;
			this.mBindToEnabled = bindToEnabled;
			this.mBindToEvent = bindToEvent;
			// If obj is null, this line throws a NullReferenceException before any provider is
			// searched.
			var type = this.mObj.GetType();
			// A lookup that matches a subclass accepts types derived from any registered type.
			// Because FirstOrDefault is used, list order decides which registered entry applies
			// when several match.
			var key = providerFactories.FirstOrDefault(k => type.IsSubclassOf(k.Key) || type.Equals(k.Key));
			// Any object whose type matches no entry is rejected here. The action is then never
			// built, so every property below may assume a provider existed at construction.
			if (key == null)
			{
				throw new InvalidOperationException(string.Format(ExceptionText, type.Name));
			}

			// The provider is created once per action and owned by it; Dispose releases it and
			// sets it to null.
			this.mProvider = key.Provider(mObj);               
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="UIAction"/> class.  
		/// Releases unmanaged resources and calls Dispose().
		/// </summary>
		~UIAction()
		{
			// When called from the finalizer, only the disposed flag is set. The provider is left
			// for its own finalizer.
			this.Dispose(false);
		}

		#region Disposing

		/// <summary>
		/// Determines whether the object has been Disposed.
		/// </summary>
		/// <returns>
		/// True, if the object has been disposed.
		/// </returns>
		public bool IsDisposed
		{
			get
			{
				return this.disposed;
			}
		}

		/// <summary>
		/// Disposes the ui action and does final cleanup used when the object releases resources.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Disposes the ui action of resources held by it.
		/// </summary>
		/// <param name="disposing">
		/// If true, disposes managed resources.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls do nothing after the first, because the flag is set at the end of
			// every call.
			if (!this.disposed)
			{
				if (disposing)
				{
					// Dispose managed resources...
					if (this.mProvider != null)
					{
						this.mProvider.Dispose();
						this.mProvider = null;
					}

					// Dropping the wrapped object lets the control be collected even if this
					// action is still referenced.
					this.mObj = null;

					// Note disposing has been done.
					GC.SuppressFinalize(this);
				}
			}

			// This is set even when disposing is false, so a later Dispose(true) will not release
			// the provider.
			this.disposed = true;
		}

		#endregion

		#region Properties - public

		/// <summary>
		/// Gets or sets the menu caption text
		/// </summary>
		public string MenuText
		{
			get
			{
				// After Dispose the provider is null. Every property then returns a neutral value
				// (empty, false, -1, null or Size.Empty) and setters are ignored instead of
				// throwing.
				if (this.mProvider == null)
				{
					return string.Empty;
				}

				return this.mProvider.MenuText;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.MenuText = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the context menu caption text
		/// </summary>
		public string ContextMenuText
		{
			get
			{
				if (this.mProvider == null)
				{
					return string.Empty;
				}

				return this.mProvider.ContextMenuText;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.ContextMenuText = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the tool tip caption text
		/// </summary>
		public string ToolTipText
		{
			get
			{
				if (this.mProvider == null)
				{
					return string.Empty;
				}

				return this.mProvider.ToolTipText;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.ToolTipText = value;
				}
			}
		}

		/// <summary>
		/// Gets if the checked status has changed since the last time.
		/// </summary>
		public bool NewCheckedStatus
		{
			get
			{
				if (this.mProvider == null)
				{
					return false;
				}

				return this.mProvider.NewCheckedStatus;
			}
		}

		/// <summary>
		/// Gets or sets the checked status of the item
		/// </summary>
		public bool CheckedStatus
		{
			get
			{
				if (this.mProvider == null)
				{
					return false;
				}

				return this.mProvider.CheckedStatus;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.CheckedStatus = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the item's image index in the icons list
		/// </summary>
		public int ImageIndex
		{
			get
			{
				if (this.mProvider == null)
				{
					return -1;
				}

				return mProvider.ImageIndex;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.ImageIndex = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the icon image
		/// </summary>
		public System.Drawing.Image Image
		{
			get
			{
				if (this.mProvider == null)
				{
					return null;
				}

				return this.mProvider.Image;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.Image = value;
				}
			}
		}

		/// <summary>
		/// Gets the size of the icon image
		/// </summary>
		public System.Drawing.Size IconSize
		{
			get
			{
				if (mProvider == null)
				{
					return System.Drawing.Size.Empty;
				}

				return mProvider.IconSize;
			}
		}

		/// <summary>
		/// Gets or sets whether the control is visible
		/// </summary>
		public bool Visible
		{
			get
			{
				if (this.mProvider == null)
				{
					return false;
				}

				return this.mProvider.Visible;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.Visible = value;
				}
			}
		}

		/// <summary>
		/// The action object got activated
		/// </summary>
		public event EventHandler Activate
		{
			// Handlers added after disposal are silently dropped, so subscribers get no error and
			// no events.
			add
			{
				if (this.mProvider == null)
				{
					return;
				}

				this.mProvider.Activate += value;
			}

			remove
			{
				if (this.mProvider == null)
				{
					return;
				}

				this.mProvider.Activate -= value;
			}
		}

		/// <summary>
		/// Gets or sets whether the control is enabled
		/// </summary>
		public bool Enabled
		{
			get
			{
				if (this.mProvider == null)
				{
					return false;
				}

				return this.mProvider.Enabled;
			}

			set
			{
				if (this.mProvider != null)
				{
					this.mProvider.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Gets whether the enabled should be bound
		/// </summary>
		public bool BindToEnabled
		{
			get
			{
				return this.mBindToEnabled;
			}
		}

		/// <summary>
		/// Gets whether we should bind all the consumers events
		/// </summary>
		public bool BindToEvent
		{
			get
			{
				return this.mBindToEvent;
			}
		}

		/// <summary>
		/// Gets or sets tag
		/// </summary>
		public object Tag
		{
			get;
			set;
		}

		#endregion

		#region IShortcutConsumer Members

		/// <summary>
		/// Sets the item's shortcut
		/// </summary>
		/// <param name="manager">The manager handling shortcut keys to menus and buttons</param>
		/// <param name="shortcut">The keys for the shortcut</param>
		/// <param name="displayText">The text displayed in the menu item</param>
		void IShortcutConsumer.SetShortcut(Cognex.InSight.Controls.UI.MenuShortcutManager manager, System.Windows.Forms.Keys shortcut, string displayText)
		{
			// Unlike the properties, this has no null check, so calling it after Dispose throws a
			// NullReferenceException.
			mProvider.SetShortcut(manager, shortcut, displayText);
		}
		#endregion
	}
}
