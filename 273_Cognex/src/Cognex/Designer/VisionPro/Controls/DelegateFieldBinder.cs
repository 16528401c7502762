/*
 * Fills the public fields of a type with delegates built from methods in this assembly. The static
 * constructor calls Initialize and then caches the assembly's manifest module in TargetModule.
 * BindDelegateFields resolves a type from that module by token. For each public field it derives a
 * method token from the field's own token, builds a delegate over that method and stores it in the
 * field. Each reflection call goes through a small non-inlined wrapper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.VisionPro.Controls
{
    internal class DelegateFieldBinder
  {
    /// <summary>
    /// Set once by the static constructor; every token resolution reads it.
    /// </summary>
    internal static Module TargetModule;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BindDelegateFields(int typemdt)
    {
      // The resolved type is also the delegate type passed to CreateDelegate, so it must be a
      // delegate type or binding throws.
      Type type = DelegateFieldBinder.ResolveType(DelegateFieldBinder.TargetModule, 33554432 + typemdt);
      foreach (FieldInfo field in type.GetFields())
      {
        // The method token is the field's metadata token plus a fixed offset, pairing each field
        // with one method.
        MethodInfo method = (MethodInfo) DelegateFieldBinder.ResolveMethod(DelegateFieldBinder.TargetModule, DelegateFieldBinder.GetMetadataToken((MemberInfo) field) + 100663296);
        // A null target only works for static fields; a public instance field would make SetValue
        // throw.
        DelegateFieldBinder.SetFieldValue((object) field, (object) null, DelegateFieldBinder.CreateDelegate(type, (object) method));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DelegateFieldBinder() => DelegateFieldBinder.Initialize();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type ResolveType(object o, int s) => ((Module) o).ResolveType(s);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMetadataToken(object o) => ((MemberInfo) o).MetadataToken;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ResolveMethod(object o, int s) => (object) ((Module) o).ResolveMethod(s);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CreateDelegate(Type o, object s) => (object) Delegate.CreateDelegate(o, (MethodInfo) s);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFieldValue(object o, object s, object t) => ((FieldInfo) o).SetValue(s, t);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue() => true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse() => false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Initialize() => OTsGk87ZUf2N7V2pHI.KcQsnbpxF0AFDw81uM.mesgsl2zUq70o();

    [MethodImpl(MethodImplOptions.NoInlining)]
    static DelegateFieldBinder()
    {
      DelegateFieldBinder.Initialize();
      // The module is taken from this class's own assembly, so tokens resolve against the assembly
      // that contains this binder.
      DelegateFieldBinder.TargetModule = (Module) DelegateFieldBinder.GetManifestModule((object) DelegateFieldBinder.GetTypeFromHandle(typeof (DelegateFieldBinder).TypeHandle).Assembly);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle o) => Type.GetTypeFromHandle(o);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetManifestModule(object o) => (object) ((Assembly) o).ManifestModule;

    internal delegate void ObjectCallback(object o);
  }
}
