namespace Cognex.Rbbt
{
    /// <summary>
    /// An exception that wraps a native exception object; its message is read from native code
    /// through the object's handle.
    /// </summary>
    public interface IException : IObject
    {
    }
}
