using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Derive your class from this to get the Changed event of <see cref="CogChangedEventBase"/>
    /// together with serialization through <see cref="CogSerializationSurrogate"/>.
    /// </summary>
    [Serializable]
    public class CogSerializableChangedEventBase : CogChangedEventBase, ISerializable, ICogHasChanged
    {
        [NonSerialized]
        private bool mHasChanged;

        protected CogSerializableChangedEventBase()
            : base()
        {
        }

        /// <summary>
        /// Restores through the surrogate. The field walk starts at the runtime type, so derived
        /// fields are restored too.
        /// </summary>
        protected CogSerializableChangedEventBase(SerializationInfo info, StreamingContext context)
        {
            CogSerializationSurrogate.SetObjectData(this, info, context);
        }

        /// <summary>
        /// True when a Changed event was raised since the object was last persisted or the flag
        /// was cleared by hand.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasChanged
        {
            get { return mHasChanged; }
            set { mHasChanged = value; }
        }

        protected override void OnChanged(CogChangedEventArgs eventArgs)
        {
            mHasChanged = true;
            base.OnChanged(eventArgs);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ICogHasChanged changed = this as ICogHasChanged;
            if (changed != null)
            {
                // HasChanged is cleared only when persisting, not when cloning or remoting.
                if ((context.State & StreamingContextStates.Persistence) != 0)
                {
                    changed.HasChanged = false;
                }
            }

            GetObjectData(info, context);
        }

        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            CogSerializationSurrogate.GetObjectData(this, info, context);
        }

        protected static Version GetArchivedAssemblyVersion(SerializationInfo info)
        {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(info.AssemblyName, "Version=([^,]*),");
            if (m.Success && m.Groups.Count == 2)
            {
                return new Version(m.Groups[1].Value);
            }

            return new Version();
        }
    }
}
