namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using System;

    /// <summary>
    /// Represents a referenced project component.
    /// </summary>
    public class ReferencedComponent
    {
        private readonly Func<AllowedAccess> accessCheck;
        private readonly AllowedAccess access;

        #region Constructors
        /// <summary>
        /// Creates a new instance of the ReferencedComponent class.
        /// </summary>
        /// <param name="referencedItem">The name of the component, from its ServiceName property.</param>
        /// <param name="referencedType">The type of the component.</param>
        public ReferencedComponent(string referencedItem, Type referencedType)
        {
            // The default is Full access. The chained constructors replace it after this body
            // runs.
            this.access = AllowedAccess.Full;
            this.ReferencedItem = referencedItem;
            this.ReferencedType = referencedType;
        }

        /// <summary>
        /// Creates a new instance of the ReferencedComponent class.
        /// </summary>
        /// <param name="referencedItem">The name of the component.  In this case, it corresponds to a component name in ServiceLocator.</param>
        /// <param name="referencedType">The type of the component.</param>
        /// <param name="access">The allowed access to the component.</param>
        public ReferencedComponent(string referencedItem, Type referencedType, AllowedAccess access)
            : this(referencedItem, referencedType)
        {
            this.access = access;
        }

        /// <summary>
        /// Creates a new instance of the ReferencedComponent class whose allowed access is determined on demand.
        /// </summary>
        /// <param name="referencedItem">The name of the component.</param>
        /// <param name="referencedType">The type of the component.</param>
        /// <param name="accessCheck">The function that returns the allowed access to the component.</param>
        public ReferencedComponent(string referencedItem, Type referencedType, Func<AllowedAccess> accessCheck)
            : this(referencedItem, referencedType)
        {
            // The access field stays Full here, but GetAccess prefers this function whenever it is
            // not null.
            this.accessCheck = accessCheck;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the name of the referenced data.
        /// </summary>
        public string ReferencedItem { get; private set; }

        /// <summary>
        /// Gets the type of data that was referenced.
        /// </summary>
        public Type ReferencedType { get; private set; }
        #endregion

        /// <summary>
        /// The function is invoked on every call and its result is not cached, so the returned
        /// access can change between calls.
        /// </summary>
        public AllowedAccess GetAccess()
        {
            if (this.accessCheck != null)
                return this.accessCheck();
            else
                return this.access;
        }
    }
}
