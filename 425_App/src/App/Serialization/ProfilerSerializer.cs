/*
 * Exported as ISerializer, this class passes serialize and deserialize calls to a core serializer
 * held in a field, and writes a stream's contents to a file at a stored path. Its static helpers
 * each wrap a single call: bootstrap, service locator, user data folder, resource lookup, path
 * combining, the JSON converter registry, type lookup, constants and disposal. These helpers
 * mostly take and return object, so callers must pass the right runtime types.
 */
using System;
using System.Composition;
using System.IO;
using System.Runtime.CompilerServices;
using global::Cognex.Designer.Profiler.Models._Wrapper;
using global::Cognex.Designer.Serialization.Json;
using global::Cognex.ServiceLocator;
using global::Newtonsoft.Json;
using CoreSerializer = global::Cognex.Designer.Core.Internal.Serialization.ISerializer;
namespace App.Serialization
{
  [ExportAttribute(typeof(ISerializer))]
  internal class ProfilerSerializer : ISerializer
  {
    private readonly CoreSerializer serializer;
    private readonly string filePath;
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public T Deserialize<T>(string e)
    {
      // The text goes straight to the core serializer, so the result type and any parse failure
      // come from it.
      return serializer.Deserialize<T>(e);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public object Serialize(object e)
    {
      return serializer.Serialize(e);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void SaveToFile(Stream e)
    {
      // FileMode.Create truncates an existing file, so earlier content at this path is replaced,
      // not appended to.
      FileStream o = new FileStream(filePath, FileMode.Create, FileAccess.Write);
      try
      {
        // The copy runs from the stream's current position, so a stream already read to its end
        // writes an empty file.
        e.CopyTo((Stream)o);
      }
      finally
      {
        if (o != null)
        {
          o.Dispose();
        }
      }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime()
    {
      StartupHelper.RuntimeBootstrap.Initialize();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object GetServiceLocator()
    {
      return Locator.Current;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object GetUserDataFolder(object e)
    {
      // An argument that does not implement IApplicationFolders fails the cast with
      // InvalidCastException.
      return ((global::Cognex.Designer.Core.Project.IApplicationFolders)e).GetPublicUserDataFolder();
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object GetResource(int e)
    {
      return ResourceHelper.ResourceLookup.GetResource(e);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object CombinePaths(object e, object o)
    {
      // Both arguments must be strings; if the second is rooted, Path.Combine returns it and drops
      // the first.
      return Path.Combine((string)e, (string)o);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static bool IsJsonConvertible(Type e)
    {
      return JsonConverters.CanConvert(e);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static void RegisterJsonConverter(Type e, object o)
    {
      // The converter object must be a JsonConverter, or the cast throws before anything is
      // registered.
      JsonConverters.RegisterJsonConverter(e, (JsonConverter)o);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
    {
      return Type.GetTypeFromHandle(e);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue()
    {
      return true;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse()
    {
      return false;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static object SerializeWith(object e, object o)
    {
      // This uses the serializer passed in, not the instance field that Serialize uses.
      return ((CoreSerializer)e).Serialize(o);
    }

    /// <summary>
    /// An object that lacks IDisposable fails the cast, and a null argument throws on the Dispose
    /// call.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object e)
    {
      ((IDisposable)e).Dispose();
    }
  }
}
