using System;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    /// <summary>
    /// A model to represent graphics.
    /// </summary>
    class GraphicsResource : BaseResourceTree
    {
        #region Constants

        /// <summary>
        /// The resource key.
        /// </summary>
        public static string Key = "graphics";

        #endregion

        #region Fields

        /// <summary>
        /// The register.
        /// </summary>
        private readonly IRegister register;

        /// <summary>
        /// The editing service.
        /// </summary>
        private readonly IToolEditingService editingService;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsResource" /> class.
        /// </summary>
        /// <param name="parent">The parent resource.</param>
        /// <param name="register">The register.</param>
        /// <param name="toolEditingService">The editing service.</param>
        public GraphicsResource(IRemoteResource parent, IRegister register, IToolEditingService toolEditingService)
        {
            // Children are one resource per VisionPro tool block in the register. The register and
            // editing service are passed down to those children.
            this.Name = Key;
            this.Parent = parent;
            this.register = register;
            this.editingService = toolEditingService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets information about this instance.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public override object Get(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Listens to changes to this resource
        /// </summary>
        /// <param name="path">The path to listen to.</param>
        public override void Listen(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calls a method on a remote object.
        /// </summary>
        /// <param name="path">
        /// The path.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        public override object Post(string path, object[] args)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets information about this instance.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="value">The value.</param>
        public override void Put(string path, object value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stops listening to changes to this resource
        /// </summary>
        /// <param name="path">The path to stop  listening to.</param>
        public override void Unlisten(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creates a child resource from the given resource path.
        /// </summary>
        /// <param name="path">
        /// The resource path.
        /// </param>
        /// <returns>
        /// The created remote resource or <c>null</c> if the path is not a valid resource path.
        /// </returns>
        protected override IRemoteResource CreateChildResource(string path)
        {
            // The path is used as a register key. Existence is checked before the lookup, and the
            // as cast turns any component that is not a VisionProToolBlock into null, so neither
            // an unknown key nor another component type gives a child.
            VisionProToolBlock toolBlock = null;
            if (this.register.Exists(path))
            {
                toolBlock = this.register.GetComponent(path) as VisionProToolBlock;
            }

            // The child keeps the path as its name. Tool resources below use that name when
            // logging and when asking the editing service for an edit request.
            return toolBlock != null ? new ToolBlockGraphicsResource(path, this, toolBlock, this.editingService) : null;
        }

        #endregion
    }
}
