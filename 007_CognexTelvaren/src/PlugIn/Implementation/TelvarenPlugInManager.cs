/*
 * Loads plug-ins from signed assemblies found in a plug-in folder and its direct subfolders, then
 * serves their actions, services and settings to callers. Discovery fills _plugIns and records
 * folders that produced nothing. Every change to the plug-in list is followed by
 * ExtractPlugInActions, which sorts all actions into per-usage arrays read by GetPlugInActions.
 * Settings backups form a stack of lists kept in the same order as _plugIns, so pushes and pops
 * must be paired around any edit of plug-in settings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Implementation;


namespace Cognex.Telvaren.PlugIn.Implementation {
  /// <summary>
  /// .NET CF-specific implementation of plug-in manager
  /// </summary>
  public class TelvarenPlugInManager : ITelvarenPlugInManager, IDisposable
  {
    /// <summary>
    /// Load order matters here: GetService returns the first match, and settings backups are
    /// matched to plug-ins by index.
    /// </summary>
    private readonly List<ITelvarenPlugIn> _plugIns = new List<ITelvarenPlugIn>();
    /// <summary>
    /// Each entry holds one settings clone per plug-in, in the same positions as _plugIns, or null
    /// where a plug-in had no settings.
    /// </summary>
    private readonly Stack<List<System.ICloneable>> _plugInSettingsBackUps = new Stack<List<System.ICloneable>>();
    /// <summary>
    /// Holds folder names, not file names, of plug-in folders in which no plug-in type was created.
    /// </summary>
    private readonly List<string> _failedPlugIns = new List<string>();

    /// <summary>
    /// These five arrays are filled together by ExtractPlugInActions; the primary array takes every
    /// action whose hint is none of the other four usages.
    /// </summary>
    private ITelvarenPlugInAction[] _primaryPlugInActions;
    private ITelvarenPlugInAction[] _internalPlugInActions;
    private ITelvarenPlugInAction[] _imageAdjustPlugInActions;
    private ITelvarenPlugInAction[] _networkPlugInActions;
    private ITelvarenPlugInAction[] _setupPlugInActions;

    /// <summary>
    /// Plug-ins are loaded at construction from the default folder, so the manager can be used
    /// without a separate discovery call.
    /// </summary>
    internal TelvarenPlugInManager()
    {
      ((ITelvarenPlugInManager)this).DiscoverPlugIns();
    }

    void IDisposable.Dispose()
    {
      // A plug-in that throws on disposal is ignored, so the rest still get disposed.
      foreach (ITelvarenPlugIn pi in _plugIns)
      {
        try
        {
          // System manager plug-ins are left undisposed but are still removed from the list below.
          if ((pi is System.IDisposable) && !(pi is ITelvarenSystemManager)) // don't dispose system manager (used for error messages, etc.)
            (pi as IDisposable).Dispose();
        }
        catch { } // in case PI IDisposable implementation barfs
      }
      // Clearing here lets DiscoverPlugIns call Dispose to start again from an empty list.
      _plugIns.Clear();
    }

    int ITelvarenPlugInManager.DiscoverPlugIns()
    {
      // A null folder selects the default folder under the install add-on root.
      return ((ITelvarenPlugInManager)this).DiscoverPlugIns(null);
    }

    int ITelvarenPlugInManager.DiscoverPlugIns(string plugInFolder)
    {
      ((IDisposable)this).Dispose();
      // The disposal above discarded earlier plug-ins, so rediscovery replaces them instead of
      // appending; the failure list restarts as well.
      _failedPlugIns.Clear();
      string folder = plugInFolder;
      if (folder == null)
      {
        try
        {
          Cognex.Telvaren.Platform.IEnvironmentService env = ((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(Cognex.Telvaren.Platform.IEnvironmentService)) as Cognex.Telvaren.Platform.IEnvironmentService;
          // Without an environment service, or when looking it up throws, the manager ends up
          // empty with empty action arrays and reports 0.
          if (env == null)
          {
            _plugIns.Clear();
            ExtractPlugInActions();
            return 0;
          }
          // For an add-on root R, the folder searched is R\PlugIns.
          folder = System.IO.Path.Combine(env.GetInstallAddOnRootPath(), "PlugIns");
        }
        catch
        {
          _plugIns.Clear();
          ExtractPlugInActions();
          return 0;
        }
      }

      // A missing folder is not treated as a failure: the result is 0 and nothing is added to the
      // failure list.
      if (System.IO.Directory.Exists(folder))
      {
        LocatePlugins(folder);
        // Only one level of subfolders is searched, and each subfolder that yields no plug-in is
        // reported separately in UnloadablePlugIns.
        foreach (string s in System.IO.Directory.GetDirectories(folder))
          LocatePlugins(s);
      }

      ExtractPlugInActions();
      return _plugIns.Count;
    }

    int ITelvarenPlugInManager.AddPlugIn(ITelvarenPlugIn plugIn)
    {
      // A null plug-in and an instance already in the list are ignored; in every case the current
      // count is returned.
      if (plugIn != null && !_plugIns.Contains(plugIn))
      {
        _plugIns.Add(plugIn);
        ExtractPlugInActions();
      }
      return _plugIns.Count;
    }

    ITelvarenPlugInAction[] ITelvarenPlugInManager.GetPlugInActions(TelvarenPlugInUsage usage)
    {
      // A freshly allocated empty array is returned if the matching field was never filled.
      switch (usage)
      {
        case TelvarenPlugInUsage.Internal:
          return _internalPlugInActions ?? new ITelvarenPlugInAction[0];
        case TelvarenPlugInUsage.ImageAdjust:
          return _imageAdjustPlugInActions ?? new ITelvarenPlugInAction[0];
        case TelvarenPlugInUsage.Network:
          return _networkPlugInActions ?? new ITelvarenPlugInAction[0];
        case TelvarenPlugInUsage.Setup:
          return _setupPlugInActions ?? new ITelvarenPlugInAction[0];
      }
      // Any other usage value gets the primary list.
      return _primaryPlugInActions ?? new ITelvarenPlugInAction[0];

    }

    int ITelvarenPlugInManager.PerformAction(string name, TelvarenPlugInUsage usage, TelvarenPlugInContext context)
    {
      int count = 0;
      // Every plug-in is asked, and the result is the sum of what each reports; for example, 1
      // from each of two plug-ins and 0 from a third gives 2.
      foreach (ITelvarenPlugIn plugIn in _plugIns)
        count += plugIn.PerformAction(name, usage, context);
      return count;
    }

    int ITelvarenPlugInManager.PushPlugInBackupSettings()
    {
      List<System.ICloneable> bu = new List<System.ICloneable>();
      foreach (ITelvarenPlugIn plugIn in _plugIns)
      {
        // do on a copy in case of exceptions and because ultimately we'll need know if we failed if someone
        //   clears the settings to null
        System.ICloneable clone = (plugIn != null && plugIn.Settings != null) ? plugIn.Settings.Clone() as System.ICloneable : null;
        // A null entry is still added so that the list stays aligned with _plugIns by index.
        bu.Add(clone);
      }
      _plugInSettingsBackUps.Push(bu);
      return _plugInSettingsBackUps.Count;
    }

    int ITelvarenPlugInManager.PopPlugInBackupSettings(bool restore)
    {
      // Popping an empty stack does nothing and returns 0.
      if (_plugInSettingsBackUps.Count > 0)
      {
        List<System.ICloneable> bu = _plugInSettingsBackUps.Pop();
        if (restore)
        {
          // Restoring hands each plug-in its clone as its live settings and then persists them;
          // with restore false the snapshot is simply discarded. Null entries leave the current
          // settings untouched.
          for (int i = 0; i < _plugIns.Count; i++)
          {
            ITelvarenPlugIn plugIn = _plugIns[i];
            if (plugIn != null && (bu[i] != null))
            {
              plugIn.Settings = bu[i];
              plugIn.SaveSettings();
            }
          }
        }
      }
      return _plugInSettingsBackUps.Count;
    }

    int ITelvarenPlugInManager.PlugInBackupDepth { get { return _plugInSettingsBackUps.Count; } }

    string[] ITelvarenPlugInManager.UnloadablePlugIns
    {
      get { return _failedPlugIns.ToArray(); }
    }

    object ITelvarenPlugInManager.GetService(Type serviceType)
    {
      // The match is made on the runtime type, so the first loaded plug-in that implements or
      // derives from serviceType wins.
      foreach (ITelvarenPlugIn plugIn in _plugIns)
        if (serviceType.IsAssignableFrom(plugIn.GetType()))
          return plugIn;
      return null;
    }

    private void LocatePlugins(string folder)
    {
      string[] files = System.IO.Directory.GetFiles(folder, "*.DLL");
      // A folder with no DLLs counts as loaded, so only folders whose DLLs yield no plug-in type
      // are reported as failed.
      bool loaded = files.Length == 0;
      foreach (string dll in files)
      {
        // This case-insensitive substring test skips that assembly by its file path.
        if (dll.ToLower().IndexOf("cognex.telvaren.jobvalidation") >= 0) continue;
        try
        {
          Assembly asm = null;
          // A file that cannot be loaded is skipped silently, with no trace message and no failure
          // entry.
          try { asm = Assembly.LoadFrom(dll); }
          catch (Exception) { continue; }

          if (asm == null)
            continue;

          // The manager's own assembly and the assembly defining ITelvarenSystemManager are never
          // treated as plug-ins.
          if (asm == Assembly.GetExecutingAssembly() || asm == typeof(ITelvarenSystemManager).Assembly)
            continue;

          if (!SignedWithMyKey(asm))
            continue;

          // see if we get recognized as a quick-load plug-in
          Type t = asm.GetType("Cognex.Telvaren.Implementation.TelvarenQuickLoadPlugIns");
          if (t != null)
          {
            PropertyInfo prop = t.GetProperty("Types", BindingFlags.Public | BindingFlags.Static);
            if (prop != null)
            {
              // A static Types property lists the plug-in types directly, avoiding a scan of every
              // type. When the property is present, the full scan below is skipped for this
              // assembly even if nothing in the list matched.
              Type[] types = prop.GetValue(t, null) as Type[];
              foreach (Type type in types)
              {
                if (type.IsPublic && !type.IsAbstract && typeof(ITelvarenPlugIn).IsAssignableFrom(type))
                {
                  _plugIns.Add(Activator.CreateInstance(type) as ITelvarenPlugIn);
                  loaded = true;
                }
              }
              continue;
            }
          }

          // if no joy with quick-load, we have to load all types in assembly
          // as we don't know yet which one(s) implements ITelvarenPlugIn
          foreach (Type type in asm.GetTypes())
          {
            // Each public, concrete type implementing ITelvarenPlugIn is instantiated through its
            // parameterless constructor.
            if (type.IsPublic && !type.IsAbstract && typeof(ITelvarenPlugIn).IsAssignableFrom(type))
            {
              _plugIns.Add(Activator.CreateInstance(type) as ITelvarenPlugIn);
              loaded = true;
            }
          }
        }
        catch (Exception ex)
        {
          // Any failure for one DLL, such as a constructor throwing, is traced and the loop moves
          // on to the next file; plug-ins already created from that DLL stay in the list.
          TelvarenTrace.TraceError("Exception trying to load plugIn from " + dll + "\r\n" + ex.Message + (ex.InnerException != null ? "\r\n" + ex.InnerException.Message : string.Empty));
        }
      }

      if (!loaded)
      {
        TelvarenTrace.TraceError(string.Format("No compatible Plug-In was found in folder {0}.", folder));
        _failedPlugIns.Add(System.IO.Path.GetFileName(folder));
      }

    }

    private bool SignedWithMyKey(Assembly plugInAssembly)
      {
        // All TELVAREN plugIns must be signed with the same public key as the framework assembly in which this manager is implemented.
        try
        {
          // The two keys are compared byte by byte; a length mismatch or any exception yields
          // false.
          byte[] myPubKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey(), pluInPubKey = plugInAssembly.GetName().GetPublicKey();
          int x = myPubKey.Length;
          if (x == pluInPubKey.Length)
          {
            for (int i = 0; i < x; i++)
              if (myPubKey[i] != pluInPubKey[i])
                return false;
            return true;
          }
        }
        catch (Exception) { }

        return false;
      }

    private void ExtractPlugInActions()
    {
      List<ITelvarenPlugInAction> primary = new List<ITelvarenPlugInAction>();
      List<ITelvarenPlugInAction> primaryIA = new List<ITelvarenPlugInAction>();
      List<ITelvarenPlugInAction> primaryN = new List<ITelvarenPlugInAction>();
      List<ITelvarenPlugInAction> primaryS = new List<ITelvarenPlugInAction>();
      List<ITelvarenPlugInAction> secondary = new List<ITelvarenPlugInAction>();
      foreach (ITelvarenPlugIn plugIn in _plugIns)
      {
        try
        {
        // The outer catch skips a plug-in whose Actions enumeration throws, while keeping any of
        // its actions already sorted; the inner catch skips only a single faulty action.
        foreach (ITelvarenPlugInAction action in plugIn.Actions)
        {
          try
          {
            if (action.UsageHint == TelvarenPlugInUsage.ImageAdjust)
              primaryIA.Add(action);
            else if (action.UsageHint == TelvarenPlugInUsage.Network)
              primaryN.Add(action);
            else if (action.UsageHint == TelvarenPlugInUsage.Setup)
              primaryS.Add(action);
            else if (action.UsageHint == TelvarenPlugInUsage.Internal)
              secondary.Add(action);
            else
              primary.Add(action);
          } catch {}
        }
        } catch {}
      }
      // All five arrays are replaced together, so each reflects the current plug-in list, and an
      // empty category becomes an empty array rather than null.
      _primaryPlugInActions = primary.ToArray();
      _imageAdjustPlugInActions = primaryIA.ToArray();
      _networkPlugInActions = primaryN.ToArray();
      _setupPlugInActions = primaryS.ToArray();
      _internalPlugInActions = secondary.ToArray();
    }

  } // class TelvarenPlugInManager

} // namespace
