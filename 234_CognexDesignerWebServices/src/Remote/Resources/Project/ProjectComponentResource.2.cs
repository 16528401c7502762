/*
 * Exposes a project component that holds child components as a remote resource, with operations to
 * list child names, add children built from content descriptions, remove a child by name and
 * resolve child paths to nested resources. Each operation first turns the wrapped Data into a
 * container through a helper that throws when it is not one. Get with an empty path returns the
 * component itself as content. Put hands the value to the parent resource.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core;
using Cognex.Remoting;
using Cognex.Designer.Core.Project;
using System.Collections;

namespace Cognex.Designer.WebServices.Remote.Resources.Project
{
    internal partial class ProjectComponentResource : ReflectionResource
    {
        public string[] List
        {
            get
            {
                List<string> result = new List<string>();
                // Throws NotSupportedException when Data is not a container, so listing a leaf
                // fails instead of returning an empty array.
                IProjectComponentContainer pcc = getProjectComponentContainer(Data);
                using (IEnumerator<IProjectComponent> i = pcc.ChildComponents.GetEnumerator())
                {
                    while (i.MoveNext())
                    {
                        IProjectComponent current = (IProjectComponent)i.Current;
                        result.Add(current.Name);
                    }
                }

                return result.ToArray();
            }
        }

        public void Add(ProjectContent childContent)
        {
            IProjectComponentContainer container = getProjectComponentContainer(Data);
            // The type id is resolved and checked before any instance is created, so an
            // unsupported type is rejected with the id appended to the message.
            if (!container.CanContain(SystemTypeResolver.TypeFromName(childContent.ContentTypeId)))
                throw new FormatException(string.Concat(Cognex.Project.Resources.Strings.ERROR_CANNOT_CREATE_ELEMENT_IN_CONTAINER, childContent.ContentTypeId));

            container.AddChild(ProjectContentFactories.CreateInstance(childContent));
        }

        public void Remove(string name)
        {
            object proj = getProjectComponentContainer(Data);
            // When no child has this name, find is null and null is passed to RemoveChild.
            IProjectComponent find = getProjectComponent((IProjectComponentContainer)proj, name);
            ((IProjectComponentContainer)proj).RemoveChild(find);
        }

        public override object Get(string path)
        {
            // An empty path means the component itself, converted to content; any other path goes
            // to the base reflection lookup.
            return string.Equals(path, string.Empty) ? ProjectContentFactories.ToContent((IProjectComponent)Data, null, true) : base.Get(path);
        }


        public override void Put(string path, object value)
        {
            switch (path)
            {
                default:
                    // The path is ignored. The value is added to a parent component, or applied to
                    // a parent project under this resource's Name.
                    ProjectComponentResource pdr = Parent as ProjectComponentResource;
                    if (pdr != null)
                        pdr.Add((ProjectContent)value);
                    else
                    {
                        var pr = Parent as ProjectResource;
                        if (pr != null)
                            pr.Apply((ProjectContent)value, Name);
                        else
                            throw new NotImplementedException();
                    }
                    break;
            }
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            return new ProjectComponentResource(getProjectComponent(getProjectComponentContainer(Data), path), this);
        }

        private static IProjectComponent getProjectComponent(IProjectComponentContainer c, string name)
        {
            // Names match exactly and case-sensitively, and the first match wins when names
            // repeat.
            return c.ChildComponents.FirstOrDefault(obj => string.Equals(obj.Name, name));
        }

        private static IProjectComponentContainer getProjectComponentContainer(IProjectComponent c)
        {
            IProjectComponentContainer pcc = c as IProjectComponentContainer;
            // This test matches the as-cast above, so pcc is non-null whenever it passes.
            if (!(c is IProjectComponentContainer))
                throw new NotSupportedException(Cognex.Designer.WebServices.Properties.Strings.ERROR_THE_OBJECT_BEING_ACCESSED_IS_NOT_A_CONTAINER);
            return pcc;
        }
    }
}
