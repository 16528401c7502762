#region Using Directives

using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Implementation.Tags;

using System.Collections.Generic;
using System.Composition;

#endregion Using Directives

namespace Cognex.Designer.VisionPro.Common.Internal
{
    /// <summary>
    /// This class exports a tag function publisher. This publisher is responsible for publishing functions that use the tags
    /// that are defined in this package.
    /// </summary>
    [Export(typeof(ITagFunctionPublisher))]
    internal class TagFunctionPublisher : ITagFunctionPublisher
    {
        /// <summary>
        /// This method is called by the designer in order to find all functions that should be associated with the tag.
        /// For tags that were not defined in this package this method should always return an empty list. Moreover, to save up resources,
        /// a package should probably initiate its own tag publisher only if it expects to provide functions.
        /// </summary>
        /// <param name="tag">tag to publish functions for</param>
        /// <returns>list of functions</returns>
        public List<IFunction> PublishFunctions(ITag tag)
        {
            return new List<IFunction>();
        }

        /// <summary>
        /// This method is called by the designer in order to unpublish all functions for the tag.
        /// </summary>
        /// <param name="functions">a list of functions that will be unpublished</param>
        public void UnpublishFunctions(IEnumerable<IFunction> functions)
        {
            //Nothing to do here
        }
    }
}
