namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The camera setting behind the user data cache bypass box: a protocol's settings read and write it.
    /// </summary>
    internal abstract class UserDataCacheBypass
    {
        /// <summary>The camera's value; null where the camera does not support the bypass.</summary>
        public abstract bool? GetValue();

        /// <summary>Writes the value to the camera; true when it was written.</summary>
        public abstract bool SetValue(bool value);
    }
}
