/*
 * Base for application components that own named scripts. It keeps one ScriptObjectCollection and
 * forwards attach, detach, lookup and run calls to it. Change notices raised by the collection are
 * raised again as this component's ScriptsModified event through the overridable
 * OnScriptsModified. Subclasses supply the scriptable points and may react when a script is
 * detached. Once registration finishes, the collection receives the component's handle as its
 * owner.
 */
using System;
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Scripting.Internal;

public abstract class ScriptableComponentBase : ApplicationComponent, IScriptableObject, IApplicationComponent
{
	private readonly ScriptObjectCollection m_ScriptObjectCollection;

	private EventHandler<ScriptReferenceModifiedEventArgs> m_ScriptsModified;

	/// <summary>
	///  Triggered whenever a script reference gets modified
	/// </summary>
	public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified
	{
		add
		{
			EventHandler<ScriptReferenceModifiedEventArgs> eventHandler = this.m_ScriptsModified;
			EventHandler<ScriptReferenceModifiedEventArgs> eventHandler2;
			// Lock-free subscribe: combine the handler with the current delegate list and retry if
			// another thread changed the field in between, so concurrent adds are not lost.
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ScriptReferenceModifiedEventArgs> value2 = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = global::System.Threading.Interlocked.CompareExchange(ref this.m_ScriptsModified, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<ScriptReferenceModifiedEventArgs> eventHandler = this.m_ScriptsModified;
			EventHandler<ScriptReferenceModifiedEventArgs> eventHandler2;
			// Same compare-and-retry loop as add, but removing the handler instead of combining
			// it.
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<ScriptReferenceModifiedEventArgs> value2 = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = global::System.Threading.Interlocked.CompareExchange(ref this.m_ScriptsModified, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	public ScriptablePoint[] ScriptPoints => GetScriptPoints();

	public ScriptObjectCollection Scripts => m_ScriptObjectCollection;

	protected ScriptableComponentBase()
	{
		m_ScriptObjectCollection = new ScriptObjectCollection();
		// Subscribed once for the component's lifetime, so collection changes are raised again
		// through OnScriptsModified.
		m_ScriptObjectCollection.ScriptsModified += _ScriptObjectCollection_ScriptsModified;
	}

	protected abstract ScriptablePoint[] GetScriptPoints();

	public virtual void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
	{
		Scripts.AttachScript(scriptName, script, scriptDefinition);
	}

	public virtual void DetachScript(string scriptName)
	{
		Scripts.DetachScript(scriptName);
		// The subclass hook runs only after the collection has already dropped the script.
		OnScriptDetached(scriptName);
	}

	public IScriptDefinition GetDefinition(string scriptName)
	{
		return Scripts.GetDefinition(scriptName);
	}

	public IScriptObject GetScript(string scriptName)
	{
		return Scripts.GetScript(scriptName);
	}

	public object RunScript(string scriptName, params object[] args)
	{
		return Scripts.RunScript(scriptName, args);
	}

	protected override void OnRegisterComplete()
	{
		base.OnRegisterComplete();
		// The owner handle is copied only after base registration has run, and this class sets no
		// owner on the collection before this point.
		Scripts.ScriptOwnerHandle = base.Handle;
	}

	protected virtual void OnScriptDetached(string scriptName)
	{
	}

	protected virtual void OnScriptsModified(ScriptReferenceModifiedEventArgs e)
	{
		// Reading the field once through ?. means a concurrent unsubscribe cannot null it between
		// the check and the call.
		this.m_ScriptsModified?.Invoke(this, e);
	}

	protected virtual void OnScriptsModified(string scriptId, ScriptReferenceModifiedEventArgs.ActionType modificationType)
	{
		this.m_ScriptsModified?.Invoke(this, new ScriptReferenceModifiedEventArgs(scriptId, modificationType));
	}

	private void _ScriptObjectCollection_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
	{
		OnScriptsModified(e);
	}
}
