using System;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    /// <summary>
    /// Represents an edit remote resource.
    /// </summary>
    class EditObjectResource : BaseResource
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EditObjectResource"/> class.
        /// </summary>
        /// <param name="name">
        /// The edit resource name.
        /// </param>
        /// <param name="parent">
        /// The parent remote resource.
        /// </param>
        public EditObjectResource(string name, IRemoteResource parent)
        {
            // Created by the sheets resource for any component found in the designer register. The
            // name is that register path.
            this.Name = name;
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
            // The whole path must equal the operation name, compared case-insensitively, so
            // "GetEditableShapes" matches but "x/getEditableShapes" does not. This operation
            // always answers with an empty array rather than null. Any other path returns null.
            if (string.Equals(path, "getEditableShapes", StringComparison.InvariantCultureIgnoreCase))
            {
                return new CjsEditInfo[0];
            }

            return null;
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

        #endregion
    }
}
