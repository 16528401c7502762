using Cognex.Designer.Core.Internal;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    /// <summary>
    /// Represents a web resource that will return a sheet of controls.
    /// </summary>
    class SheetsResource : BaseResourceTree
    {
        #region Constants

        /// <summary>
        /// The sheets key.
        /// </summary>
        public static string Key = "sheets";
        #endregion

        #region Fields
        
        /// <summary>
        /// The designer register.
        /// </summary>
        private readonly IRegister designerRegister;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SheetsResource" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="register">The designer register.</param>
        public SheetsResource(IRemoteResource parent, IRegister register)
        {
            // Children are edit objects keyed by designer register path.
            this.designerRegister = register;
            this.Parent = parent;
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
            // Unlike the graphics resource, any registered component qualifies here, whatever its
            // type. Only a path missing from the register yields null. The path becomes the
            // child's name, so it stays the register key the client used.
            if (this.designerRegister.Exists(path))
            {
                return new EditObjectResource(path, this);
            }

            return null;
        }
        #endregion
    }
}
