using Cognex.Designer.Core;
using Cognex.Designer.Scripting.IDE.Properties;
using System;

namespace Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace
{
    /// <summary>
    /// Represents a reference to a runtime object (currently just tags and functions) inside a visual script object.
    /// </summary>
    public class LocatedReference
    {
        /// <summary>
        /// Only the component's handle is kept, so the referenced component is not held by this
        /// object; component must not be null or the constructor throws.
        /// </summary>
        public LocatedReference(IApplicationComponent component, string reference, LocatedReferenceType referenceType, string refPath)
        {            
            // The reference string is stored unchanged; replacements build a new string from it
            // rather than editing this one.
            this.myReference = reference;
            myReferenceType = referenceType;
            myReferencingObject = component.Handle;
            // The path is taken as given and is not checked against the component's own location.
            myReferencingObjectPath = refPath;
        }

        /// <summary>
        /// The object the found text is located on.
        /// </summary>
        public Handle ReferencingObject
        { 
            get
            {
                return myReferencingObject;
            }
        }   

        /// <summary>
        /// Name of the object which contains the located reference.
        /// </summary>
        public String ReferencingObjectPath
        {
            get
            {
                return myReferencingObjectPath;
            }
        }

        /// <summary>
        /// Type of the object the located reference.
        /// </summary>
        public LocatedReferenceType ReferenceType
        {
            get
            {
                return myReferenceType;
            }
        }

        /// <summary>
        /// The Reference string, used to locate the reference.
        /// </summary>
        public string Reference
        {
            get
            {
                return myReference;
            }
        }

        /// <summary>
        /// Gets the source span of the located reference.
        /// </summary>
        internal TextModel.LocatedReferenceObjectType GetSourceSpan()
        {
            // No constructor assigns this field, so it returns the default value of its type
            // unless that is set elsewhere.
            return mySourceSpan;
        }

        /// <summary>
        /// The Reference string, used to locate the reference.
        /// </summary>
        private readonly string myReference;

        /// <summary>
        /// The type of the located reference.
        /// </summary>
        private readonly LocatedReferenceType myReferenceType;


        /// <summary>
        /// Path to the referencing object, relative to the project root.
        /// </summary>
        private readonly String myReferencingObjectPath;

        /// <summary>
        /// Handle of the object containing this reference.
        /// </summary>
        private readonly Handle myReferencingObject;

        /// <summary>
        /// The source span of the located reference.
        /// </summary>
        private readonly TextModel.LocatedReferenceObjectType mySourceSpan;
    }
}
