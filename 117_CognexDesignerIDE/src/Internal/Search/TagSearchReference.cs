/*
 * Holds one read-only record of where a tag is referenced, with its navigation parameters.
 */
namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Held references for a tag
    /// </summary>
    public class TagSearchReference
    {

        #region Members
        /// <summary>
        /// Filled only in the constructor. The getter hands out this same instance.
        /// </summary>
        private readonly NavigationParameterDictionary parameters;
        private readonly string referencingPath;
        private readonly string tagReference;
        private readonly string referenceDescription;
        #endregion

        #region Constructor

        /// <summary>
        /// The params array can hold zero parameters. For example, a call with only the three
        /// strings leaves the dictionary empty.
        /// </summary>
        public TagSearchReference (string referencingPath, string tagReference, string referenceDescription, params NavigationParameter[] parameters)
        {
            // Store
            this.parameters = new NavigationParameterDictionary ();
            this.referencingPath = referencingPath;

            this.tagReference = tagReference;

            this.referenceDescription = referenceDescription;

            // Guards against a caller passing null explicitly for the params array.
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    // Copies each parameter's key and value into the instance's own dictionary, so
                    // later changes to the caller's array do not affect it.
                    this.parameters.Add(parameter.Key, parameter.Value);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// How to open the reference
        /// </summary>
        public NavigationParameterDictionary Parameters
        {
            // Returns the held dictionary itself, not a copy, so callers share its contents.
            get
            {
                return this.parameters;
            }
        }

        /// <summary>
        /// The fully qualified id of the referencing tag
        /// </summary>
        public string ReferencingPath
        {
            get
            {
                return this.referencingPath;
            }
        }

        /// <summary>
        /// The referenced tag id
        /// </summary>
        public string TagReference
        {
            get
            {
                return this.tagReference;
            }
        }

        /// <summary>
        /// The description of the reference
        /// </summary>
        public string ReferenceDescription
        {
            get
            {
                return this.referenceDescription;
            }
        }
        #endregion


    }
}
