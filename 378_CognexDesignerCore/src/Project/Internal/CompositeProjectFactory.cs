/*
 * Turns a tree of project components into a matching tree of ProjectContent and back. Each node is
 * handled by the first factory in the array whose CanCreate accepts its type, or by the default
 * factory when none does. The composite walks the children itself, recursing into ChildComponents
 * when saving and into SubContents when loading. Every node of the tree gets the same large object
 * table.
 */
using System;
using System.Linq;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Core.Project.Internal
{
    internal class CompositeProjectFactory : IProjectContentFactory
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(CompositeProjectFactory));
        
        private readonly IProjectContentFactory[] _factories;
        private readonly IProjectContentFactory defaultFactory;

        public CompositeProjectFactory(IProjectContentFactory[] factories, IProjectContentFactory defaultFactory)
        {
            _factories = factories;
            this.defaultFactory = defaultFactory;
        }

        private IProjectContentFactory FindByType(Type t)
        {
            return _factories.FirstOrDefault(f => f.CanCreate(t)) ?? defaultFactory;
        }

        #region IProjectContentFactory Members

        public bool CanCreate(Type type)
        {
            // Also true when only the default factory accepts the type.
            return _factories.Any(f => f.CanCreate(type)) || defaultFactory.CanCreate(type);
        }

        public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable externalObjects = null)
        {
            var content = FindByType(component.GetType()).ToContent(component, externalObjects);
            
            var container = component as IProjectComponentContainer;
            if (container != null)
            {
                foreach (var child in container.ChildComponents)
                {
                    // Child contents are appended in ChildComponents order, after any entries the
                    // chosen factory already added.
                    content.SubContents.Add(ToContent(child, externalObjects));
                }
            }
            return content;
        }

        public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable externalObjects = null)
        {
            // The concrete type is resolved by name from the content's stored ContentTypeId, and
            // that type selects the factory that builds this node.
            var instance = FindByType(Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeFromName(content.ContentTypeId)).CreateInstance(content, externalObjects);
           
            foreach (var sc in content.SubContents)
            {
                // If the created instance is not a container, its sub contents are skipped without
                // error.
                var ic = instance as IProjectComponentContainer;
                if (ic != null)
                {
                    try
                    {
                        ic.AddChild(CreateInstance(sc, externalObjects));
                    }
                    catch (AbortStartupException)
                    {
                        // AbortStartupException is let through, so a request to abort startup
                        // stops the whole load.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure drops only this child and logs a warning with its path
                        // and type id; its siblings still load.
                        logger.WarnException(String.Format("Failed to create sub project {0} {1}", sc.ContentPath, sc.ContentTypeId), ex);
                    }
                }
            }
            return instance;
        }

        #endregion
    }
}
