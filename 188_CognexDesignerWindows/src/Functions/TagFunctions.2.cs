using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Windows.Functions
{
    public class TagFunctions
    {
        [ComponentZone("Runtime")]
        [Published("VisionProFunctions")]
        [Category("System.Tags")]
        public static object ReadTag(string path)
        {
            return GetTag(path).GetValue();
        }

        [ComponentZone("Runtime")]
        [Published("VisionProFunctions")]
        [Category("System.Tags")]
        public static void WriteTag([TypeFilter(typeof (ITag), true)]string path, object value)
        {
            GetTag(path).SetValue(value);
        }

        /// <summary>
        /// Resolves a path to an ITag or throws ArgumentException, so callers never receive null.
        /// The checks run in order: blank path, unregistered path, then a registered component that
        /// is not a tag.
        /// </summary>
        private static ITag GetTag(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentException("The provided tag path was null or empty.", path);

            // Existence is checked before GetComponent, so an unknown path and a non-tag component
            // give the same message.
            if (!Host.Register.Exists(path))
                throw new ArgumentException("The Tag path (see §invocation exception) could not be resolved in the CI project tag file.\r\nPlease ensure that the path is correctly spelled. Tag path provided: " + path);

            var tag = Host.Register.GetComponent(path) as ITag;
            if (tag == null)
            {
                throw new ArgumentException("The Tag path (see §invocation exception) could not be resolved in the CI project tag file.\r\nPlease ensure that the path is correctly spelled. Tag path provided: " + path);
            }

            return tag;
        }
    }
}
