/*
 * Gives the object-based counterpart of the serializable component base, with the same save and
 * restore path through the reflection-based surrogate. The explicit ISerializable method clears
 * the change flag on persistence and then calls the virtual GetObjectData, so overrides keep that
 * reset.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    [Serializable]
    public class CogSerializableObjectBase : CogObjectBase, ISerializable
    {
        protected CogSerializableObjectBase()
            : base()
        {
        }

        protected CogSerializableObjectBase(SerializationInfo info, StreamingContext context)
        {
            CogSerializationSurrogate.SetObjectData(this, info, context);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ICogHasChanged changed = this as ICogHasChanged;
            if (changed != null)
            {
                // Only persistence contexts reset the flag; a clone or other context leaves it
                // unchanged.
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
