/*
 * Exposes a read-only remote resource named Images. It is exported through System.Composition
 * under the IRemoteResource contract, the same contract that CogSocketServerService requests from
 * the locator.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Remoting;

namespace Cognex.Designer.WebServices.Remote.Resources.Resources
{
    [Export(typeof (IRemoteResource))]
    internal class Images : BaseResource
    {
        [ImportingConstructor]
        public Images()
        {
            Name = "Images";
        }

        /// <summary>
        /// Any path is accepted and wrapped in a new ResourceDescriptor, while Put, Post, Listen
        /// and Unlisten all throw NotSupportedException.
        /// </summary>
        public override object Get(string path)
        {
            return new ResourceDescriptor(path);
        }

        public override void Put(string path, object value)
        {
            throw new NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new NotSupportedException();
        }

        public override void Listen(string path)
        {
            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new NotSupportedException();
        }
    }
}
