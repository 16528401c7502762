namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Contains a tag-reference as a search-result.
    /// </summary>
    public class TagSearchReference
    {
        /// <summary>
        /// Created once per instance and exposed read-only, so each search result carries its own
        /// navigation parameters.
        /// </summary>
        private readonly NavigationParameterDictionary parameters =
            new NavigationParameterDictionary();

        private readonly string referencingPath;
        private readonly string referenceType;
        private readonly string tagReference;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSearchReference"/> class.
        /// </summary>
        /// <param name="referencingPath">The full path to the component that references the tag.</param>
        /// <param name="tagReference">The name of the tag that is being referenced.</param>
        /// <param name="referenceDescription">A description of the tag reference, e.g. the property name.</param>
        /// <param name="parameters">Additional parameters.</param>
        public TagSearchReference(string referencingPath, string tagReference, string referenceDescription, params NavigationParameter[] parameters)
        {
            this.referencingPath = referencingPath;
            this.tagReference = tagReference;
            // The description is stored under referenceType and returned by ReferenceDescription.
            this.referenceType = referenceDescription;
            // With params, a caller passing no extra arguments gets an empty array; null only
            // arrives when passed explicitly, and then no parameters are added.
            if (parameters != null)
            {
                foreach (var param in parameters)
                {
                    // Copies each key into this instance's own dictionary; two parameters with the
                    // same key go through Add, so the dictionary's duplicate-key rule applies.
                    Parameters.Add(param.Key, param.Value);
                }
            }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public NavigationParameterDictionary Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// Gets the full path to the component that references the tag.
        /// </summary>
        public string ReferencingPath
        {
            get { return this.referencingPath; }
        }

        /// <summary>
        /// Gets the name of the tag that is being referenced.
        /// </summary>
        public string TagReference
        {
            get { return this.tagReference; }
        }

        /// <summary>
        /// Gets a description of the tag reference, e.g. the property name.
        /// </summary>
        public string ReferenceDescription
        {
            get { return this.referenceType; }
        }
    }
}
