using Cognex.Designer.Core.Tags;
using Cognex.Remoting;
using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    /// <summary>
    /// Remote Tag Resource class used to transfer values between clients and the services.
    /// </summary>
    internal class TagDescriptorResource : BaseResource
    {
        /// <summary>
        /// The name comes from the descriptor, but every read and write goes through this tag.
        /// </summary>
        private readonly ITag th;
        private readonly ITagToWebHelper tagTransformer;

        /// <summary>
        /// Constructor for the tag resource.
        /// </summary>
        /// <param name="descriptor">Tag Descriptor object</param>
        /// <param name="tag">The tag this descriptor represents</param>
        /// <param name="tagToWebHelper">Helper for converting tag values</param>
        /// <param name="parent">Parent resource</param>
        public TagDescriptorResource(TagDescriptor descriptor, ITag tag, ITagToWebHelper tagToWebHelper, IRemoteResource parent)
        {
            this.Name = descriptor.Name;
            this.Parent = parent;
            this.th = tag;
            this.tagTransformer = tagToWebHelper;
        }

        /// <summary>
        /// Value of the tag.
        /// </summary>
        public object Value
        {
            get
            {
                // Reads a fresh value from the tag on every call; nothing is cached here.
                return this.tagTransformer.GetWebValue(this.th, false);
            }
            set
            {
                // Conversion from the client value to the tag's type is left to the helper.
                this.tagTransformer.SetTagValue(this.th, value);
            }
        }

        #region BaseResource Methods

        /// <summary>
        /// Only the exact, case-sensitive path "value" is supported; any other path throws
        /// NotSupportedException.
        /// </summary>
        public override object Get(string path)
        {
            if (path == "value")
            {
                return this.Value;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Listening is not offered here, so clients cannot subscribe to changes through this
        /// resource.
        /// </summary>
        public override void Listen(string path)
        {
            throw new NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes go straight to the tag; the descriptor's read-only flag is not checked here.
        /// </summary>
        public override void Put(string path, object value)
        {
            if (path == "value")
            {
                this.Value = value;
                return;
            }

            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new NotSupportedException();
        }

        #endregion BaseResource Methods
    }
}
