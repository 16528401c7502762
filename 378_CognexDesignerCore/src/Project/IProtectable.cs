namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Raised when a component is protected or unprotected; the event data carries the password
    /// (null when protection is removed).
    /// </summary>
    public delegate void ProtectionChangedEventHandler(object sender, ProtectionChangedEventArgs e);

    /// <summary>
    /// A project component that can be locked with a password.
    /// </summary>
    public interface IProtectable : IApplicationComponent
    {
        event ProtectionChangedEventHandler ProtectionChanged;

        string Name { get; }

        bool IsProtected { get; }

        bool CanBeProtected { get; }

        void Protect(string password);

        void Unprotect(string password);

        bool IsPasswordValid(string password);
    }
}
