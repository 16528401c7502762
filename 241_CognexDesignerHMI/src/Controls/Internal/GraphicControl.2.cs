using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.Controls.Internal
{
	/// <summary>
	/// Base for screen elements: holds geometry, lock state, bindings and attached scripts.
	/// Subclasses supply the visual through GetContent and may override bounds, hit testing and
	/// moving.
	/// </summary>
	public abstract class GraphicControl : ApplicationComponent, IElement, IRectangle, IApplicationComponent, IProjectComponent, IScriptableObject, IBindableObject, IDisposable, IExportable
	{
		#region Fields
		private readonly BindingCollection bindings;
		private readonly object mutex = new object();

		private readonly IRuntime runtime;
		private readonly IStartupInfo startupInfo;

		private bool disposed;
		private double height;
		private bool lockEvents;
		private LockAdorner lockIcon;
		private bool isLocked;
		private string name;
		private IProjectComponentContainer projectParent;
		private double rotation;
		private double width;
		private double x;
		private double y;
		private int zOrder;

		public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
		#endregion

		#region Constructor

		public GraphicControl(IRuntime runtime = null)
		{
			// Falls back to the service locator when no runtime is injected. The locator must
			// resolve IRuntime before construction, or the Started subscription below fails.
			this.runtime = runtime ?? Locator.Current.GetInstance<IRuntime>();
			bindings = new BindingCollection();

			ScriptHandler = new ScriptObjectCollection();

			PropertyChanged += NotifyImplementationInterface;
			startupInfo = Locator.Current.GetInstance<IStartupInfo>();

			ScriptHandler.ScriptsModified += PropagateScriptModifiedEvent;

			this.runtime.Started += RuntimeOnStarted;
		}
		#endregion

		#region Disposing

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}

			// The scripts are cleared and the runtime Started handler is detached. The content
			// Loaded handler stays attached.
			ScriptHandler.Clear();
			runtime.Started -= RuntimeOnStarted;

			disposed = true;
		}
		#endregion



		#region Implementation of IElement
		bool IElement.BindingsEnabled { get => BindingEnabled; set => BindingEnabled = value; }
		bool IElement.Enabled => RunEnabled;
		#endregion

		#region Implementation of IBindableObject and IProjectComponent
		bool IBindableObject.Enabled { get => BindingEnabled; set => BindingEnabled = value; }

		IProjectComponentContainer IProjectComponent.Parent
		{
			get => projectParent;
			set => projectParent = value;
		}
		#endregion

		#region Binding
		/// <summary>
		/// Gets/Sets the flag indicating whether the control's bindings are collectively enabled.
		/// </summary>
		public bool BindingEnabled
		{
			get { return bindings.Enabled; }
			set { bindings.Enabled = value; }
		}

		/// <summary>
		/// Gets an array that contains information about the BindingDescriptor objects that constitute the control's bindings.
		/// </summary>
		public BindingDescriptor[] Bindings => bindings.ToDescriptorArray();

		/// <summary>
		/// Adds a binding to the control.
		/// </summary>
		/// <param name="propertyName">The name of the bound property.</param>
		/// <param name="expression">The binding source expression.</param>
		public void AddBinding(string propertyName, ExpressionData expression)
		{
			ControlBinding newBinding = new ControlBinding(this, propertyName, expression);

			BindingDescriptor newBindingDescriptor = new BindingDescriptor()
			{
				BoundPropertyName = propertyName,
				Expression = expression,
				Binding = newBinding
			};

			bindings.Add(newBindingDescriptor);
		}

		/// <summary>
		/// Gets the binding assigned to the given property.
		/// </summary>
		///<param name="propertyName">The name of the bound property.</param>
		/// <returns>A BindingDescriptor object, or NULL if no binding is assigned.</returns>
		public BindingDescriptor GetBinding(string propertyName)
		{
			return bindings.GetBinding(propertyName);
		}

		/// <summary>
		/// Removes a binding from the control.
		/// </summary>
		///<param name="propertyName">The name of the bound property.</param>
		public void RemoveBinding(string propertyName)
		{
			bindings.Remove(propertyName);
		}
		#endregion

		#region Implementation of IHMIControl
		public FrameworkElement Content => GetContent();

		public virtual double Height
		{
			get => height;
			set
			{
				if (height == value)
				{
					return;
				}

				// When a locked element refuses the edit, PropertyChanged is still raised so bound
				// views read the unchanged value back and drop what the user typed.
				if (IsModificationAllowed())
				{
					height = value;
				}

				OnPropertyChanged(nameof(Height));
			}
		}


		public bool IsArranged { get; }

		public bool IsContainer => false;

		public bool IsGrouped { get; set; }

		[Saved]
		public bool IsLocked
		{
			get { return isLocked; }
			set
			{
				// Setting the property always redraws the lock mark, even when the value has not
				// changed.
				isLocked = value;
				SetLockVisibility();
			}
		}

		public string Name
		{
			// Once the element is registered, the handle's short name wins. A name set through the
			// setter is only returned while Handle is null.
			get => Handle != null ? Handle.ShortName : name;
			set => name = value;
		}

		public IElement Parent { get; set; }

		public string Path { get; }

		public double Rotation
		{
			get => rotation;
			set
			{
				if (rotation == value)
				{
					return;
				}

				// Same rule as Height: a refused edit still raises PropertyChanged so views snap
				// back to the stored rotation.
				if (!IsModificationAllowed())
				{
					OnPropertyChanged(nameof(Rotation));
					return;
				}

				rotation = value;

				OnPropertyChanged(nameof(Rotation));
			}
		}

		/// <summary>
		/// The centre is the middle of the box. For example, X = 10 and Width = 40 give 30.
		/// </summary>
		public double RotationCenterX => X + (Width / 2);

		public double RotationCenterY => Y + (Height / 2);

		public bool RotationSupported => true;

		public bool RunEnabled { get; }

		public ScriptObjectCollection ScriptHandler { get; }

		public ScriptablePoint[] ScriptPoints => GetScriptPoints();

		/// <summary>
		/// Gets/Sets the width in pixels.
		/// </summary>
		public virtual double Width
		{
			get => width;
			set
			{
				if (width == value)
				{
					return;
				}

				if (IsModificationAllowed())
				{
					width = value;
				}

				OnPropertyChanged(nameof(Width));
			}
		}

		/// <summary>
		/// Gets/Sets the horizontal coordinate.
		/// </summary>
		public virtual double X
		{
			get => x;
			set
			{
				if (x != value)
				{
					if (IsModificationAllowed())
					{
						x = value;
					}

					OnPropertyChanged(nameof(X));
				}
			}
		}

		/// <summary>
		/// Gets/Sets the vertical coordinate.
		/// </summary>
		public virtual double Y
		{
			get => y;
			set
			{
				if (y == value)
				{
					return;
				}

				if (IsModificationAllowed())
				{
					y = value;
				}

				OnPropertyChanged(nameof(Y));
			}
		}

		/// <summary>
		/// Gets/Sets the element's Z order.
		/// </summary>
		[Saved]
		public int ZOrder
		{
			get => zOrder;
			set
			{
				// The z-index is pushed to the visual only when the stored value actually changes.
				// It goes through the content's dispatcher because the setter may run off the UI
				// thread.
				if (SetBackingField(ref zOrder, value, nameof(ZOrder)))
				{
					// The lambda captures value rather than reading zOrder later, so each queued
					// update applies the number it was given.
					Content.Dispatcher.BeginInvoke(new Action(() => System.Windows.Controls.Panel.SetZIndex(GetContent(), value)));
				}
			}
		}

		/// <summary>
		/// Attaches a script to the control.
		/// </summary>
		public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
		{
			ScriptHandler.AttachScript(scriptName, script, scriptDefinition);
		}

		/// <summary>
		/// Returns a bool value indicating whether the specified point is contained in the control.
		/// </summary>
		public virtual bool ContainsPoint(Point point)
		{
			return false;
		}

		public void DetachScript(string scriptName)
		{
			ScriptHandler.DetachScript(scriptName);
		}

		/// <summary>
		/// Disables the controls, setting post-run and optionally design-time states.
		/// </summary>
		public void Disable(bool designMode)
		{
			BindingEnabled = false;
			ScriptHandler.ScriptsEnabled = false;
		}

		/// <summary>
		/// Enables the controls, setting design-time and optionally run-time states.
		/// </summary>
		public void Enable(bool designMode)
		{
			BindingEnabled = true;
			ScriptHandler.ScriptsEnabled = true;
		}

		/// <summary>
		/// Sets the input focus to the control.
		/// </summary>
		public void Focus()
		{
			SetFocus();
		}

		public IScriptDefinition GetDefinition(string scriptName)
		{
			return ScriptHandler.GetDefinition(scriptName);
		}

		/// <summary>
		/// Gets the bounding rectangle of an object.
		/// </summary>
		public Rect GetBounds()
		{
			return InternalGetBounds();
		}

		/// <summary>
		/// Gets an attached script and script-related methods and events.
		/// </summary>
		public IScriptObject GetScript(string scriptName)
		{
			return ScriptHandler.GetScript(scriptName);
		}

		/// <summary>
		/// Move the object by an offset (xOffset for horizontal offset value and yOffset for vertical offset value)
		/// from its initial position
		/// </summary>
		public void Move(double xOffset, double yOffset)
		{
			InternalMove(xOffset, yOffset);

			// Width and Height are raised too because subclasses can override InternalMove to
			// change size as well as position.
			this.OnPropertyChanged(() => X);
			this.OnPropertyChanged(() => Y);
			this.OnPropertyChanged(() => Width);
			this.OnPropertyChanged(() => Height);
		}


		/// <summary>
		/// This method is called by the software before running Images, X-steps,
		/// or job sequence.
		/// This cab be implemented by the control to warm up for maximum performance.
		/// </summary>
		public void Prepare()
		{
			// This method currently does nothing and is not expected to be used by
			// different controls. It is kept for compatibility purposes
		}

		/// <summary>
		/// Runs the specified script function.
		/// </summary>
		///<param name="scriptName">The script object to run.</param>
		///<param name="args">Arguments to pass to the script, as defined in the signature.</param>
		public object RunScript(string scriptName, params object[] args)
		{
			return ScriptHandler.RunScript(scriptName, args);
		}
		#endregion

		#region Implements IExportable

		public virtual bool CanExport()
		{
			return true;
		}

		public virtual ProjectContent Export(ExportContext context)
		{
			// Export writes the whole component through ToContent and passes true as the second
			// argument.
			return this.ToContent(null, true);
		}

		#endregion


		protected abstract FrameworkElement GetContent();

		protected virtual ScriptablePoint[] GetScriptPoints()
		{
			return new ScriptablePoint[0];
		}

		protected virtual Rect InternalGetBounds()
		{
			return new Rect(X, Y, Width, Height);
		}

		protected virtual void InternalMove(double xOffset, double yOffset)
		{
			// Each assignment goes through the X and Y setters, so a locked element in design mode
			// does not move. Move still raises change events either way.
			X += xOffset;
			Y += yOffset;
		}

		protected bool IsModificationAllowed()
		{
			switch (runtime.Mode)
			{
				// Even if we are locked we can still modify during runtime.
				case RuntimeMode.Runtime:
					return true;

				default:
					// Outside runtime mode an edit is refused only when the element is locked and
					// its content has loaded. Before CheckLockState sets lockEvents, a locked
					// element can still be positioned, for example while a saved layout is being
					// restored.
					return !IsLocked || !lockEvents;
			}
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			// Scripts need the owner's handle, which exists only once registration is complete.
			ScriptHandler.ScriptOwnerHandle = Handle;
		}

		protected virtual void SetFocus()
		{
			Content.Focus();
		}

		private void CheckLockState(object sender, RoutedEventArgs e)
		{
			// After this point IsLocked starts to block design-time edits. The flag is never reset
			// to false.
			lockEvents = true;

			if (!startupInfo.IsRuntimeMode())
			{
				SetLockVisibility();
			}
		}

		private void NotifyImplementationInterface(object o, PropertyChangedEventArgs e)
		{
			// Content can be null until the subclass builds its visual, so the handler stays
			// subscribed and tries again on the next property change.
			if (Content == null)
			{
				return;
			}

			//remove the handler
			PropertyChanged -= NotifyImplementationInterface;

			// If the content is already loaded when this runs, CheckLockState is called at once.
			if (!Content.IsLoaded)
			{
				Content.Loaded += CheckLockState;
			}
			else
			{
				CheckLockState(Content, new RoutedEventArgs());
			}
		}

		private void RuntimeOnStarted(object sender, EventArgs e)
		{
			SetLockVisibility();
			// Unsubscribes after the first start, so the lock mark is refreshed only once per
			// instance.
			runtime.Started -= RuntimeOnStarted;
		}

		private void PropagateScriptModifiedEvent(object sender, ScriptReferenceModifiedEventArgs e)
		{
			ScriptsModified?.Invoke(this, e);
		}

		private void SetLockVisibility()
		{
			lock (mutex)
			{
				// Returns null until the element sits in a visual tree with an adorner layer. In
				// that case no mark is shown until a later call.
				var adornerLayer = LockAdorner.GetAdornerLayer(this);

				if (adornerLayer is null)
				{
					return;
				}

				if (lockIcon != null)
				{
					// The old mark is removed first so repeated calls never stack several icons on
					// the element.
					adornerLayer.Remove(lockIcon);
				}

				lockIcon = LockAdorner.CreateAdorner(this);

				// A fresh adorner is created every call but is only added when edits are blocked.
				// When the element is unlocked or in runtime mode, any old mark has already been
				// removed.
				if (IsModificationAllowed())
				{
					return;
				}

				adornerLayer.Add(lockIcon);
			}
		}
	}
}
