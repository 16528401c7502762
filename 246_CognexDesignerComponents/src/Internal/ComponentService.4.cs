/*
 * Holds the project's user components as a container service that is saved under the name
 * "Components". Enabling or disabling the service sets Enabled on every registered IUserComponent
 * child. Registering a child calls its Init, and removing a child disables it after the base
 * removal runs. On start, when telemetry is on, it sends a count of children per concrete type
 * name. Initialization registers ComponentContentFactory so that saved user component content can
 * be rebuilt.
 */
using Cognex.Designer.Components.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using System;
using System.Linq;

namespace Cognex.Designer.Components.Internal
{
    /// <summary>
    /// Encapsulates the registered user components in the application.
    /// </summary>
    [TypeName("ComponentService")]
    [Layer(ApplicationLayer.DomainModel, -500000)]
    [AutoImport(ConflictResolution.ReplaceExisting)]
    public class ComponentService : ProjectComponentContainerService
    {
        #region Private Members
        /// <summary>
        /// Fetched once when the type initializes and shared by all instances of the service.
        /// </summary>
        private static readonly ITelemetryService _ts = TelemetryServiceManager.GetInstance();
        #endregion

        #region Constants
        public const string ComponentServiceName = "Components";
        #endregion

        #region Methods
        /// <summary>
        /// Returns the service name, which will be used to serialize the service.
        /// </summary>
        /// <returns>service name</returns>
        protected override string GetServiceName()
        {
            return ComponentServiceName;
        }
 
        #region Start/Stop Methods

        /// <summary>
        /// Disables all registered user components.
        /// </summary>
        protected override void OnDisabled()
        {
            foreach (var c in GetAll<IUserComponent>())
            {
                c.Enabled = false;
            }
        }

        /// <summary>
        /// Enables all registered user components.
        /// </summary>
        protected override void OnEnabled()
        {
            foreach (var c in GetAll<IUserComponent>())
            {
                c.Enabled = true;
            }
        }
        #endregion Start/Stop Methods
        #region Overridden Methods
        #region Child Operations

        /// <summary>
        /// The cast requires every registered child to implement IUserComponent; any other type
        /// throws InvalidCastException.
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);
            ((IUserComponent)component).Init();

        }
        /// <summary>
        /// For UserComponentBase children, setting Enabled to false also turns off their scripts.
        /// </summary>
        protected override void OnRemovingChild(IProjectComponent component)
        {
            base.OnRemovingChild(component);
            ((IUserComponent)component).Enabled = false;
        }
        #endregion Child Operations

        /// <summary>
        /// Starts the service.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (_ts.Enabled == false)
            { 
                return;
            }
            var dct = new System.Collections.Generic.Dictionary<String, double>();
            // Grouping makes the keys unique, so Add cannot throw, and a null FullName becomes an
            // empty key. For example, two children of type A.X and one of B.Y give {"A.X": 2,
            // "B.Y": 1}.
            foreach (var grp in ChildComponents.GroupBy(c => c.GetType().FullName ?? String.Empty))
            {
                dct.Add(grp.Key, grp.Count());
            }

            // The counts go as metrics with no string properties; the cast of null selects the
            // overload that takes the string dictionary.
            _ts.Track(ServiceName + ".Names", (System.Collections.Generic.IDictionary<string, string>)null, dct);
        }

        #endregion  //Overridden Methods 

        #endregion  //Methods
    }

    #region Declare the service in the application context
    /// <summary>
    /// Registers the component content factory on application start up.
    /// </summary>
    public class Initialization : IInitialization
    {
        bool IInitialization.Initialize()
        {
            // register the component content factory
            ProjectContentFactories.RegisterFactory(new ComponentContentFactory());

            return true;
        }
    }
    #endregion
}
