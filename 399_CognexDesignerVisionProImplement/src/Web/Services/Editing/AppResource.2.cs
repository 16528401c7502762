using Cognex.Remoting;
using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    using System;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.VisionPro.Common.Web.Internal;
    using Cognex.Designer.VisionPro.Implementation;
    using Cognex.Remoting;

    /// <summary>
    /// Represents a remote resource that is the application resource, allowing access to
    /// sheets and parameters
    /// </summary>
    internal class AppResource : BaseResourceTree
    {
        #region Internals

        /// <summary>
        /// The name of this resource (can be used in the url)
        /// </summary>
        public static string Key = "app";

        private readonly IRegister register;
        private readonly IToolEditingService toolEditingService;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AppResource" /> class.
        /// </summary>
        /// <param name="parent">The parent of this instance</param>
        /// <param name="register">The register service</param>
        /// <param name="toolEditingService">The tool editing service</param>
        public AppResource(IRemoteResource parent, IRegister register, IToolEditingService toolEditingService)
        {
            // Key is a public mutable static, so its value at construction time becomes this
            // resource's name.
            this.Name = Key;
            this.Parent = parent;
            this.register = register;
            this.toolEditingService = toolEditingService;
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            // The comparison is ordinal and case-sensitive, so only the exact child keys resolve.
            if (string.Equals(SheetsResource.Key, path))
            {
                // A new child resource is built for each call; the register and tool editing
                // service are passed through, so children share them with this resource.
                return new SheetsResource(this, this.register);
            }
            else if (string.Equals(GraphicsResource.Key, path))
            {
                return new GraphicsResource(this, this.register, this.toolEditingService);
            };

            // Any other name gives null, meaning this resource has no such child.
            return null;
        }
    }
}
