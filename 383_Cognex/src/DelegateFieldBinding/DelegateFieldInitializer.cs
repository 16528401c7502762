using System;
using System.Reflection;

namespace DelegateFieldBinding;

internal class DelegateFieldInitializer
{
	public DelegateFieldInitializer()
	{
		PkZNy5NHw5uv5Fw8mk.FZuIh5fXAJkFEPLJDX.VgJpTACz8I8nc();
	}

	internal static void InitializeDelegateFields(int typemdt)
	{
		// Adding 0x02000000 turns a TypeDef row number into a full token, so 5 becomes 0x02000005.
		Type type = DelegateFieldInitializer.manifestModule.ResolveType(33554432 + typemdt);
		FieldInfo[] fields = type.GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			FieldInfo fieldInfo = fields[i];
			// A field token 0x04000003 plus 0x06000000 gives 0x0A000003, a MemberRef token, so
			// each field's row number picks the method it binds to.
			MethodInfo method = (MethodInfo)DelegateFieldInitializer.ResolveMethod(DelegateFieldInitializer.manifestModule, fieldInfo.MetadataToken + 100663296);
			// SetValue with null requires every public field to be static.
			fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
		}
	}

	static DelegateFieldInitializer()
	{
		PkZNy5NHw5uv5Fw8mk.FZuIh5fXAJkFEPLJDX.VgJpTACz8I8nc();
		DelegateFieldInitializer.manifestModule = typeof(DelegateFieldInitializer).Assembly.ManifestModule;
	}

	internal static object ResolveMethod(object o, int p)
	{
		return ((Module)o).ResolveMethod(p);
	}

	internal static bool IsInstanceMissing()
	{
		return DelegateFieldInitializer.instance == null;
	}

	internal static DelegateFieldInitializer GetInstance()
	{
		return DelegateFieldInitializer.instance;
	}

	internal static Module manifestModule;

	internal static DelegateFieldInitializer instance;

	internal delegate void ObjectCallback(object o);
}
