/*
 * Fills the public fields of a type in this assembly with delegates. The type is found from its
 * type-definition row number, and the method for each field is found from that field's own
 * metadata token.
 */
using System;
using System.Reflection;

namespace Cognex.Designer.Filmstrip.IDE.Internal
{
  internal class DelegateBinder
  {
    internal static Module module;

    public DelegateBinder()
    {
      DelegateBinder.InitializeRuntime();
    }

    static DelegateBinder()
    {
      DelegateBinder.InitializeRuntime();
      // The module is cached after InitializeRuntime runs, so BindDelegates can resolve tokens
      // from its first call.
      DelegateBinder.module = typeof (DelegateBinder).Assembly.ManifestModule;
    }

    internal static void BindDelegates(int typeToken)
    {
      // Adding 0x02000000 selects the TypeDef table, so a typeToken of 3 resolves token
      // 0x02000003.
      Type delegateType = DelegateBinder.ResolveType(DelegateBinder.module, 0x02000000 + typeToken);
      FieldInfo[] fields = delegateType.GetFields();
      for (int index = 0; index < fields.Length; index++)
      {
        FieldInfo field = fields[index];
        // For example, a field token of 0x04000005 plus 0x06000000 gives method token 0x0A000005.
        MethodInfo method = (MethodInfo) DelegateBinder.module.ResolveMethod(field.MetadataToken + 0x06000000);
        // The null target works only for static fields, and CreateDelegate throws if the method's
        // signature does not match the type.
        DelegateBinder.SetFieldValue(field, null, Delegate.CreateDelegate(delegateType, method));
      }
    }

    internal static Type ResolveType(object module, int typeToken)
    {
      return ((Module) module).ResolveType(typeToken);
    }

    internal static void SetFieldValue(object field, object obj, object value)
    {
      ((FieldInfo) field).SetValue(obj, value);
    }

    internal static void InitializeRuntime()
    {
      CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.MjhV78fzeudoJ();
    }

    internal delegate void ProxyHandler(object instance);
  }
}
