using System;
using System.Reflection;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Subscribes to the Changed event of components on behalf of a target that it holds only
	/// weakly, so the subscription does not keep the target alive. The handler method is called on
	/// the target with (sender, e); once the target has been collected, the next event unhooks the
	/// component that raised it.
	/// </summary>
	public class CogWeakChangedEventDelegate
	{
		private readonly WeakReference mTarget;
		private readonly MethodInfo _handlerMethod;

		public CogWeakChangedEventDelegate(object target, MethodInfo method)
		{
			if (target == null)
				throw new ArgumentNullException("target");
			if (method == null)
				throw new ArgumentNullException("method");
			mTarget = new WeakReference(target);
			_handlerMethod = method;
		}

		/// <summary>
		/// The target, or null once it has been collected.
		/// </summary>
		public object Target
		{
			get { return mTarget.Target; }
		}

		public bool IsAlive
		{
			get { return mTarget.IsAlive; }
		}

		/// <summary>
		/// Hooks the Changed event of an ICogChangedEvent or MivaNix.IChangedEvent component.
		/// </summary>
		public void RegisterChangedHandler(object component)
		{
			ICogChangedEvent cogComponent = component as ICogChangedEvent;
			if (cogComponent != null)
			{
				cogComponent.Changed += OnCogChanged;
				return;
			}
			MivaNix.IChangedEvent component2 = component as MivaNix.IChangedEvent;
			if (component2 != null)
				component2.Changed += OnChanged;
		}

		public void UnregisterChangedHandler(object component)
		{
			ICogChangedEvent cogComponent = component as ICogChangedEvent;
			if (cogComponent != null)
			{
				cogComponent.Changed -= OnCogChanged;
				return;
			}
			MivaNix.IChangedEvent component2 = component as MivaNix.IChangedEvent;
			if (component2 != null)
				component2.Changed -= OnChanged;
		}

		private void OnCogChanged(object sender, CogChangedEventArgs e)
		{
			Forward(sender, e);
		}

		private void OnChanged(object sender, MivaNix.ChangedEventArgs e)
		{
			Forward(sender, e);
		}

		private void Forward(object sender, EventArgs e)
		{
			object target = mTarget.Target;
			if (target == null)
			{
				UnregisterChangedHandler(sender);
				return;
			}
			try
			{
				_handlerMethod.Invoke(target, new object[] { sender, e });
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException ?? ex;
			}
		}
	}
}
