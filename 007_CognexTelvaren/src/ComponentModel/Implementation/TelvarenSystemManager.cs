/*
 * Aggregates every registered system manager type behind one manager: the private constructor
 * instantiates each concrete type from TelvarenApplication.SystemManagerTypes, records the modules
 * of those that fail, and caches the combined system types. Connection, type lookup and plug-in
 * calls are forwarded to the inner managers in list order, and the first one that accepts wins.
 * Discovery and boot-detection services are built lazily by GetService as reference-counted
 * wrappers that merge the matching services of every inner manager. Dispose releases the inner
 * managers, after which most members throw or return empty results.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// TelvarenSystemManager provides access to all TELVAREN Systems.
	/// </summary>
	internal class TelvarenSystemManager: TelvarenSystemManagerBase, ITelvarenPlugIn, ITelvarenSystemManagerWithLoadFailureDetection
	{
		static TelvarenSystemManager()
		{
			// Reads two counter properties only to force their classes to initialize along with
			// this type; the values are discarded.
			object obj = TelvarenPerformanceCounters.GCCount;
			obj = TelvarenDrawingPerformanceCounters.Image;
		}
		private List<ITelvarenSystemManager> _managers;
		private readonly List<string> _failedSystemManagers = new List<string>();
        private ITelvarenSystemTypeInformation[] _systemTypes;
		private TelvarenSystemManagerDiscovery _discoveryService;
		private TelvarenSystemManagerBootDetection _bootDetectService;

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		private TelvarenSystemManager()
			: base("TelvarenSystemManager", "TELVAREN System manager", "Provides access to all TELVAREN systems.")
		{
			//enumerate all of the registered system manager types
            _managers = new List<ITelvarenSystemManager>();
		    _failedSystemManagers.Clear();
		    
			//instanitate the product types and add them to the collection
            foreach (Type type in TelvarenApplication.SystemManagerTypes)
            {
                // Skipping this type itself avoids recursive construction, and abstract types
                // cannot be created by Activator.
                if (type == typeof(TelvarenSystemManager) || type.IsAbstract)
                    continue;
                try
                {
                	if (TelvarenTrace.Switch.Level>TelvarenTraceLevels.Verbose)
                		TelvarenTrace.TraceInfo("TelvarenSystemManager attempting to instantiate {0}...", type.FullName, type.ToString());
                    _managers.Add((ITelvarenSystemManager)Activator.CreateInstance(type));
                }
                catch (Exception)
                {
                    // A failing type is recorded by its module file name and otherwise ignored, so
                    // one broken adapter does not stop the others from loading; two failing types
                    // in the same module add that name twice.
                    _failedSystemManagers.Add(type.Assembly.ManifestModule.Name);
                    continue;
                }

                if (TelvarenTrace.Switch.Level>TelvarenTraceLevels.Verbose)
                	TelvarenTrace.TraceInfo("Successfully instantiated {0}.", type.FullName);
            }

			// At least one inner manager must load, otherwise the aggregate has nothing to
			// delegate to.
			if (_managers.Count == 0)
				throw new TelvarenConfigurationException("No System Manager Types Found!", string.Empty);

			List<ITelvarenSystemTypeInformation> tmp = new List<ITelvarenSystemTypeInformation>();
			// The cached types are flattened in manager order, so types from the first loaded
			// manager come first.
			foreach (ITelvarenSystemManager manager in _managers)
			{
				tmp.AddRange(manager.GetSystemTypes());
			}
			_systemTypes = tmp.ToArray();
		}

		/// <summary>
		/// Gets a service provided by this component.
		/// </summary>
		/// <param name="serviceType"/>
		/// <returns/>
		public override object GetService(Type serviceType)
		{
			if (serviceType == typeof(ITelvarenSystemDiscoveryService) || 
                serviceType == typeof(ITelvarenRemoteSystemDiscoveryService))
			{
				// The cached wrapper is reused until it is disposed; both discovery interfaces
				// return the same object.
				if (_discoveryService == null || _discoveryService.IsDisposed)
				{
					_discoveryService = new TelvarenSystemManagerDiscovery(_managers);
				}
				((ITelvarenReferenceCount)_discoveryService).AddReference();
				return _discoveryService;
			}

			if (serviceType == typeof(ITelvarenSystemBootDetectionService))
			{
				if (_bootDetectService == null || _bootDetectService.IsDisposed)
				{
					_bootDetectService = new TelvarenSystemManagerBootDetection(_managers);
				}
				((ITelvarenReferenceCount)_bootDetectService).AddReference();
				return _bootDetectService;
			}

			return base.GetService(serviceType);
		}

		/// <summary>
		/// Disposes of resources used by this instance.
		/// </summary>
		/// <param name="disposing"/>
		protected override void Dispose(bool disposing)
		{
			// Only the references are dropped here; the wrappers stay alive for callers still
			// holding references.
			_discoveryService = null;
			_bootDetectService = null;

			if (_managers != null)
			{
				foreach (ITelvarenSystemManager mgr in _managers)
				{
					// Exceptions from one manager are swallowed so the remaining managers are
					// still disposed.
					try
					{
						mgr.Dispose();
					}
					catch (Exception)
					{
					}
				}
				_managers = null;
			}
			base.Dispose(disposing);
		}

		#region TelvarenSystemManagerBase Members

		protected override bool InternalCanConnect(
			ITelvarenConnectionParameters parameters,
			Type service)
		{
			ThrowIfDisposed();

			// True as soon as any inner manager accepts the parameters for the service.
			foreach (ITelvarenSystemManager mgr in _managers)
			{
				if (mgr.CanConnect(parameters, service))
					return true;
			}

			return false;
		}

		protected override object InternalConnect(
			ITelvarenConnectionParameters parameters,
			Type service)
		{
			ThrowIfDisposed();

			ITelvarenSystemManager use = null;
			// The first manager in list order that accepts is used, even if later ones could also
			// connect.
			foreach (ITelvarenSystemManager mgr in _managers)
			{
				if (mgr.CanConnect(parameters, service))
				{
					use = mgr;
					break;
				}
			}

			if (use != null)
			{
				return use.Connect(parameters, service);
			}
			else
			{
				// No manager accepts, so a warning is traced and null is returned instead of an
				// exception.
				TelvarenTrace.TraceWarning("Specified address does not support the requested service.");
				return null;
			}
		}

		protected override ITelvarenAsyncMethod InternalBeginConnect(
			ITelvarenConnectionParameters parameters,
			Type service)
		{
			ThrowIfDisposed();

			foreach (ITelvarenSystemManager mgr in _managers)
			{
				if (mgr.CanConnect(parameters, service))
				{
					return mgr.BeginConnect(parameters, service);
				}
			}

			// Failure is reported through the returned async object rather than thrown, so callers
			// see it when they complete the call.
			return new TelvarenAsyncMethodError(new TelvarenInvalidAddressException(parameters.Address));
		}

		protected override ITelvarenSystemTypeInformation[] InternalGetSystemTypes()
		{
			ThrowIfDisposed();

			return _systemTypes;
		}

		protected override ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters)
		{
			// Returns the first non-null answer in manager order, or null when no manager knows
			// the parameters.
			foreach (ITelvarenSystemManager mgr in _managers)
			{
				ITelvarenSystemTypeInformation info = mgr.GetSystemType(parameters);
				if (info != null) return info;
			}

			return null;
		}

		/// <summary>
		/// Refreshes the list of system types.
		/// </summary>
		protected override void InternalRefreshSystemTypes()
		{
			List<ITelvarenSystemTypeInformation> tmp = new List<ITelvarenSystemTypeInformation>();
			foreach (ITelvarenSystemManager manager in _managers)
			{
				// Managers without refresh support contribute their current types unchanged.
				if (manager as ITelvarenSystemManagerWithRefresh != null)
					(manager as ITelvarenSystemManagerWithRefresh).RefreshSystemTypes();
				tmp.AddRange(manager.GetSystemTypes());
			}
			// The cached array is replaced as a whole, so arrays handed out earlier keep the old
			// contents.
			_systemTypes = tmp.ToArray();
		}

		#endregion

		#region ITelvarenSystemManagerWithLoadFailureDetection implementation

		string[] ITelvarenSystemManagerWithLoadFailureDetection.UnloadableAdapters
		{
			// A copy is returned, so callers cannot alter the recorded failures.
			get { return _failedSystemManagers.ToArray(); }
		}

		#endregion //ITelvarenSystemManagerWithLoadFailureDetection implementation

		#region ITelvarenPlugIn Members

		ITelvarenPlugInAction[] ITelvarenPlugIn.Actions
		{
			get
			{
				// After disposal an empty array is returned instead of touching the released
				// managers.
				if (IsDisposed||_managers==null)
					return new ITelvarenPlugInAction[0];
				
				List<ITelvarenPlugInAction> all = new List<ITelvarenPlugInAction>();
				foreach (ITelvarenSystemManager manager in _managers)
				{
					// Actions are merged from every inner manager that exposes a plug-in service;
					// others contribute nothing.
					ITelvarenPlugIn plugin = manager.GetService(typeof(ITelvarenPlugIn)) as ITelvarenPlugIn;
					if (plugin != null)
					{
						all.AddRange(plugin.Actions);
					}
				}
				return all.ToArray();
			}
		}

		ICloneable ITelvarenPlugIn.Settings
		{
			get
			{
				return null;
			}
			set
			{
				//not much to do
			}
		}

		int ITelvarenPlugIn.PerformAction(string name, TelvarenPlugInUsage usage, TelvarenPlugInContext context)
		{
			// The result is the sum of the counts reported by each inner plug-in, e.g. 2 and 1
			// give 3.
			int count = 0;
			foreach (ITelvarenSystemManager manager in _managers)
			{
				ITelvarenPlugIn plugin = manager.GetService(typeof(ITelvarenPlugIn)) as ITelvarenPlugIn;
				if (plugin != null)
					count += plugin.PerformAction(name, usage, context);
			}
			return count;
		}

		void ITelvarenPlugIn.SaveSettings()
		{
			//not much to do...
		}

		#endregion

		#region Nested type: TelvarenSystemManagerBootDetection

		private class TelvarenSystemManagerBootDetection : TelvarenReferenceCountBase, ITelvarenSystemBootDetectionService
		{
			private TelvarenSystemInformationEventHandler _systemBootDetected;
			private List<ITelvarenSystemBootDetectionService> _sysDetects = new List<ITelvarenSystemBootDetectionService>();

			/// <summary>
			/// Wraps the boot-detection service of each inner manager that provides one; managers
			/// returning null are left out.
			/// </summary>
			public TelvarenSystemManagerBootDetection(List<ITelvarenSystemManager> managers)
			{
				_sysDetects = new List<ITelvarenSystemBootDetectionService>();
				foreach (ITelvarenSystemManager manager in managers)
				{
					ITelvarenSystemBootDetectionService d =
							(ITelvarenSystemBootDetectionService) manager.GetService(typeof(ITelvarenSystemBootDetectionService));
					if (d != null)
					{
						_sysDetects.Add(d);
					}
				}
			}

			#region ITelvarenSystemBootDetection Members

			public event TelvarenSystemInformationEventHandler SystemBootDetected
			{
				add
				{
					// The delegate is kept locally and also attached to each inner service, so
					// every inner service raises it directly.
					_systemBootDetected += value;
					// Each subscriber is hooked into every inner service, so each boot notice
					// reaches all subscribers.
					foreach (ITelvarenSystemBootDetectionService sysDetect in _sysDetects)
					{
						sysDetect.SystemBootDetected += value;
					}
				}
				remove
				{
					_systemBootDetected -= value;
					// Removal unhooks the given subscriber from every inner service.
					foreach (ITelvarenSystemBootDetectionService sysDetect in _sysDetects)
					{
						sysDetect.SystemBootDetected -= value;
					}
				}
			}

			public bool IsDisposed
			{
				// Disposal is marked by clearing the inner list.
				get { return (_sysDetects==null); }
			}

			#endregion

			#region Base Overrides

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (_sysDetects != null)
					{
						// Inner services are disposed only when disposing is true, and the list is
						// then cleared so IsDisposed reports true.
						foreach (ITelvarenSystemBootDetectionService discovery in _sysDetects)
						{
							if (discovery != null)
							{
							    discovery.Dispose();
							}
						}
						_sysDetects = null;
					}
				}

				base.Dispose(disposing);
			}

			#endregion
		}

		#endregion

		#region Nested type: TelvarenSystemManagerDiscovery

		private class TelvarenSystemManagerDiscovery: TelvarenReferenceCountBase, ITelvarenRemoteSystemDiscoveryService
		{
			/// <summary>
			/// Static, so subnets added through one wrapper survive its disposal and are replayed
			/// into the inner services of every wrapper created later.
			/// </summary>
			private static readonly List<TelvarenRemoteSubnet> _remoteSubnetCache = new List<TelvarenRemoteSubnet>();

            private List<ITelvarenSystemDiscoveryService> _discos;
			private ITelvarenSystemInformation[] _detectedSystems = new ITelvarenSystemInformation[0];

			/// <summary>
			/// Parallel to _discos by index: entry ii holds the last array returned by _discos[ii],
			/// which lets GetDetectedSystems tell which services changed.
			/// </summary>
			private readonly List<ITelvarenSystemInformation[]> _detectedSystemsList;

			private bool _detectMisconfigured;


			/// <summary>
			/// Collects each inner discovery service, primes remote-capable ones with the cached
			/// subnets before their first query, then builds the merged, name-sorted list of
			/// detected systems.
			/// </summary>
			public TelvarenSystemManagerDiscovery(List<ITelvarenSystemManager> managers)
			{
				_discos = new List<ITelvarenSystemDiscoveryService>();
				_detectedSystemsList = new List<ITelvarenSystemInformation[]>();

				List<ITelvarenSystemInformation> all = new List<ITelvarenSystemInformation>();

				foreach (ITelvarenSystemManager manager in managers)
				{
					ITelvarenSystemDiscoveryService disco =
						(ITelvarenSystemDiscoveryService)
						(((ITelvarenServiceProvider)manager).GetService(typeof(ITelvarenSystemDiscoveryService)));
					if (disco != null)
					{
						_discos.Add(disco);

						ITelvarenRemoteSystemDiscoveryService remoteSubnetCacheable =
							disco as ITelvarenRemoteSystemDiscoveryService;

						if (remoteSubnetCacheable != null)
						{
							// update the subnets on a per-manager basis in case 
							//  we're doing stuff which initializes on first-access
							foreach (TelvarenRemoteSubnet subnet in _remoteSubnetCache)
							{
								remoteSubnetCacheable.AddRemoteSubnet(subnet);
							}
						}

						ITelvarenSystemInformation[] systems;
						try
						{
							// An exception from one service becomes an empty array so its index
							// slot still exists and the other services still contribute.
							systems = disco.GetDetectedSystems();
						}
						catch (Exception e)
						{
							TelvarenTrace.TraceError("Exception in TelvarenSystemManagerDiscovery: " + e.ToString());
							systems = new ITelvarenSystemInformation[0];
						}
						_detectedSystemsList.Add(systems);
						all.AddRange(systems);
					}
				}

				// Sorting ignores case of DisplayName; List.Sort is not stable, so systems with
				// equal names may appear in any order.
				all.Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, true)); // sort case insensitive

				_detectedSystems = all.ToArray();
			}

			#region ITelvarenSystemDiscovery Members

			/// <summary>
			/// Polls each inner service and rebuilds the merged list only when some service returns
			/// a different array instance; for example if service 0 returns its previous array and
			/// service 1 a new one, the list is rebuilt from both.
			/// </summary>
			public ITelvarenSystemInformation[] GetDetectedSystems()
			{
				bool changed = false;
				for (int ii = 0; ii < _discos.Count; ii++)
				{
					ITelvarenSystemDiscoveryService disco = _discos[ii];
					ITelvarenSystemInformation[] systems = disco.GetDetectedSystems();
					// Change is detected by reference, not content, so an inner service returning
					// a new array with the same systems still causes a rebuild.
					if (!ReferenceEquals(_detectedSystemsList[ii], systems))
					{
						_detectedSystemsList[ii] = systems;
						changed = true;
					}
				}

				if (changed)
				{
					List<ITelvarenSystemInformation> temp = new List<ITelvarenSystemInformation>();
					foreach (ITelvarenSystemInformation[] infos in _detectedSystemsList)
					{
						temp.AddRange(infos);
					}

					temp.Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, true)); // sort case insensitive
					_detectedSystems = temp.ToArray();
				}

				// When nothing changed the same array instance is returned again, so callers can
				// also compare by reference.
				return _detectedSystems;
			}

			public ITelvarenAsyncMethod BeginResolveSystem(string address)
			{
				ITelvarenAsyncMethod async = null;
				// Tries services in order and returns the first non-null async result, or null
				// when none can resolve the address.
				foreach (ITelvarenSystemDiscoveryService disco in _discos)
				{
					async = disco.BeginResolveSystem(address);
					if (async != null)
						break;
				}
				return async;
			}

			public void RefreshDetectedSystems()
			{
				foreach (ITelvarenSystemDiscoveryService disco in _discos)
				{
					disco.RefreshDetectedSystems();
				}
			}

			public bool DetectMisconfiguredDevices
			{
				get { return _detectMisconfigured; }
				set
				{
					// The stored value is what the getter returns, whether or not each inner
					// service accepted it.
					_detectMisconfigured = value;

					// some subnets don't support this
					foreach (ITelvarenSystemDiscoveryService disco in _discos)
					{
						try
						{
							disco.DetectMisconfiguredDevices = value;
						}
						catch (NotSupportedException)
						{
							// do nothing...
						}
					}
				}
			}

			#endregion

			#region ITelvarenRemoteSystemDiscovery Members

			/// <summary>
			/// Returns the union of the subnets reported by the remote-capable inner services, with
			/// duplicates removed through Contains; the static cache itself is not consulted.
			/// </summary>
			TelvarenRemoteSubnet[] ITelvarenRemoteSystemDiscoveryService.GetRemoteSubnets()
			{
				List<TelvarenRemoteSubnet> subnets = new List<TelvarenRemoteSubnet>();
				foreach (ITelvarenSystemDiscoveryService disco in _discos)
				{
					ITelvarenRemoteSystemDiscoveryService remoteSubnetCacheable =
						disco as ITelvarenRemoteSystemDiscoveryService;
					if (remoteSubnetCacheable != null)
					{
						TelvarenRemoteSubnet[] dsubnets = remoteSubnetCacheable.GetRemoteSubnets();
						foreach (TelvarenRemoteSubnet dsubnet in dsubnets)
							if (!subnets.Contains(dsubnet)) subnets.Add(dsubnet);
					}
				}
				return subnets.ToArray();
			}

			void ITelvarenRemoteSystemDiscoveryService.AddRemoteSubnet(TelvarenRemoteSubnet subnet)
			{
				// The cache keeps one copy of each subnet, while the subnet is still forwarded to
				// every remote-capable inner service.
				if (!_remoteSubnetCache.Contains(subnet))
				{
					_remoteSubnetCache.Add(subnet);
				}

				foreach (ITelvarenSystemDiscoveryService disco in _discos)
				{
					ITelvarenRemoteSystemDiscoveryService remoteSubnetCacheable =
						disco as ITelvarenRemoteSystemDiscoveryService;
					if (remoteSubnetCacheable != null)
						remoteSubnetCacheable.AddRemoteSubnet(subnet);
				}
			}

			void ITelvarenRemoteSystemDiscoveryService.RemoveRemoteSubnet(TelvarenRemoteSubnet subnet)
			{
				// Removes the subnet from the cache, so later wrappers no longer replay it, and
				// from every remote-capable inner service.
				if (_remoteSubnetCache.Contains(subnet))
				{
					_remoteSubnetCache.Remove(subnet);
				}

				foreach (ITelvarenSystemDiscoveryService disco in _discos)
				{
					ITelvarenRemoteSystemDiscoveryService remoteSubnetCacheable =
						disco as ITelvarenRemoteSystemDiscoveryService;
					if (remoteSubnetCacheable != null)
						remoteSubnetCacheable.RemoveRemoteSubnet(subnet);
				}
			}

			#endregion

			#region ITelvarenReferenceCount Members

			public bool IsDisposed
			{
				// Disposal is marked by clearing the inner service list.
				get { return (_discos == null); }
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (_discos != null)
					{
						// Every inner service was non-null when added, so each is disposed without
						// a null check.
						foreach (ITelvarenSystemDiscoveryService discovery in _discos)
						{
							discovery.Dispose();	
						}
						_discos = null;
					}
				}

				base.Dispose(disposing);
			}

			#endregion
		}

		#endregion
	}
}
