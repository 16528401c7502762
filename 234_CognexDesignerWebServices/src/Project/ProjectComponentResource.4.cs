namespace Cognex.Designer.WebServices.Project
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Remoting;

    /// <summary>
    /// This is a resource to handle project components in a client server architecture.
    /// </summary>
    internal partial class ProjectComponentResource : ReflectionResource
    {
        /// <summary>
        /// Gets a list of the names of child components of this resource.
        /// Throws <see cref="NotSupportedException"/> if not a <see cref="IProjectComponentContainer"/>.
        /// </summary>
        /// <value>The list of names.</value>
        /// <remarks>Property is named "List" because that is the name expected by the TCP web server.
        /// <para>By convention, means to list the resources represented in <see cref="IProjectComponentContainer.ChildComponents"/>.</para></remarks>
        public string[] List
        {
            get
            {
                IProjectComponentContainer container = CheckContainer(this.component);
                if (container == null)
                {
                    return new string[0];
                }

                // Names are copied in the order of ChildComponents, and duplicates are kept as
                // they are.
                List<string> names = new List<string>();

                foreach (IProjectComponent child in container.ChildComponents)
                {
                    names.Add(child.Name);
                }

                return names.ToArray();
            }
        }

        /// <summary>
        /// Adds the specified child project component to the project component.
        /// </summary>
        /// <param name="childContent">Child project content object to add.</param>
        /// <remarks>This method is named "Add" because that is the name expected by the TCP web server.
        /// <para>By convention, means to add the value in <see cref="IProjectComponentContainer.AddChild"/>.</para></remarks>
        public void Add(ProjectContent childContent)
        {
            IProjectComponentContainer container = CheckContainer(this.component);
            Type type = SystemTypeResolver.TypeFromName(childContent.ContentTypeId);
            // The child type is checked before any instance is created, so content the container
            // cannot hold is rejected without being built.
            if (!container.CanContain(type, null))
            {
                throw new FormatException("Container is not legal for child type " + childContent.ContentTypeId);
            }

            container.AddChild(ProjectContentFactories.CreateInstance(childContent));
        }

        /// <summary>
        /// Sets the specified path to a new value, depending on type of parent resource.
        /// </summary>
        /// <param name="path">Path of new value.</param>
        /// <param name="value">New value.</param>
        /// <exception cref="NotSupportedException">Attempt to set an unsupported property type.</exception>
        public override void Put(string path, object value)
        {
            // A top-level component is replaced by having the project apply the content under this
            // resource's name. The value must be a ProjectContent, or the cast throws
            // InvalidCastException.
            if ((this.Parent as ProjectResource) != null)
            {
                ProjectResource parentProject = this.Parent as ProjectResource;
                parentProject.Apply((ProjectContent)value, this.Name);
                return;
            }

            // A component nested under another component is stored by adding the content to the
            // parent container as a new child, not by replacing this component.
            if ((this.Parent as ProjectComponentResource) != null)
            {
                ProjectComponentResource parentComponent = this.Parent as ProjectComponentResource;
                parentComponent.Add((ProjectContent)value);
                return;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the specified component name from the project component.
        /// </summary>
        /// <remarks>This method is named "Remove" because that is the name expected by the TCP web server.
        /// <para>By convention, means to remove the value in <see cref="IProjectComponentContainer.RemoveChild"/>.</para></remarks>
        /// <param name="name">Name of the project component to remove.</param>
        public void Remove(string name)
        {
            IProjectComponentContainer container = CheckContainer(this.component);
            // FindChild returns null for an unknown name, and that null is passed on to
            // RemoveChild.
            IProjectComponent child = FindChild(container, name);
            container.RemoveChild(child);
        }

        /// <summary>
        /// Creates a special child resource indicated by the specified path.
        /// </summary>
        /// <param name="path">Path of child resource.</param>
        /// <returns>Resource indicated by the path.</returns>
        protected override IRemoteResource CreateChildResource(string path)
        {
            // "Content" and "ChildComponents" are checked before child names, so a child with one
            // of these names, in any letter case, cannot be opened by name.
            if ("Content".Equals(path, StringComparison.OrdinalIgnoreCase))
            {
                // Special child resource that wraps a ProjectContent object.
                return new ProjectContentResource(ProjectContentFactories.ToContent(this.component, (ILargeObjectTable)null, true), this);
            }

            if ("ChildComponents".Equals(path, StringComparison.OrdinalIgnoreCase))
            {
                return new ProjectContentResource(ProjectContentFactories.ToContent(this.component, (ILargeObjectTable)null, true), this);
            }

            // Any other path is treated as the exact child name. A name with no match yields a
            // resource wrapping null.
            return new ProjectComponentResource(FindChild(CheckContainer(this.component), path), this);
        }

        /// <summary>
        /// Matches names by ordinal, case-sensitive comparison, and returns null when no child has
        /// the name, so a missing name reaches callers as null.
        /// </summary>
        private static IProjectComponent FindChild(IProjectComponentContainer container, string name)
        {
            return container.ChildComponents.FirstOrDefault(c => string.Equals(c.Name, name));
        }

        /// <summary>
        /// Throws rather than returning null whenever the component is not a container, so callers
        /// never see a null result from this method.
        /// </summary>
        private static IProjectComponentContainer CheckContainer(IProjectComponent c)
        {
            IProjectComponentContainer container = c as IProjectComponentContainer;
            if (!(c is IProjectComponentContainer))
            {
                throw new NotSupportedException("Project component is not a container.");
            }

            return container;
        }
    }
}
