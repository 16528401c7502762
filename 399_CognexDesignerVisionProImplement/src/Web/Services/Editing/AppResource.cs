/*
 * Acts as a node in a remote resource tree that hands out child resources. CreateChildResource
 * compares the requested path with the Key of SheetsResource and GraphicsResource and builds the
 * matching child, with this node as its parent. The register from the constructor goes to both
 * children, while the tool-editing service goes only to GraphicsResource.
 */
using System;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    internal class AppResource : BaseResourceTree
    {
        public AppResource(IRemoteResource parent, IRegister register, IToolEditingService toolEditingService)
        {
            Name = Key;
            Parent = parent;
            this.register = register;
            this.toolEditingService = toolEditingService;
        }

        public override object Get(string path) => throw new NotImplementedException();

        public override void Listen(string path) => throw new NotImplementedException();

        public override object Post(string path, object[] args) => throw new NotImplementedException();

        public override void Put(string path, object value) => throw new NotImplementedException();

        public override void Unlisten(string path) => throw new NotImplementedException();

        /// <summary>
        /// The match is exact and ordinal, so a path that differs only in case is not matched; any
        /// path other than the two keys gives null.
        /// </summary>
        protected override IRemoteResource CreateChildResource(string path)
        {
            if (String.Equals(SheetsResource.Key, path))
            {
                return new SheetsResource(this, this.register);
            }

            if (String.Equals(GraphicsResource.Key, path))
            {
                return new GraphicsResource(this, this.register, this.toolEditingService);
            }

            return null;
        }

        private readonly IRegister register;
        private readonly IToolEditingService toolEditingService;

        public static string Key;

        static AppResource()
        {
            // nameof yields only the last identifier, so Key becomes "/VisionPro", and that is
            // also this node's Name.
            Key = $"/{ nameof(Designer.VisionPro) }";
        }
    }
}
