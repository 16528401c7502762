namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Decides whether a user view (layout) may be chosen; the view manager refuses a view the
    /// validator does not support.
    /// </summary>
    public interface IUserLayoutValidator
    {
        bool IsLayoutSupported(IUserView view);
    }
}
