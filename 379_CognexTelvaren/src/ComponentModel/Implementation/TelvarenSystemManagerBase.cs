using System;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// System manager instances are responsible for creating other systems.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class TelvarenSystemManagerBase : TelvarenReferenceCountedComponentBase, ITelvarenSystemManager, ITelvarenSystemManagerWithRefresh
    {
        /// <summary>
        /// Constructor initializes browse name, display name and description of TelvarenSystemManagerBase
        /// </summary>
        /// <param name="browseName">Browse name of the system manager</param>
        /// <param name="displayName">Display name of the system manager</param>
        /// <param name="description">Description of the system manager</param>
        protected TelvarenSystemManagerBase(string browseName, string displayName, string description)
            : base(browseName, displayName, description)
        {
        }

        /// <summary>
        /// Determines if a connection can be made using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters used to attempt the connection, including the type</param>
        /// <param name="service">The type of service interface requested.  Specify null to determine if the object supports any service interface.</param>
        /// <returns>True if the object at the specified address has at least one of the specified simulation capabilities</returns>
        public bool CanConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            // CanConnect and BeginConnect refuse to run after disposal; Connect below makes no
            // such check.
            ThrowIfDisposed();
            return InternalCanConnect(parameters, service);
        }

        /// <summary>
        /// Called by derived classes to determine if a connection can be made using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters used to attempt the connection, including the type</param>
        /// <param name="service">The type of service interface requested</param>
        /// <returns>True if the object at the specified address has at least one of the specified simulation capabilities</returns>
        protected abstract bool InternalCanConnect(ITelvarenConnectionParameters parameters, Type service);

        /// <summary>
        /// Creates a potentially simulated instance of the object at the specified address using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters used to attempt the connection, including the type</param>
        /// <param name="service">The type of service interface requested.</param>
        /// <returns>An instance of the specified service interface type</returns>
        public object Connect(ITelvarenConnectionParameters parameters, Type service)
        {
            // No disposal check here, unlike CanConnect and BeginConnect.
            return InternalConnect(parameters, service);
        }

        /// <summary>
        /// Called by derived classes to create an instance of the object at the specified address using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters used to attempt the connection, including the type</param>
        /// <param name="service">The type of service interface requested</param>
        /// <returns>An instance of the specified service interface type</returns>
        protected abstract object InternalConnect(ITelvarenConnectionParameters parameters, Type service);

        /// <summary>
        /// Creates a potentially simulated instance of the object at the specified address using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters used to attempt the connection, including the type</param>
        /// <param name="service">The type of service interface requested.</param>
        /// <returns>An ITelvarenAsyncMethod used to track the connection</returns>
        public ITelvarenAsyncMethod BeginConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            ThrowIfDisposed();
            return InternalBeginConnect(parameters, service);
        }

        /// <summary>
        /// Called by derived classes to creates a potentially simulated instance of the object at the specified address using the specified parameters
        /// </summary>
        /// <param name="parameters">The parameters used to attempt the connection, including the type</param>
        /// <param name="service">The type of service interface requested.</param>
        /// <returns>An ITelvarenAsyncMethod used to track the connection</returns>
        protected virtual ITelvarenAsyncMethod InternalBeginConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            // By default the asynchronous connect is wrapped around the synchronous path; managers
            // that can connect truly asynchronously override this.
            return new TelvarenSynchronousConnect(this, parameters, service);
        }

        /// <summary>
        /// Gets the system type information for all systems that are supported by the manager.
        /// </summary>
        /// <returns>System type information.</returns>
        protected abstract ITelvarenSystemTypeInformation[] InternalGetSystemTypes();

        /// <summary>
        /// Gets the system type information for a specific system given the connection parameters
        /// </summary>
        /// <param name="parameters">Information necessary to determine the system for which to get type information</param>
        /// <returns>System type information</returns>
        protected abstract ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters);

        /// <summary>
        /// Determines if the system manager can successfully create an instance of a system with the specified connection string.
        /// </summary>
        /// <param name="connectionString">A connection string which identifies a system.</param>
        /// <returns>true if the system identified can be created; otherwise, false.</returns>
        public virtual bool RecognizeSystem(string connectionString)
        {
            // The raw string is parsed into an TelvarenConnectionString before the derived class
            // sees it, so overrides work on the parsed keys.
            TelvarenConnectionString conn = new TelvarenConnectionString(connectionString);
            return InternalRecognizeSystem(conn);
        }

        /// <summary>
        /// Allows derivered classes to recognize systems from a connection
        /// string in a more type safe way.
        /// 
        /// The default implementations simply throws an exception execpt
        /// in the case where you call RecognizeSystem.  This method will
        /// always return false in that case.
        /// </summary>
        /// <param name="param">the connection string</param>
        /// <returns>true if the name can be handled, false otherwise</returns>
        protected virtual bool InternalRecognizeSystem(TelvarenConnectionString param)
        {
            // The base version throws, so every caller of RecognizeSystem fails unless a derived
            // class overrides this.
            throw new NotImplementedException("This product has not yet implemented RecognizeSystem");
        }

        /// <summary>
        /// Returns a specific ITelvarenSystem from the specified connection string
        /// </summary>
        /// <param name="connectionString">A connection string which identifies a system.</param>
        /// <returns>The ITelvarenSystem object that was created</returns>
        public ITelvarenSystem GetSystem(string connectionString)
        {
            // Parsed the same way as in RecognizeSystem; creating the system is left to the
            // override.
            TelvarenConnectionString conn = new TelvarenConnectionString(connectionString);
            return InternalGetSystem(conn);
        }

        /// <summary>
        /// This method is called by the TelvarenRuntime when a system needs to be created in the
        /// TelvarenConfiguration.  If a connection tool is going to support dynamically connecting
        /// to systems, then the derived class must implement this method to return a system.
        /// </summary>
        /// <param name="param">the connection string</param>
        /// <returns>the system</returns>
        protected virtual ITelvarenSystem InternalGetSystem(TelvarenConnectionString param)
        {
            // The base version throws; managers that create systems on demand must override this.
            throw new NotImplementedException("This product has not yet implemented GetSystem");
        }

        /// <summary>
        /// Returns an array of objects which implement the 
        /// ITelvarenSystemTypeInformation interface, detailing all the possible 
        /// types of systems which may be created using this system manager.
        /// </summary>
        /// <returns>an array of system type information objects.</returns>
        public ITelvarenSystemTypeInformation[] GetSystemTypes()
        {
            // Passed straight to the derived class with no disposal check.
            return InternalGetSystemTypes();
        }

        /// <summary>
        /// Returns system type information for a specific system given the connection parameters
        /// </summary>
        /// <param name="parameters">Information necessary to determine the system type</param>
        /// <returns>System type information</returns>
        public ITelvarenSystemTypeInformation GetSystemType(ITelvarenConnectionParameters parameters)
        {
            return InternalGetSystemType(parameters);
        }

        /// <summary>
        /// Request that a system type manager refresh it's system types.
        /// </summary>
        public void RefreshSystemTypes()
        {
            // Does nothing unless a derived class overrides InternalRefreshSystemTypes.
            InternalRefreshSystemTypes();
        }

        /// <summary>
        /// Called by derived classes to request that they refresh their system types.
        /// </summary>
        protected virtual void InternalRefreshSystemTypes()
        {
            // Default Behavior - no-op.
        }
    }
}
