using System;
using System.Collections.Generic;

using System.Reflection;
using System.IO;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Diagnostics;
using System.Security.AccessControl;

namespace Cognex.Telvaren.PlugIn.Implementation
{
	/// <summary>
	/// Extracts all the plug-in actions from all plug-ins and groups them by
	/// plug-in type. Also instantiates plug-in classes from their containing assemblies.
	/// </summary>
	public class TelvarenPlugInManager : ITelvarenPlugInManager, IDisposable
	{
		// The set of plug-ins that are 'discovered'
		private List<ITelvarenPlugIn> _plugIns = new List<ITelvarenPlugIn>();

		// The list of plugin filenames that failed to load
		private List<string> _failedPlugIns = new List<string>();

		/// <summary>
		/// A stack of plugin-settings backups. Each item on the stack is a snapshot
		/// of all plugins as of the time of the push.
		/// </summary>
		private Stack<List<ICloneable>> _plugInSettingsBackUps = new Stack<List<ICloneable>>();

		// The actions organized in this way, are ready to return to the host in response
		// to a request to GetPlugInActions.
		private ITelvarenPlugInAction[] _primaryPlugInActions;
		private ITelvarenPlugInAction[] _internalPlugInActions;
		private ITelvarenPlugInAction[] _imageAdjustPlugInActions;
		private ITelvarenPlugInAction[] _networkPlugInActions;
		private ITelvarenPlugInAction[] _setupPlugInActions;
		private ITelvarenPlugInAction[] _shellPlugInActions;
		private ITelvarenPlugInAction[] _shellSetupPlugInActions;

		internal TelvarenPlugInManager()
		{
			((ITelvarenPlugInManager)this).DiscoverPlugIns();
		}

		#region ITelvarenPlugInManager Members

		void IDisposable.Dispose()
		{
			foreach (ITelvarenPlugIn plugIn in _plugIns)
			{
				try
				{
					// Don't dispose the system manager, because
					// the process across .NET assemblies doesn't
					// guarantee order of dispose.

					if (plugIn is IDisposable &&
						!(plugIn is ITelvarenSystemManager))
					{
						(plugIn as IDisposable).Dispose();
					}
				}
				catch { }
			}

			_plugIns.Clear();
		}

		Int32 ITelvarenPlugInManager.DiscoverPlugIns()
		{
			return ((ITelvarenPlugInManager)this).DiscoverPlugIns(null);
		}

		Int32 ITelvarenPlugInManager.DiscoverPlugIns(String plugInFolder)
		{
			// Rediscovery replaces the list entirely, including plug-ins added through AddPlugIn,
			// and drops the failure list.
			((IDisposable)this).Dispose();
			_failedPlugIns.Clear();

			String folder2 = plugInFolder;
			if (folder2 == null)
			{
				try
				{
					// If no Add-On root, then no plug-Ins.
					IEnvironmentService env = ((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(IEnvironmentService)) as IEnvironmentService;
					if (env == null)
					{
						_plugIns.Clear();
						ExtractPlugInActions();
						return 0;
					}

					// Any failure to find the environment service or add-on root means zero
					// plug-ins instead of an exception.
					folder2 = Path.Combine(env.GetInstallAddOnRootPath(), "PlugIns");
				}
				catch
				{
					_plugIns.Clear();
					ExtractPlugInActions();
					return 0;
				}
			}

			// Look for PlugIns in the Plugins folder, then look for *subfolders*
			// and look for plugins inside those folders. 
			if (Directory.Exists(folder2))
			{
				// Only the folder itself and its immediate subfolders are scanned, not deeper
				// levels.
				LocatePlugins(folder2);

				foreach (String subfolder in Directory.GetDirectories(folder2))
				{
					LocatePlugins(subfolder);
				}
			}

			// With any plug-ins that were successfully instantiated, create cached list of actions.
			ExtractPlugInActions();

			return _plugIns.Count;
		}


		Int32 ITelvarenPlugInManager.AddPlugIn(ITelvarenPlugIn plugIn)
		{
			// Duplicates by reference are ignored; the action lists are rebuilt only when
			// something was added.
			if (plugIn != null && !_plugIns.Contains(plugIn))
			{
				_plugIns.Add(plugIn);

				// extract new actions with this in it.
				ExtractPlugInActions();
			}
			return _plugIns.Count;
		}

		ITelvarenPlugInAction[] ITelvarenPlugInManager.GetPlugInActions(TelvarenPlugInUsage usage)
		{
			switch (usage)
			{
				case TelvarenPlugInUsage.Primary:
					return _primaryPlugInActions ?? new ITelvarenPlugInAction[0];
				case TelvarenPlugInUsage.Internal:
					return _internalPlugInActions ?? new ITelvarenPlugInAction[0];
				case TelvarenPlugInUsage.ImageAdjust:
					return _imageAdjustPlugInActions ?? new ITelvarenPlugInAction[0];
				case TelvarenPlugInUsage.Network:
					return _networkPlugInActions ?? new ITelvarenPlugInAction[0];
				case TelvarenPlugInUsage.Setup:
					return _setupPlugInActions ?? new ITelvarenPlugInAction[0];
				case TelvarenPlugInUsage.Shell:
					return _shellPlugInActions ?? new ITelvarenPlugInAction[0];
				case TelvarenPlugInUsage.ShellSetup:
					return _shellSetupPlugInActions ?? new ITelvarenPlugInAction[0];
			}

			// Usage values outside the listed cases, including combined flags, fall back to the
			// primary actions.
			return _primaryPlugInActions ?? new ITelvarenPlugInAction[0];
		}

		Int32 ITelvarenPlugInManager.PerformAction(String name, TelvarenPlugInUsage usage, TelvarenPlugInContext context)
		{
			int cnt = 0;
			foreach (ITelvarenPlugIn plugIn in _plugIns)
			{
				cnt += plugIn.PerformAction(name, usage, context);
			}
			return cnt;
		}

		int ITelvarenPlugInManager.PushPlugInBackupSettings()
		{
			List<ICloneable> snapshot = new List<ICloneable>();

			foreach (ITelvarenPlugIn plugIn in _plugIns)
			{
				ICloneable temp = null;

				if (plugIn != null && plugIn.Settings != null)
					temp = plugIn.Settings.Clone() as ICloneable;

				snapshot.Add(temp);
			}

			_plugInSettingsBackUps.Push(snapshot);

			return _plugInSettingsBackUps.Count;
		}

		int ITelvarenPlugInManager.PopPlugInBackupSettings(bool restore)
		{
			// Popping an empty stack does nothing and returns 0.
			if (_plugInSettingsBackUps.Count > 0)
			{
				List<ICloneable> snapshot = _plugInSettingsBackUps.Pop();

				if (restore)
				{
					// Restore is positional; if the plug-in list changed since the push, settings
					// can land on the wrong plug-in. Null snapshot entries are skipped.
					for (int i = 0; i < _plugIns.Count && i < snapshot.Count; i++)
					{
						ITelvarenPlugIn plugIn = _plugIns[i];

						if (plugIn != null && snapshot[i] != null)
						{
							plugIn.Settings = snapshot[i];
							plugIn.SaveSettings();
						}
					}
				}
			}

			return _plugInSettingsBackUps.Count;
		}

		int ITelvarenPlugInManager.PlugInBackupDepth
		{
			get { return _plugInSettingsBackUps.Count; }
		}

		/// <summary>
		/// Return a list of all the names of plugIn dlls that failed to load. Empty if
		/// they all were loaded.
		/// </summary>
		string[] ITelvarenPlugInManager.UnloadablePlugIns
		{
			get { return _failedPlugIns.ToArray(); }
		}

		#endregion

		private void LocatePlugins(String folder)
		{
			String[] names = Directory.GetFiles(folder, "*.DLL");

			// An empty folder is not reported as a failure.
			bool found = (names.Length == 0);

			foreach (String filename in names)
			{
				// skip the (ADO) plugin which references assemblies we don't have access to
				if (filename.ToLower().IndexOf("cognex.telvaren.jobvalidation") >= 0)
					continue;

				try
				{
					Assembly asmb = null;
					try
					{
						// Files that fail to load at all are skipped without being traced.
						asmb = System.Reflection.Assembly.LoadFrom(filename);
					}
					catch (Exception)
					{
						// Just skip "not a .NET Assembly" errors here.
						continue;
					}

					if (asmb == null)
						continue;

					// skip the kernel and the 'loader' as well always
					if (asmb == System.Reflection.Assembly.GetExecutingAssembly() ||
						asmb == typeof(ITelvarenSystemManager).Assembly)
					{
						continue;
					}

					// Only assemblies whose public key matches this assembly's byte for byte are
					// loaded.
					if (!SignedWithMyKey(asmb))
					{
						continue;
					}

					// The plug in can instead provide a class named TelvarenQuickLoadPlugIns with
					// a non-public static property named Types that will prevent the need for scanning
					// all types in the assembly. The performance implication of this could become
					// remarkable for third-party plugInActions that have custom types with large implementations
					// that the plugInManager would never have otherwise known about.
					Type type1 = asmb.GetType("Cognex.Telvaren.Implementation.TelvarenQuickLoadPlugIns");

					if (type1 != null)
					{

						PropertyInfo pi = type1.GetProperty("Types", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

						if (pi != null)
						{
							// A null Types value throws inside the outer try and is traced as a
							// load failure for the file.
							Type[] types = (Type[])pi.GetValue(type1, null);

							foreach (Type type in types)
							{
								if (type.IsPublic && !type.IsAbstract &&
								typeof(ITelvarenPlugIn).IsAssignableFrom(type))
								{
									// we found it, so create it.
									_plugIns.Add(Activator.CreateInstance(type) as ITelvarenPlugIn);
									found = true;
								}
							}

							// When the quick-load property exists, the full type scan is skipped
							// even if it listed no plug-in types.
							continue; // skip the search.
						}
					}

					// step through the types declared in this assembly
					foreach (Type type in asmb.GetTypes())
					{
						// go until we find an implementation of ITelvarenPlugIn
						if (type.IsPublic && !type.IsAbstract &&
						typeof(ITelvarenPlugIn).IsAssignableFrom(type))
						{
							// we found it, so create it.
							_plugIns.Add(Activator.CreateInstance(type) as ITelvarenPlugIn);
							found = true;
						}
					}
				}
				catch (Exception ex)
				{
					// ignore failures, just trace them and go on with the next file.
					TelvarenTrace.TraceError("Exception trying to load plugIn from " + filename + "\r\n"
						+ ex.Message + (ex.InnerException != null ? "\r\n" + ex.InnerException.Message : string.Empty));
				}
			}

			if (!found)
			{
				TelvarenTrace.TraceError(String.Format("No compatible Plug-In was found in folder {0}.", folder));
				_failedPlugIns.Add(Path.GetFileName(folder));
			}
		}

		private bool SignedWithMyKey(Assembly plugInAssembly)
		{
			try
			{
				byte[] myKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				// An unsigned assembly may yield a null or empty key; the null case throws and
				// ends as false, an empty key matches only an empty key of our own.
				byte[] hisKey = plugInAssembly.GetName().GetPublicKey();
				int len = myKey.Length;

				if (len == hisKey.Length)
				{
					for (int ii = 0; ii < len; ii++)
					{
						if (myKey[ii] != hisKey[ii])
						{
							return false;
						}
					}
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		private void ExtractPlugInActions()
		{
			List<ITelvarenPlugInAction> primaryPlugIns = new List<ITelvarenPlugInAction>();
			List<ITelvarenPlugInAction> imageAdjustPlugIns = new List<ITelvarenPlugInAction>();
			List<ITelvarenPlugInAction> networkPlugIns = new List<ITelvarenPlugInAction>();
			List<ITelvarenPlugInAction> setupPlugIns = new List<ITelvarenPlugInAction>();
			List<ITelvarenPlugInAction> internalPlugIns = new List<ITelvarenPlugInAction>();
			List<ITelvarenPlugInAction> shellPlugIns = new List<ITelvarenPlugInAction>();
			List<ITelvarenPlugInAction> shellSetupPlugIns = new List<ITelvarenPlugInAction>();

			// For each plug-in, extract its actions and insert it into collection based on type
			foreach (ITelvarenPlugIn plugIn in _plugIns)
			{
				try
				{
					// A plug-in whose Actions throws contributes nothing; a throwing action is
					// skipped alone.
					foreach (ITelvarenPlugInAction action in plugIn.Actions)
					{
						try
						{
							// put the plug-In actions into the propre lists based on their usage
							if (action.UsageHint == TelvarenPlugInUsage.ImageAdjust)
							{
								imageAdjustPlugIns.Add(action);
							}
							else if (action.UsageHint == TelvarenPlugInUsage.Network)
							{
								networkPlugIns.Add(action);
							}
							else if (action.UsageHint == TelvarenPlugInUsage.Setup)
							{
								setupPlugIns.Add(action);
							}
							else if (action.UsageHint == TelvarenPlugInUsage.Internal)
							{
								internalPlugIns.Add(action);
							}
							else if (action.UsageHint == TelvarenPlugInUsage.Shell)
							{
								shellPlugIns.Add(action);
							}
							else if (action.UsageHint == TelvarenPlugInUsage.ShellSetup)
							{
								shellSetupPlugIns.Add(action);
							}
							else
							{
								primaryPlugIns.Add(action);
							}
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}
			}

			// Once done with each plug in, cache the new plug-in actions
			// in the plug-in manager.
			_primaryPlugInActions = primaryPlugIns.ToArray();
			_imageAdjustPlugInActions = imageAdjustPlugIns.ToArray();
			_networkPlugInActions = networkPlugIns.ToArray();
			_setupPlugInActions = setupPlugIns.ToArray();
			_internalPlugInActions = internalPlugIns.ToArray();
			_shellPlugInActions = shellPlugIns.ToArray();
			_shellSetupPlugInActions = shellSetupPlugIns.ToArray();
		}
	}
}
