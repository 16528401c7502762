/*
 * Typed layer over SingleSubjectMenuItem: each object-based hook casts the subject with as T, so a
 * subject of another type reaches the typed hooks as null. By default the entry is visible only
 * when that cast succeeds.
 */
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
	public abstract class SingleSubjectMenuItem<T> : SingleSubjectMenuItem where T : class
	{
    protected SingleSubjectMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(object subject)
    {
      this.InternalExecuteDefault(subject as T);
    }

	  protected override bool InternalGetIsVisible(object subject)
	  {
	    return this.InternalGetIsVisible(subject as T);
	  }

    protected override bool InternalGetIsEnabled(object subject)
    {
      return this.InternalGetIsEnabled(subject as T);
    }

    protected virtual bool InternalGetIsVisible(T subject)
    {
      return subject != null;
    }

    protected virtual bool InternalGetIsEnabled(T subject)
    {
      // Calls the object overload in the base, which checks only design mode and ignores the
      // subject.
      return base.InternalGetIsEnabled(subject);
    }

    protected abstract void InternalExecuteDefault(T subject);
	}
}
