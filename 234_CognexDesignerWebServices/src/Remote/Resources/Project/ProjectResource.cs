/*
 * Serves as the root of the project resource tree and is exported through System.Composition as an
 * IRemoteResource. A child path is looked up in the host register, and the project component found
 * there is wrapped in a ProjectComponentResource. Apply is the route by which a top-level
 * component resource's Put writes content back to the registered component. The other verb
 * handlers throw NotImplementedException.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.WebServices.Remote.Resources.Resources;
using Cognex.Remoting;
using Cognex.Remoting.Resources;

namespace Cognex.Designer.WebServices.Remote.Resources.Project
{
    [Export(typeof(IRemoteResource))]
    internal class ProjectResource : BaseResourceTree
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Apply(ProjectContent content, string path)
        {
            // A path that is not registered, or that names a component that is not an
            // IProjectComponentRoot, makes Apply do nothing and report nothing.
            IProjectComponentRoot comp = Host.Register.GetComponent(path) as IProjectComponentRoot;
            if (comp != null)
            {
                comp.Apply(content, LargeObjectConverters.DefaultLargeObjectTable);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Put(string path, object value)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Post(string path, object[] args)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Get(string path)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Listen(string path)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Unlisten(string path)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IRemoteResource CreateChildResource(string path)
        {
            // A path that does not resolve to a project component fails the request here, so a
            // component resource created at this level never wraps null.
            var c = Host.Register.GetComponent(path) as IProjectComponent;
            if (c == null)
            {
                throw new NullReferenceException();
            }
            return new ProjectComponentResource(c, this);
        }
    }
}
