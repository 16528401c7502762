namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// A pin that decides itself which links, tags and edits it allows; pins without it allow
    /// everything.
    /// </summary>
    public interface IPinAccessControl
    {
        bool CanConnectLink(Pin otherPin);

        bool CanDisconnectLink(Pin otherPin);

        bool CanDelete();

        bool CanDisconnectTag();

        bool CanEdit();

        bool CanAssignToTag();
    }
}
