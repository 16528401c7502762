using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Implementation.Tags
{
    /// <summary>
    /// Represents a class of function used to work with tags from the expression language.
    /// </summary>
    public class TagFunctions
    {
        /// <summary>
        /// Returns the value of a tag.
        /// </summary>
        /// <param name="path">The path to the tag.</param>
        /// <returns>value</returns>
        [Designer.Core.Published("VisionProFunctions")]
        [Category("System.Tags")]
        public static object ReadTag(string path)
        {
            // Throws ArgumentException when the path is blank, unregistered or names a component
            // that is not an ITag.
            var tag = GetTag(path);
            return tag.GetValue();
        }

        /// <summary>
        /// Sets the value of a tag.
        /// </summary>
        /// <param name="path">The path to the tag.</param>
        /// <param name="value">The value to be set.</param>
        [Designer.Core.Published("VisionProFunctions")]
        [Category("System.Tags")]
        public static void WriteTag([TypeFilter(typeof(ITag), filter: true)] string path, object value)
        {
            // Resolves through the same checks as ReadTag, so a bad path throws before any value
            // is written.
            var tag = GetTag(path);
            tag.SetValue(value);
        }

        private static ITag GetTag(string path)
        {
            // Blank paths fail before the register lookup; here the path is passed as the
            // exception's parameter name, not appended to the message.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException(Designer.Implementation.Properties.Resources.CouldNotFindTagWithNonexistentPath, path);
            }
            if (!Host.Register.Exists(path))
            {
                throw new ArgumentException(Designer.Implementation.Properties.Resources.CouldNotFindTagWithNonexistentPath + path);
            }
            // An existing component that is not a tag is reported with the same not-found message
            // as a missing path.
            if (!(Host.Register.GetComponent(path) is ITag component))
            {
                throw new ArgumentException(Designer.Implementation.Properties.Resources.CouldNotFindTagWithNonexistentPath + path);
            }
            return component;
        }
    }
}
