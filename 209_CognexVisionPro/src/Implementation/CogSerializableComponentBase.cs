/*
 * Gives a serializable component base class that saves and restores its fields through the
 * reflection-based surrogate. The serialization constructor restores fields, and
 * ISerializable.GetObjectData saves them. The explicit interface method clears the change flag
 * before calling the overridable GetObjectData, so subclasses can add their own data while the
 * flag reset still happens.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    [Serializable]
    public class CogSerializableComponentBase : CogComponentBase, ISerializable
    {
        protected CogSerializableComponentBase()
            : base()
        { }

        protected CogSerializableComponentBase(SerializationInfo info, StreamingContext context)
        {
            CogSerializationSurrogate.SetObjectData(this, info, context);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ICogHasChanged changed = this as ICogHasChanged;
            if (changed != null)
            {
                // Only persistence contexts reset the flag; any other context, such as cloning,
                // leaves it as it was.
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
