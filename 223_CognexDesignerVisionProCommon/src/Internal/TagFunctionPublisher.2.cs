/*
 * Exported through MEF as the ITagFunctionPublisher, it publishes no functions for any tag and
 * ignores unpublish requests.
 */
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Implementation.Tags;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    [Export(typeof(ITagFunctionPublisher))]
    internal class TagFunctionPublisher : ITagFunctionPublisher
    {
        public List<IFunction> PublishFunctions(ITag tag)
        {
            // A new empty list on every call, so callers never share an instance.
            return new List<IFunction>();
        }

        public void UnpublishFunctions(IEnumerable<IFunction> functions)
        {
        }
    }
}
