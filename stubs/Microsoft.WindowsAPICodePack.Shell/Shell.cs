// Stands in for the shell namespaces of the Windows API Code Pack as far as the parts name them: the exception that
// shell calls raise (Microsoft.WindowsAPICodePack.Shell) and the key of a shell property
// (Microsoft.WindowsAPICodePack.Shell.PropertySystem): a format id and a property id.
using System;

namespace Microsoft.WindowsAPICodePack.Shell
{
    [Serializable]
    public class ShellException : Exception
    {
        public ShellException()
        {
        }

        public ShellException(string message)
            : base(message)
        {
        }

        public ShellException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public struct PropertyKey : IEquatable<PropertyKey>
    {
        public PropertyKey(Guid formatId, int propertyId)
        {
            FormatId = formatId;
            PropertyId = propertyId;
        }

        public Guid FormatId { get; }

        public int PropertyId { get; }

        public bool Equals(PropertyKey other)
        {
            return FormatId == other.FormatId && PropertyId == other.PropertyId;
        }

        public override bool Equals(object obj)
        {
            return obj is PropertyKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            return FormatId.GetHashCode() ^ PropertyId;
        }

        public override string ToString()
        {
            return "{" + FormatId + "}, " + PropertyId;
        }

        public static bool operator ==(PropertyKey a, PropertyKey b) => a.Equals(b);

        public static bool operator !=(PropertyKey a, PropertyKey b) => !a.Equals(b);
    }
}
