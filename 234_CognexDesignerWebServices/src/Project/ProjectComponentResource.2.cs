/*
 * Exposes a project component as a remote resource whose child components can be listed, read,
 * added, replaced and removed by name. Get and CreateChildResource resolve a path to the
 * component's own content, a named child, or, in Get, a member found by the base class. Put writes
 * through the parent: the new content is added to a parent component or applied to the owning
 * project. List, Add, Remove and non-content child lookups first require the component to be a
 * container and throw NotSupportedException otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Remoting;

namespace Cognex.Designer.WebServices.Project
{
    internal partial class ProjectComponentResource : ReflectionResource
    {
        /// <summary>
        /// Collects child names in the order ChildComponents yields them.
        /// </summary>
        public string[] List
        {
            get
            {
                var c = new List<string>();

                var o = EnsureContainer(this.component);
                if (o == null)
                {
                    return c.ToArray();
                }

                foreach (var child in o.ChildComponents)
                {
                    c.Add(child.Name);
                }

                return c.ToArray();
            }
        }

        public void Add(ProjectContent childContent)
        {
            var container = EnsureContainer(this.component);
            // The content's type id is resolved to a runtime type so the container can reject an
            // unsupported child before any instance is built; the exception message ends with the
            // rejected id.
            if (!container.CanContain(SystemTypeResolver.TypeFromName(childContent.ContentTypeId), null))
            {
                throw new FormatException(SR.CannotContainContentType + childContent.ContentTypeId);
            }

            container.AddChild(ProjectContentFactories.CreateInstance(childContent));
        }

        /// <summary>
        /// An empty path returns this component's own content. Any other path is matched
        /// case-insensitively against child names, so "Camera1" finds "camera1", and an unmatched
        /// path falls back to the base class lookup.
        /// </summary>
        public override object Get(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (path == string.Empty)
            {
                return ProjectContentFactories.ToContent(this.component, null, true);
            }

            IProjectComponent child = null;
            var container = this.component as IProjectComponentContainer;
            if (container != null)
            {
                child = container.ChildComponents.FirstOrDefault(o => o.Name.Equals(path, StringComparison.OrdinalIgnoreCase));
            }

            if (child == null)
            {
                return base.Get(path);
            }

            return ProjectContentFactories.ToContent(child, null, true);
        }

        /// <summary>
        /// A nested component is replaced by adding the value to the parent container, and path is
        /// not used; a top-level component is applied to the project under this resource's name.
        /// </summary>
        public override void Put(string path, object value)
        {
            var parent = this.Parent as ProjectComponentResource;
            if (parent != null)
            {
                parent.Add((ProjectContent)value);
                return;
            }

            var project = this.Parent as ProjectResource;
            if (project == null)
            {
                throw new NotSupportedException();
            }

            project.Apply((ProjectContent)value, this.Name);
        }

        public void Remove(string name)
        {
            var container = EnsureContainer(this.component);
            var child = FindChildComponent(container, name);
            container.RemoveChild(child);
        }

        /// <summary>
        /// "content" in any casing yields a content resource built from the component's state at
        /// creation time.
        /// </summary>
        protected override IRemoteResource CreateChildResource(string path)
        {
            if ("content".Equals(path, StringComparison.OrdinalIgnoreCase))
            {
                return new ProjectContentResource(ProjectContentFactories.ToContent(this.component, null, true), this);
            }

            return new ProjectComponentResource(FindChildComponent(EnsureContainer(this.component), path), this);
        }

        /// <summary>
        /// Unlike Get, this match is exact and case-sensitive, so "camera1" does not find
        /// "Camera1"; it returns null when no child matches.
        /// </summary>
        private static IProjectComponent FindChildComponent(IProjectComponentContainer c, string name)
        {
            return c.ChildComponents.FirstOrDefault(o => string.Equals(o.Name, name));
        }

        private static IProjectComponentContainer EnsureContainer(IProjectComponent c)
        {
            IProjectComponentContainer o = c as IProjectComponentContainer;
            if (!(c is IProjectComponentContainer))
            {
                throw new NotSupportedException(SR.ParentIsNotContainer);
            }

            return o;
        }
    }
}
