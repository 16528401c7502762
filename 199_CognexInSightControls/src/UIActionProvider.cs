using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// This class wraps a control to provide access to properties in a consistent way
	/// </summary>
	internal abstract class UIActionProvider : IDisposable
	{
		/// <summary>
		/// Holds onto whether or not the UIAction is disposed
		/// </summary>
		private bool mIsDisposed;

		/// <summary>
		/// Gets if the checked status has changed since the last time.
		/// </summary>
		public abstract bool NewCheckedStatus
		{
			get;
		}

		/// <summary>
		/// Gets or sets the checked status of the item
		/// </summary>
		public abstract bool CheckedStatus
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the item's image index in the icons list
		/// </summary>
		public abstract int ImageIndex
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the icon image
		/// </summary>
		public abstract System.Drawing.Image Image
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the ui action is visible
		/// Gets or sets whether the control is visible
		/// </summary>
		public abstract bool Visible
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the ui action is enabled
		/// Gets or sets whether the control is enabled
		/// </summary>
		public abstract bool Enabled
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the size of the icon image
		/// </summary>
		protected virtual System.Drawing.Size GetSize(System.Drawing.Image image)
		{
			if (image == null)
			{
				return System.Drawing.Size.Empty;
			}

			return image.Size;
		}

		#region Properties - public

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
				return mIsDisposed;
			}
		}

		/// <summary>
		/// The action object got activated
		/// </summary>
		private event EventHandler mActivate;
		/// <summary>
		/// Adding and removing handlers after disposal are no-ops, so no handler can be attached to
		/// a provider that will never fire.
		/// </summary>
		public event EventHandler Activate
		{
			add
			{
				if (mIsDisposed)
				{
					return;
				}

				this.mActivate += value;
			}

			remove
			{
				if (mIsDisposed)
				{
					return;
				}

				this.mActivate -= value;
			}
		}

		/// <summary>
		/// Gets the size of the icon image
		/// </summary>
		public virtual System.Drawing.Size IconSize
		{
			get
			{
				return this.GetSize(this.Image);
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the menu caption text
		/// </summary>
		public virtual string MenuText
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the context menu caption text
		/// </summary>
		public virtual string ContextMenuText
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the tool tip caption text
		/// </summary>
		public virtual string ToolTipText
		{
			get;
			set;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Performs the Activate callbacks
		/// </summary>
		/// <param name="sender">who sent the event</param>
		/// <param name="e">holds arguments for event</param>
		protected void FireActivate(object sender, EventArgs e)
		{
			// Don't fire the event if we are disposed.
			if (this.mIsDisposed)
			{
				// This guard stops callbacks that arrive from the control after disposal from
				// reaching subscribers.
				return;
			}

			if (this.mActivate != null)
			{
				this.mActivate(sender, e);
			}
		}

		/// <summary>
		/// Performs the cleanup.
		/// Releases managed and unmanaged resources held by the object and calls Dispose()
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="UIActionProvider"/> class.  
		/// Releases unmanaged resources and calls Dispose()
		/// </summary>
		~UIActionProvider()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases managed and unmanaged resources held by the object
		/// </summary>
		/// <param name="disposing">If true, disposes managed resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			// The cleanup only runs for an explicit Dispose. The finalizer path leaves the
			// handlers and the image alone, and the disposed flag stays false.
			if (disposing)
			{
				// Each handler is removed one at a time, and then the field is cleared, so the
				// provider keeps no reference to any subscriber.
				IEnumerable<EventHandler> handlers = mActivate != null ? mActivate.GetInvocationList().OfType<EventHandler>() : Enumerable.Empty<EventHandler>();
				foreach (EventHandler handler in handlers)
				{
					mActivate -= handler;
				}

				mActivate = null;

				// This sets the abstract Image property, so each subclass decides how a null image
				// is applied to its control.
				Image = null;
				// This is reached on every explicit Dispose, whether or not any Activate handler
				// was attached.
				mIsDisposed = true;        
			}
		}

		#endregion

		/// <summary>
		/// Sets the shortcut for this action.
		/// </summary>
		/// <param name="manager">
		/// Shortcut manager global for keyboard.
		/// </param>
		/// <param name="shortcut">
		/// Shortcut to set.
		/// </param>
		/// <param name="displayText">
		/// The text to display with the shortcut.
		/// </param>
		public virtual void SetShortcut(MenuShortcutManager manager, Keys shortcut, string displayText)
		{
		}
	}
}
