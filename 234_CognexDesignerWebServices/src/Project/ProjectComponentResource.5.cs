/*
 * Exposes a project component through the remoting resource tree, so clients can read its content,
 * list and fetch its children, and add or remove them. Reads go through Get and
 * CreateChildResource, which turn components into ProjectContent with ProjectContentFactories.
 * Writes arrive through Put, which hands the value to the parent resource. Most members first pass
 * the wrapped component through GetParent, so they need that component to be a container.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Remoting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.WebServices.Project
{
    internal partial class ProjectComponentResource : ReflectionResource
    {
        /// <summary>
        /// The wrapped component. It is readonly, so every member works on the one set at
        /// construction.
        /// </summary>
        private readonly IProjectComponent _component;

        /// <summary>
        /// Returns child names in the container's own order. The array is empty when there are no
        /// children, and GetParent throws when the component is not a container.
        /// </summary>
        public string[] List
        {
            get
            {
                var childList = new List<string>();
                var container = GetParent(_component);
                if (container != null)
                {
                    foreach (var child in container.ChildComponents)
                    {
                        childList.Add(child.Name);
                    }
                }
                return childList.ToArray();
            }
        }

        public void Add(ProjectContent childContent)
        {
            var container = GetParent(_component);
            var type = SystemTypeResolver.TypeFromName(childContent.ContentTypeId);
            // The container decides from the resolved type whether it accepts the child. A refusal
            // throws FormatException before any instance is created.
            if (!container.CanContain(type, null))
            {
                throw new FormatException("Can't add child to container of type : " + childContent.ContentTypeId);
            }

            container.AddChild(ProjectContentFactories.CreateInstance(childContent));
        }

        public override object Get(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));
            if (path == string.Empty)
            {
                return ProjectContentFactories.ToContent(_component, null, true);
            }

            var container = _component as IProjectComponentContainer;
            // Names match here without regard to case, so "camera" finds "Camera". When nothing
            // matches, or the component is not a container, the base class lookup answers instead.
            IProjectComponent child = (container == null) ? null : System.Linq.Enumerable.FirstOrDefault<IProjectComponent>(container.ChildComponents, c => string.Equals(c.Name, path, StringComparison.OrdinalIgnoreCase));

            if (child == null)
            {
                return base.Get(path);
            }
            return ProjectContentFactories.ToContent(child, null, true);
        }

        public override void Put(string path, object value)
        {
            // The value goes to the parent resource. A component parent adds it as a new child of
            // its own container, a project root applies it under this resource's Name, and any
            // other parent is refused.
            switch (Parent)
            {
                case ProjectComponentResource resource:
                    resource.Add((ProjectContent)value);
                    break;
                case ProjectResource projectResource:
                    // The project root applies the content instead of adding it
                    projectResource.Apply((ProjectContent)value, Name);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public void Remove(string name)
        {
            var component = GetParent(_component);
            var oldChild = GetChild(component, name);
            component.RemoveChild(oldChild);
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            if ("Content".Equals(path, StringComparison.OrdinalIgnoreCase))
            {
                return new ProjectContentResource((ProjectContent)ProjectContentFactories.ToContent(_component, null, true), this);
            }

            if ("List".Equals(path, StringComparison.OrdinalIgnoreCase))
            {
                return new ProjectContentResource((ProjectContent)ProjectContentFactories.ToContent(_component, null, true), this);
            }

            // Any other path names a child, which is wrapped with this resource as its parent.
            return new ProjectComponentResource(GetChild(GetParent(_component), path), this);
        }

        private static IProjectComponent GetChild(IProjectComponentContainer c, string o)
        {
            // The comparison here is exact and case-sensitive, and the result is null when no
            // child has the name.
            return System.Linq.Enumerable.FirstOrDefault<IProjectComponent>(c.ChildComponents, childComponent => string.Equals((string)childComponent.Name, o));
        }

        private static IProjectComponentContainer GetParent(IProjectComponent c)
        {
            // Casts the given component itself, not its owner, and throws NotSupportedException
            // when it is not a container.
            var container = c as IProjectComponentContainer;
            if (!(c is IProjectComponentContainer))
            {
                throw new NotSupportedException("The containing component does not implement the ProjectComponentContainer interface!");
            }
            return container;
        }
    }
}
