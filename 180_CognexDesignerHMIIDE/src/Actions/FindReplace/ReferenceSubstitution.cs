namespace Cognex.Designer.HMI.IDE.Actions.FindReplace
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.HMI;
    using Cognex.Designer.HMI.IDE;
    using Cognex.Designer.HMI.Properties;

    /// <summary>
    /// This class stores information about one reference substitution.
    /// </summary>
    internal class ReferenceSubstitution
    {
        /// <summary>
        /// Initializes a new instance of the ReferenceSubstitution class.
        /// </summary>
        /// <param name="locatedReference">A description of reference to be substituted.</param>
        /// <param name="originalText">A portion of the reference text just to be replaced by new one.</param>
        /// <param name="replaceText">New value for orginal text to be replaced with.</param>
        public ReferenceSubstitution(LocatedReference locatedReference, string originalText, string replaceText)
        {
            this.locatedReference = locatedReference;
            this.originalText = originalText;
            this.substituteText = replaceText;
            // String.Replace substitutes every occurrence of originalText, not just the first; for
            // example "A.A" with "A" replaced by "B" becomes "B.B". An empty originalText throws
            // ArgumentException and a null one throws ArgumentNullException.
            this.newReference = locatedReference.Reference.Replace(originalText, replaceText);
        }

        /// <summary>
        /// Gets a description of reference to be substituted.
        /// </summary>
        /// <value>The located reference.</value>
        public LocatedReference LocatedReference
        {
            get
            {
                return this.locatedReference;
            }
        }

        /// <summary>
        /// Gets the new reference a description points to.
        /// </summary>
        /// <value>The new reference.</value>
        public string NewReference
        {
            get
            {
                return this.newReference;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the new reference is appropriate to described one.
        /// </summary>
        /// <returns>A value indicating whether the new reference is appropriate to described one.</returns>
        public bool IsValid(ref bool canForce, ref string errorText)
        {
            if (this.LocatedReference.ReferenceType == LocatedReferenceType.Tag)
            {
                // A tag substitution passes only when the old and new names both resolve, the new
                // one is an ITag, and both tags have the same DataType; every other case falls
                // through to false.
                if (Host.Register.Exists(this.LocatedReference.Reference))
                {
                    // The as-cast yields null if the old name resolves to a non-tag, and the
                    // substitution then does not pass.
                    ITag originalTag = Host.Register.GetComponent(this.LocatedReference.Reference) as ITag;
                    if (Host.Register.Exists(this.newReference))
                    {
                        IApplicationComponent newReferenceObj = Host.Register.GetComponent(this.newReference);
                        if (newReferenceObj is ITag)
                        {
                            ITag newTag = (ITag)newReferenceObj;
                            if (originalTag != null && originalTag.DataType == newTag.DataType)
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // errorText is set before the new name is checked, so it is reported whether
                    // or not forcing becomes possible.
                    errorText = Resources.SubstitutionMatchesUNDtag;
                    if (Host.Register.Exists(this.newReference))
                    {
                        IApplicationComponent newReferenceObj = Host.Register.GetComponent(this.newReference);
                        if (newReferenceObj is ITag)
                        {
                            // Forcing is offered only when the old tag no longer exists but the
                            // new name resolves to a tag; no data type comparison is possible in
                            // that case.
                            canForce = true;
                        }
                    }
                }

                // canForce and errorText keep whatever the caller passed in unless a branch above
                // assigns them, so callers should initialise both.
                return false;
            }

            if (this.LocatedReference.ReferenceType == LocatedReferenceType.Function)
            {
                // Functions are checked only for kind, not signature, so any existing function is
                // accepted as a replacement.
                if (Host.Register.Exists(this.LocatedReference.Reference))
                {
                    if (Host.Register.Exists(this.newReference))
                    {
                        IApplicationComponent newReferenceObj = Host.Register.GetComponent(this.newReference);
                        if (newReferenceObj is Cognex.Designer.Core.Functions.Internal.IFunction)
                        {
                            return true;
                        }
                    }

                    return false;
                }

                // The old function does not resolve; forcing is allowed only if the new name is a
                // function.
                errorText = Resources.SubstitutionMatchesExistedObjectReference;
                if (Host.Register.Exists(this.newReference))
                {
                    IApplicationComponent newReferenceObj = Host.Register.GetComponent(this.newReference);
                    if (newReferenceObj is Cognex.Designer.Core.Functions.Internal.IFunction)
                    {
                        canForce = true;
                    }
                }

                return false;
            }

            // Reference types other than Tag and Function are never valid substitutions.
            return false;
        }

        private readonly LocatedReference locatedReference;
        private readonly string newReference;
        private readonly string originalText;
        private readonly string substituteText;
    }
}
