namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    using global::System;
    using global::System.Composition;

    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.VisionPro.Common.Web.Internal;
    using Cognex.Remoting;

    /// <summary>
    /// The designer remote resource.
    /// </summary>
    [Export(typeof(IRemoteResource))]
    class DesignerResource : BaseResourceTree
    {
        #region Constants

        /// <summary>
        /// The resource key.
        /// </summary>
        public const string Key = "designer";

        #endregion

        #region Fields

        /// <summary>
        /// The designer register.
        /// </summary>
        private readonly IRegister designerRegister;

        /// <summary>
        /// The editing service.
        /// </summary>
        private readonly IToolEditingService editingService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignerResource" /> class.
        /// </summary>
        /// <param name="register">The designer register.</param>
        /// <param name="toolEditingService">The editing service.</param>
        [ImportingConstructor]
        public DesignerResource(IRegister register, IToolEditingService toolEditingService)
        {
            // This is the root of the resource tree: its name is the fixed key clients address
            // first, and no parent is set. It is exported through System.Composition, so the
            // register and editing service come from the container and are handed down to every
            // child it creates.
            this.Name = Key;
            this.designerRegister = register;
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
            // This is an ordinal, case-sensitive match against AppResource.Key, the only child the
            // designer exposes. Every other segment returns null to mark the path as invalid. Each
            // call here builds a new child with the same register and editing service.
            if (string.Equals(path, AppResource.Key))
            {
                return new AppResource(this, this.designerRegister, this.editingService);
            }

            return null;
        }

        #endregion
    }
}
