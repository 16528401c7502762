namespace Cognex.Designer.HMI.IDE.Actions.FindReplace
{
    using System;
    using Cognex.Designer.Core;

    /// <summary>
    /// This class is a read-only wrapper for Reference instance.
    /// </summary>
    public class LocatedReference
    {
        /// <summary>
        /// Initializes a new instance of the LocatedReference class.
        /// </summary>
        /// <param name="referencingObject">The referencing object.</param>
        /// <param name="path">The path to the object using the reference.</param>
        /// <param name="referencingObjectType">Type of the referencing object.</param>
        /// <param name="reference">The reference itself.</param>
        /// <param name="referenceType">The type of the reference value.</param>
        internal LocatedReference(IApplicationComponent referencingObject, string path, ReferenceOwnerType referencingObjectType, string reference, LocatedReferenceType referenceType)
        {
            // No argument is checked; a null referencingObject throws here on the handle read,
            // while null strings are stored as given.
            this.reference = reference;
            this.referenceType = referenceType;
            // Only the handle of the referencing object is kept, so the instance never holds the
            // component itself and stays read-only; the cast requires that Handle actually be a
            // Handle instance.
            this.referencingObject = (Handle)referencingObject.Handle;
            // The path is stored exactly as supplied and is never recomputed from the handle, so
            // it can differ from the object's current location.
            this.referencingObjectPath = path;
            this.referencingObjectType = referencingObjectType;
        }

        /// <summary>
        /// Gets the object using the reference.
        /// </summary>
        /// <value>The referencing element.</value>
        public Handle ReferencingObject
        {
            get
            {
                return this.referencingObject;
            }
        }

        /// <summary>
        /// Gets the path of the object using the reference.
        /// </summary>
        /// <value>The path.</value>
        public string ReferencingObjectPath
        {
            get
            {
                return this.referencingObjectPath;
            }
        }

        /// <summary>
        /// Gets a dependency type of the reference value.
        /// </summary>
        /// <value>The type of the reference value.</value>
        public LocatedReferenceType ReferenceType
        {
            get
            {
                return this.referenceType;
            }
        }

        /// <summary>
        /// Gets the reference value.
        /// </summary>
        /// <value>The reference.</value>
        public string Reference
        {
            get
            {
                return this.reference;
            }
        }

        /// <summary>
        /// Gets the type of the referencing object.
        /// </summary>
        internal ReferenceOwnerType ReferencingObjectType
        {
            get
            {
                return this.referencingObjectType;
            }
        }

        /// <summary>
        /// All fields are readonly and set once in the constructor, which is what makes this
        /// wrapper immutable.
        /// </summary>
        private readonly string reference;
        private readonly LocatedReferenceType referenceType;
        private readonly Handle referencingObject;
        private readonly string referencingObjectPath;

        /// <summary>
        /// Type of the owner of referencing reference
        /// </summary>
        private readonly ReferenceOwnerType referencingObjectType;
    }
}
