namespace Cognex.FieldCalibrationApplication.Core
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Diagnostics;
	using System.Reflection;
	using System.Threading;
	using Cognex.FieldCalibrationApplication.Plugin;

	/*********************************************************************************/
	/*	
	 * this class allows the caller to treat plugin handling agnostically. 
	 * pass a filename which represents a specific class that implements the IMotionControllerPlugin interface
	 * functions within this class will handle:
	 *	-loading of .net assemblies
	 *	-finding of the correct class name
	 *	-casting to the IMotionControllerPlugin interface
	 *	-calling the Initialize function of the instantiated plugin.
	 * do NOT call the Initialize function on the plugin class after calling this class's Load function!
	 */
	class plugIinf
	{
		/// <summary>
		/// Plugin instance created from the file named by filenm; kept so a later LoadPlugin or
		/// shutDn can reach it.
		/// </summary>
		public IMotionControllerPlugin plgin;
		public String filenm;
		public plugIinf(IMotionControllerPlugin p,String fn)
		{
			this.plgin = p; this.filenm = fn;

		}
	}

	public class MotionControllerPluginHandler
	{
		/// <summary>
		/// Poll interval in milliseconds while waiting for a blocking move to finish.
		/// </summary>
		const int mPluginAccessLatency = 1000;
		private IMotionControllerPlugin mPlugin = null;
		/// <summary>
		/// Disposes the current plugin, then every plugin kept in mLoadedAssemblies; the current
		/// plugin is also in that list, so it gets Dispose called twice.
		/// </summary>
		public void shutDn()
		{
			if (mPlugin != null)
			{
				mPlugin.Dispose();
			}
			mPlugin = null;

			// The list is not cleared, so a second shutDn disposes the same plugins again.
			mLoadedAssemblies.ForEach(delegate (plugIinf pluginInf)
			{
				pluginInf.plgin.Dispose();
			});
		}

		/// <summary>
		/// is a plugin loaded?
		/// </summary>
		public bool IsPluginLoaded { get { return mPlugin != null; } }

		/// <summary>
		/// retrieve the filename of the loaded plugin if one is loaded
		/// </summary>
		public String PluginFilename
		{
			get
			{
				if (mPlugin == null)
				{
					throw new MotionControllerPluginHandlerNotLoadedException();
				}

				return mAssemblyFilename;
			}
		}

		/// <summary>
		/// is the loaded plugin reversible?
		/// </summary>
		public bool IsReversible
		{
			get
			{
				if (mPlugin == null)
				{
					throw new MotionControllerPluginHandlerNotLoadedException();
				}

				return mPlugin.Reversible;
			}
		}

		List<plugIinf> mLoadedAssemblies = new List<plugIinf>();
		String mAssemblyFilename = String.Empty;

		private IMotionControllerPlugin LoadPluginFromAssembly(String filename)
		{
			/*
			 *	load assembly
			 */
			Trace.WriteLine("Loading assembly from " + filename);
			// Reads only the assembly identity from the file; Assembly.Load then resolves by that
			// identity, which can return an assembly already loaded from another location.
			AssemblyName aname = AssemblyName.GetAssemblyName(filename);
			Assembly assembly = Assembly.Load(aname);

			if (assembly == null)
			{
				throw new MotionControllerPluginHandlerLoadException();
			}

			// A differing code base means the loader bound to a copy already in the process rather
			// than the file asked for, so loading stops here.
			if (assembly.EscapedCodeBase.Equals(aname.EscapedCodeBase) == false)
			{
				throw new MotionControllerPluginHandlerAssemblyCachedException();
			}

			/*
			 *	find plugin class
			 */
			Type[] types = null;
			// GetTypes throws when any type in the assembly cannot be loaded; that becomes a load
			// exception for the caller.
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException)
			{
				throw new MotionControllerPluginHandlerLoadException();
			}

			Object instance = null;
			// No break, so when several concrete types implement the interface, each is
			// instantiated and only the last one is kept.
			foreach (Type type in types)
			{
				if (type.IsInterface || type.IsAbstract)
				{
					continue;
				}
				else
				{
					if (type.GetInterface(typeof(IMotionControllerPlugin).FullName) != null)
					{
						if (typeof(IMotionControllerPlugin).IsAssignableFrom(type) == true)
						{
							Trace.WriteLine("Creating instance of assembly");
							instance = Activator.CreateInstance(type);
						}
					}
				}
			}

			// Null here means no concrete type implements the interface; LoadPlugin turns this
			// into a load exception.
			if (instance == null)
			{
				return null;
			}

			/*
			 *	cast instance as IMotionControllerPlugin
			 */
			try
			{
				return (IMotionControllerPlugin)instance;
			}
			catch (InvalidCastException)
			{
				throw new MotionControllerPluginHandlerLoadException();
			}
		}

		/// <summary>
		/// called by the user of this class once. will initialize plugin once.
		/// </summary>
		/// <param name="filename">the path to where the plugin DLL lives</param>
		public void LoadPlugin(String filename)
		{
			Trace.WriteLine("Loading motion controller plugin from " + filename + "...");

			if (String.IsNullOrEmpty(filename))
			{
				throw new ArgumentException("filename");
			}

			if (File.Exists(filename) == false)
			{
				throw new FileNotFoundException(filename);
			}

			// Only one plugin at a time; shutDn must clear mPlugin before another file is loaded.
			if (mPlugin != null)
			{
				throw new MotionControllerPluginHandlerAlreadyLoadedException();
			}

			// Any match found here is overwritten by the fresh load below, so a file loaded before
			// is loaded and initialized again and added to the list a second time.
			mLoadedAssemblies.ForEach(delegate (plugIinf pluginInf)
			{
				if (pluginInf.filenm == filename)
				{
					mPlugin = pluginInf.plgin;
					mAssemblyFilename = pluginInf.filenm;
				}
			});

			mPlugin = LoadPluginFromAssembly(filename);
			if (mPlugin == null)
			{
				throw new MotionControllerPluginHandlerLoadException();
			}

			/*
			 *	initialize new plugin
			 */
			Trace.WriteLine("\tinitializing motion controller plugin");
			// Initialize runs exactly once per load; on failure mPlugin is cleared so
			// IsPluginLoaded stays false and the plugin is not added to the list.
			if (mPlugin.Initialize() == false)
			{
				mPlugin.Dispose();
				mPlugin = null;
				throw new MotionControllerPluginHandlerInitializeException();
			}
			mAssemblyFilename = filename;
			plugIinf pin = new plugIinf(mPlugin, filename);
			mLoadedAssemblies.Add(pin);
			Trace.WriteLine("...loaded");
		}

		/// <summary>
		/// moves to the start position.
		/// does NOT move to location of particular instance, at this point...that's up to the caller.
		/// </summary>
		/// <param name="blocking">if blocking, the thread will wait</param>
		public void MoveToStartPosition(bool blocking)
		{
			if (mPlugin == null)
			{
				throw new MotionControllerPluginHandlerNotLoadedException();
			}

			// A start move is refused for plugins that are not reversible; the stop move has no
			// such check.
			if (mPlugin.Reversible == false)
			{
				throw new MotionControllerPluginHandlerNotReversibleException();
			}

			Trace.WriteLine("Moving to start position...");
			// Any plugin failure is replaced by a move exception, so the original exception and
			// message are lost.
			try
			{
				mPlugin.MoveToStartPosition();
			}
			catch
			{
				throw new MotionControllerPluginHandlerMoveException();
			}

			if (blocking == false)
			{
				return;
			}

			// Sleeps at least once, then keeps waiting only while the stage is still moving and
			// not yet at the start position; either condition ending the wait.
			do
			{
				Thread.Sleep(mPluginAccessLatency);
			} while ((mPlugin.MotionStatus != MotionStatusConstants.Idle) &&
				(mPlugin.StartPosition == false));
		}


		/// <summary>
		/// moves to the stop position.
		/// does NOT move to location of particular instance, at this point...that's up to the caller.
		/// </summary>
		/// <param name="blocking">if blocking, the thread will wait</param>
		public void MoveToStopPosition(bool blocking)
		{
			if (mPlugin == null)
			{
				throw new MotionControllerPluginHandlerNotLoadedException();
			}

			Trace.WriteLine("Moving to stop position...");
			try
			{
				mPlugin.MoveToStopPosition();
			}
			catch
			{
				throw new MotionControllerPluginHandlerMoveException();
			}

			if (blocking == false)
			{
				return;
			}

			// Same wait as the start move, ending when motion stops or the stop position is
			// reported.
			do
			{
				Thread.Sleep(mPluginAccessLatency);
			} while ((mPlugin.MotionStatus != MotionStatusConstants.Idle) &&
				(mPlugin.StopPosition == false));
		}

		/// <summary>
		/// is it moving?
		/// </summary>
		/// <returns>boolean moving</returns>
		public bool IsMoving()
		{
			// No loaded check here, so calling this before LoadPlugin throws
			// NullReferenceException.
			return mPlugin.MotionStatus == MotionStatusConstants.Moving;
		}
	}

	public class MotionControllerPluginHandlerNotLoadedException : Exception { };
	public class MotionControllerPluginHandlerAssemblyCachedException : Exception { };
	public class MotionControllerPluginHandlerAlreadyLoadedException : Exception { };
	public class MotionControllerPluginHandlerLoadException : Exception { };
	public class MotionControllerPluginHandlerInitializeException : Exception { };
	public class MotionControllerPluginHandlerNotReversibleException : Exception { };
	public class MotionControllerPluginHandlerMoveException : Exception { };
}
