/*
 * Exposes the registered project components as a remote resource named Schema.ProjectResource. Get
 * returns one of three things: a combined snapshot of every project root for an empty path, the
 * root names for the CreateNewProject path, or the content of the component registered at a
 * trimmed path. CreateChildResource wraps a component at a path in a ProjectComponentResource that
 * has this resource as its parent. Apply pushes content into a root component. Listen, Post, Put
 * and Unlisten all throw NotSupportedException.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Remoting;
using Cognex.Designer.Core.Internal;
using System.Composition;

namespace Cognex.Designer.WebServices.Project
{
    [Export(typeof(IRemoteResource))]
    internal class ProjectResource : BaseResourceTree
    {
        /// <summary>
        /// Holds components by path and answers type queries, and is the source for every lookup
        /// here.
        /// </summary>
        private readonly IRegister _register;
        private readonly IProjectSource _projectSource;

        [ImportingConstructor]
        public ProjectResource(IRegister register, IProjectSource projectSource)
        {
            _register = register;
            _projectSource = projectSource;
            Name = Schema.ProjectResource;
        }

        /// <summary>
        /// Only a component that is an IProjectComponentRoot receives the content, using the
        /// default large object table; any other component at the path is ignored without error.
        /// </summary>
        public void Apply(ProjectContent content, string path)
        {
            if (_register.GetComponent(path) is IProjectComponentRoot projectComponentRoot)
                projectComponentRoot.Apply(content, LargeObjectConverters.DefaultLargeObjectTable);
        }

        public override object Get(string path)
        {
            // Null is rejected up front, because the empty string has its own meaning below.
            if (path == null) throw new ArgumentNullException("path");

            if (path == string.Empty)
            {
                // The snapshot's path and type id are both the schema name, with one subcontent
                // for each root component.
                var result = new ProjectContent();
                result.ContentPath = Schema.ProjectResource;
                result.ContentTypeId = Schema.ProjectResource;

                foreach (var subcontent in _register.FindComponents(typeof(IProjectComponentRoot)).OfType<IProjectComponentRoot>().Select(r => r.ToContent(null, true)))
                    result.SubContents.Add(subcontent);

                return result;
            }

            // The comparison ignores case and runs before trimming, so "createnewproject" matches
            // but "CreateNewProject/" falls through to the register lookup.
            if (path.Equals(Schema.CreateNewProject, StringComparison.OrdinalIgnoreCase))
            {
                return _register.FindComponents(typeof(IProjectComponentRoot))
                         .OfType<IProjectComponentRoot>()
                         .Select(r => r.Name)
                         .ToArray();
            }

            // Only trailing separators are stripped, so "Root/Cam1//" becomes "Root/Cam1" and
            // leading slashes stay.
            path = path.TrimEnd('\\','/');

            if (_register.Exists(path))
            {
                return _register.GetComponent(path).ToContent(null, true);
            }

            throw new System.NotSupportedException("No component at specified path");
        }

        public override void Listen(string path)
        {
            throw new System.NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new NotSupportedException();
        }

        public override void Put(string path, object value)
        {
            throw new System.NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The path goes to the register untrimmed; a path whose component is not an
        /// IProjectComponent ends in a thrown NullReferenceException.
        /// </summary>
        protected override IRemoteResource CreateChildResource(string path)
        {
            if (_register.GetComponent(path) is IProjectComponent component)
            {
                return new ProjectComponentResource(component, this); ;
            }

            throw new NullReferenceException();
        }
    }
}
