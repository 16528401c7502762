/*
 * Exposes a project component as a remote resource whose children are the component's named child
 * components. Listing, adding, removing and child lookup all require the wrapped component to be a
 * container, and a NotSupportedException is thrown otherwise. Get with an empty path returns the
 * whole component converted to project content, and any other path goes to the base reflection
 * handling. Put hands the content to the parent: a parent component resource adds it as a new
 * child, while the project root resource applies it to the registered component under this
 * resource's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Remoting;

namespace Cognex.Designer.WebServices.Remote.Resources.Project
{
    internal partial class ProjectComponentResource : ReflectionResource
    {
        /// <summary>
        /// The wrapped component, which every operation first resolves through
        /// ContainerForProjectComponent.
        /// </summary>
        private readonly IProjectComponent _projectComponent;

        public string[] List
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<string> names = new List<string>();

                // The loop body runs at most once because of the break, and the helper throws
                // instead of returning null. Names come back in the container's child order, with
                // duplicates kept.
                var compoMain = ContainerForProjectComponent(_projectComponent);
                while (compoMain != null)
                {
                    foreach (IProjectComponent child in compoMain.ChildComponents)
                    {
                        names.Add(child.Name);
                    }
                    break;
                }
                return names.ToArray();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ProjectContent childContent)
        {
            IProjectComponentContainer container = ContainerForProjectComponent(_projectComponent);

            // The content's type id is resolved and checked against the container before any
            // instance is created, so rejected content leaves the container unchanged.
            if (!container.CanContain(SystemTypeResolver.TypeFromName(childContent.ContentTypeId)))
            {
                throw new FormatException("TypeId of project content not understand " + childContent.ContentTypeId);
            }

            IProjectComponent child = ProjectContentFactories.CreateInstance(childContent);
            container.AddChild(child);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Get(string path)
        {
            // Only an exactly empty path selects the content snapshot, because String.Equals(null,
            // "") is false and a null path therefore goes to base.Get.
            if (String.Equals(path, string.Empty))
            {
                return ProjectContentFactories.ToContent(_projectComponent, null, true);
            }
            return base.Get(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Put(string path, object value)
        {
            // The path argument is not used. A parent component resource is tested first, so a
            // nested component's content is added to its parent's container. A value that is not
            // ProjectContent raises InvalidCastException.
            ProjectComponentResource res = Parent as ProjectComponentResource;
            if (res != null)
            {
                res.Add((ProjectContent)value);
                return;
            }

            ProjectResource projRes = Parent as ProjectResource;
            if (projRes != null)
            {
                projRes.Apply((ProjectContent) value, Name);
                return;
            }

            // Put is supported only under one of the two parent resource types above.
            throw new System.NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(string name)
        {
            IProjectComponentContainer compoMain = ContainerForProjectComponent(_projectComponent);
            // Only direct children are matched, by exact case-sensitive name. When no name
            // matches, FirstOrDefault yields null and that null is what RemoveChild receives.
            IProjectComponent child = compoMain.ChildComponents.FirstOrDefault(c => String.Equals(c.Name, name));

            // Attention wird nicht rekursiv gesucht

            compoMain.RemoveChild(child);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IRemoteResource CreateChildResource(string path)
        {
            var container = ContainerForProjectComponent(_projectComponent);
            // When no child has that name, the new resource wraps null, and any later container
            // access on it throws NotSupportedException from the helper.
            var child = FindChild(container, path);
            return new ProjectComponentResource(child, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IProjectComponent FindChild(IProjectComponentContainer container, string name)
        {
            return container.ChildComponents.FirstOrDefault(c => String.Equals(c.Name, name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IProjectComponentContainer ContainerForProjectComponent(IProjectComponent c)
        {
            IProjectComponentContainer container = c as IProjectComponentContainer;
            // A null component also fails this test and throws.
            if (!(c is IProjectComponentContainer))
            {
                throw new NotSupportedException("IProjectComponentContainer expected");
            }
            return container;
        }
    }
}
