using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Remoting;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    /// <summary>
    /// Represents a VisionPro tool block.
    /// </summary>
    class ToolBlockGraphicsResource : BaseResourceTree
    {
        /// <summary>
        /// This is the designer-side tool block. Its current VisionPro block is read on every child
        /// lookup rather than captured when this resource is made.
        /// </summary>
        private readonly VisionProToolBlock subject;

        private readonly IToolEditingService toolEditingService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBlockGraphicsResource"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="toolEditingService">The tool editing service.</param>
        public ToolBlockGraphicsResource(string name, IRemoteResource parent, VisionProToolBlock subject, IToolEditingService toolEditingService)
        {
            this.Name = name;
            this.Parent = parent;
            this.subject = subject;
            this.toolEditingService = toolEditingService;
        }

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
            throw new global::System.NotImplementedException();
        }

        /// <summary>
        /// Listens to changes to this resource
        /// </summary>
        /// <param name="path">The path to listen to.</param>
        public override void Listen(string path)
        {
            throw new global::System.NotImplementedException();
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
            throw new global::System.NotImplementedException();
        }

        /// <summary>
        /// Sets information about this instance.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="value">The value.</param>
        public override void Put(string path, object value)
        {
            throw new global::System.NotImplementedException();
        }

        /// <summary>
        /// Stops listening to changes to this resource
        /// </summary>
        /// <param name="path">The path to stop  listening to.</param>
        public override void Unlisten(string path)
        {
            throw new global::System.NotImplementedException();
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
            // The path is a tool name, looked up in whichever block is current at the time of the
            // call. For example, path "Caliper1" gives a CogToolResource named "Caliper1" whose
            // parent is this resource.
            ICogTool tool = this.subject.CurrentToolBlock.Tools[path];

            // A null tool yields no child, which marks the path invalid. The child gets this
            // resource as parent and shares the same editing service.
            return tool == null ? null : new CogToolResource(path, this, tool, this.toolEditingService);
        }

        #endregion
    }
}
