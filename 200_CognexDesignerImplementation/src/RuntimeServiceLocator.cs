/*
 * Resolves services and components from a System.Composition container built from a fixed set of
 * assemblies. The constructor rejects duplicate assemblies and registers export conventions on a
 * ConventionBuilder. The container is only created the first time Host is read, so a derived class
 * can add conventions through the protected ConventionBuilder property before any lookup. Every
 * lookup method forwards to that one shared CompositionHost, and Dispose releases it only if it
 * was built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Composition;
using System.Composition.Convention;
using System.Composition.Hosting;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Implementation
{
    public class RuntimeServiceLocator : IServiceLocator, IDisposable
    {
        private readonly ContainerConfiguration configuration = new ContainerConfiguration();
        private readonly ConventionBuilder conventionBuilder = new ConventionBuilder();
        private readonly Assembly[] searchAssemblies;
        private CompositionHost host;

        public RuntimeServiceLocator(IEnumerable<Assembly> assemblies)
        {
            // An array is used as given; any other sequence is copied into an array once so it is
            // not enumerated again.
            this.searchAssemblies = assemblies as Assembly[] ?? assemblies.ToArray();
            // Uses default Assembly equality. For example, [A, B, A] gives 3 against 2 distinct,
            // so the message names A.
            if (this.searchAssemblies.Count() != this.searchAssemblies.Distinct().Count())
            {
                var error = this.searchAssemblies.GroupBy(a => a)
                                                 .Where(g => g.Count() > 1)
                                                 .Select(g => g.Key.GetName().Name);

                throw new Exception("Duplicate Default Applications:" + string.Join(", ", error));
            }

            // Application services are shared, one instance per container. They are exported under
            // each interface except IApplicationService. They are also exported under
            // IApplicationService with Layer, LoadOrder and Type metadata. A type without
            // LayerAttribute gets ApplicationLayer.Default and load order 0.0.
            conventionBuilder.ForTypesDerivedFrom<IApplicationService>()
                             .Shared()
                             .ExportInterfaces(t => t != typeof(IApplicationService))
                             .Export<IApplicationService>(builder => builder.AddMetadata("Layer", t => Attribute.IsDefined(t, typeof(LayerAttribute)) ? t.GetCustomAttribute<LayerAttribute>().Layer : ApplicationLayer.Default)
                                                                               .AddMetadata("LoadOrder", t => Attribute.IsDefined(t, typeof(LayerAttribute)) ? t.GetCustomAttribute<LayerAttribute>().LoadOrder : 0.0)
                                                                               .AddMetadata("Type", t => t));

            // Components are exported under their own type. A missing DisplayName, Category or
            // Description attribute yields an empty string, so that metadata is never null.
            conventionBuilder.ForTypesDerivedFrom<IApplicationComponent>().Export(builder => builder.AddMetadata("DisplayName", t => t.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? string.Empty)
                                                                                                  .AddMetadata("Category", t => t.GetCustomAttribute<CategoryAttribute>()?.Category ?? string.Empty)
                                                                                                  .AddMetadata("Description", t => t.GetCustomAttribute<DescriptionAttribute>()?.Description ?? string.Empty)
                                                                                                  .AddMetadata("Type", t => t));

            // IInitialization types are exported under that interface, while IDefaultExport types
            // are exported under their concrete type.
            conventionBuilder.ForTypesDerivedFrom<IInitialization>().Export<IInitialization>();
            conventionBuilder.ForTypesDerivedFrom<IDefaultExport>().Export();
        }

        /// <summary>
        /// Conventions added here only count if added before Host is first read, because the
        /// container is built only once.
        /// </summary>
        protected ConventionBuilder ConventionBuilder
        {
            get
            {
                return this.conventionBuilder;
            }
        }

        protected CompositionHost Host
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the container
                // exists, and the inner check stops two threads from both building it.
                if (this.host is null)
                {
                    lock (this.configuration)
                    {
                        if (this.host is null)
                        {
                            this.configuration.WithAssemblies(this.searchAssemblies, this.conventionBuilder);
                            this.host = this.configuration.CreateContainer();
                        }
                    }
                }

                return this.host;
            }
        }

        public T GetInstance<T>(string contractName = null)
        {
            // GetExport throws when nothing matches, while the OrDefault variants below return
            // default instead. A null contractName selects the unnamed contract.
            return this.Host.GetExport<T>(contractName);
        }

        public object GetInstance(Type type, string contractName = null)
        {
            return this.Host.GetExport(type, contractName);
        }

        public T GetInstanceOrDefault<T>(string contractName = null)
        {
            return this.Host.TryGetExport<T>(contractName, out var export) ? export : default(T);
        }

        public object GetInstanceOrDefault(Type type, string contractName = null)
        {
            return this.Host.TryGetExport(type, contractName, out var export) ? export : default(object);
        }

        public IEnumerable<T> GetInstances<T>(string contractName = null)
        {
            // Returns every matching export, which can be an empty sequence.
            return this.Host.GetExports<T>(contractName);
        }

        public IEnumerable GetInstances(Type type, string contractName = null)
        {
            return this.Host.GetExports(type, contractName);
        }

        public void Dispose()
        {
            // If Host was never read, no container exists, and none is created just to be
            // disposed.
            var hostToDispose = host;
            if (hostToDispose is null)
            {
                return;
            }

            hostToDispose.Dispose();
        }
    }
}
