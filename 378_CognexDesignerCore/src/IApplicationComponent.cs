namespace Cognex.Designer.Core
{
    /// <summary>
    /// A component known to the component register by its handle.
    /// </summary>
    public interface IApplicationComponent
    {
        /// <summary>Gets or sets the handle under which the register keeps the component.</summary>
        Handle Handle { get; set; }

        /// <summary>Called by the register once the component is registered.</summary>
        void Registered();
    }
}
