using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// A menu item that operates on a single subject of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of subject.</typeparam>
    public abstract class SingleSubjectMenuItem<T> : SingleSubjectMenuItem where T : class
    {
        /// <inheritdoc />
        protected abstract void InternalExecuteDefault(T subject);

        /// <inheritdoc />
        protected SingleSubjectMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <inheritdoc />
        protected override void InternalExecuteDefault(object subject)
        {
            // Subjects that are not a T arrive here as null, so typed overrides must accept null.
            InternalExecuteDefault(subject as T);
        }

        /// <inheritdoc />
        protected override bool InternalGetIsVisible(object subject)
        {
            return InternalGetIsVisible(subject as T);
        }

        /// <inheritdoc />
        protected override bool InternalGetIsEnabled(object subject)
        {
            return InternalGetIsEnabled(subject as T);
        }

        /// <inheritdoc />
        protected virtual bool InternalGetIsVisible(T subject)
        {
            // By default the item is hidden when the subject is null or not a T.
            return subject != null;
        }

        /// <inheritdoc />
        protected virtual bool InternalGetIsEnabled(T subject)
        {
            // The base call resolves to the untyped overload, so this does not loop back through
            // the typed one.
            return base.InternalGetIsEnabled(subject);
        }
    }
}
