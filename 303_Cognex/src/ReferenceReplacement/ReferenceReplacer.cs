using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
using Cognex.Designer.Scripting.IDE.Properties;
using System;

namespace ReferenceReplacement
{
    /// <summary>
    /// Checks whether replacing text inside a located reference still yields a reference that
    /// resolves to an object of the same kind.
    /// </summary>
    class ReferenceReplacer
    {
        /// <summary>
        /// Construction method for ReferenceReplacer
        /// </summary>
        /// <param name="locatedReference">The LocatedReference the replacer will resolve.</param>
        /// <param name="oldText">The old reference string.</param>
        /// <param name="newText">The new reference string.</param>
        public ReferenceReplacer(LocatedReference locatedReference, string oldText, string newText)
        {
            myLocatedReference = locatedReference;
            myOldText = oldText;
            // String.Replace swaps every occurrence, not just the first, so oldText "A" in "A.A"
            // with newText "B" gives "B.B". An empty oldText makes Replace throw.
            myReferenceString = locatedReference.Reference.Replace(oldText, newText);
            myNewText = newText;
        }

        /// <summary>
        /// Gets the located reference that the replacer will resolve.
        /// </summary>
        public LocatedReference GetSource()
        {
            return myLocatedReference;
        }

        /// <summary>
        /// Gets the new referencing string.
        /// </summary>
        public string ReferenceString
        {
            get
            {
                return myReferenceString;
            }
        }

        /// <summary>
        /// Tries to resolve the new reference, will fail if the new reference will not resolve correctly.
        /// </summary>
        /// <param name="fixedObject">Set to true if the original object no longer exists but the new reference already resolves.</param>
        /// <param name="message">Error message if the original object does not exist.</param>
        /// <returns>True if both the old and the new reference resolve to compatible objects, else false.</returns>
        public bool TryResolve(ref bool fixedObject, ref string message)
        {
            // A tag reference resolves only when the new tag exists and has the same DataType as
            // the old one.
            if (myLocatedReference.ReferenceType == LocatedReferenceType.Tag)
            {
                if (Host.Register.Exists(myLocatedReference.Reference))
                {
                    // If the old name is registered but not as a tag, oldTag is null and the
                    // reference does not resolve.
                    ITag oldTag = Host.Register.GetComponent(myLocatedReference.Reference) as ITag;
                    if (Host.Register.Exists(myReferenceString))
                    {
                        ITag newTag = Host.Register.GetComponent(myReferenceString) as ITag;
                        // Both tags must share a data type so that scripts reading the value keep
                        // receiving the same type after the rename.
                        if (newTag != null && oldTag != null && newTag.DataType == oldTag.DataType)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // The message is set even when fixedObject is also set. Callers tell the two
                    // cases apart by fixedObject, and the method still returns false.
                    message = Resources.TheSourceTagDoesNotExist;
                    if (Host.Register.Exists(myReferenceString) && Host.Register.GetComponent(myReferenceString) is ITag)
                    {
                        fixedObject = true;
                    }
                }
            }

            // This is not an else branch. For a tag reference it is skipped only because the
            // reference type differs.
            if (myLocatedReference.ReferenceType == LocatedReferenceType.Function)
            {
                if (Host.Register.Exists(myLocatedReference.Reference))
                {
                    // Functions are matched by kind only; no signature is compared, unlike the
                    // data type check for tags.
                    return Host.Register.Exists(myReferenceString)
                        && Host.Register.GetComponent(myReferenceString) is IFunction;
                }

                message = Resources.SourceFunctionDoesNotExist;
                if (Host.Register.Exists(myReferenceString) && Host.Register.GetComponent(myReferenceString) is IFunction)
                {
                    fixedObject = true;
                }
            }

            // Both ref arguments are left as the caller passed them when the reference type is
            // neither Tag nor Function.
            return false;
        }

        /// <summary>
        /// The LocatedReference to resolve.
        /// </summary>
        private readonly LocatedReference myLocatedReference;

        /// <summary>
        /// The new string used to reference the runtime object.
        /// </summary>
        private readonly string myReferenceString;

        /// <summary>
        /// The old text that is replaced.
        /// </summary>
        private readonly string myOldText;

        /// <summary>
        /// The new text that replaces the old text.
        /// </summary>
        private readonly string myNewText;
    }
}
