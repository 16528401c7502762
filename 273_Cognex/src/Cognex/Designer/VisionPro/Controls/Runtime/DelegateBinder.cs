/*
 * Binds static delegate fields at run time. BindDelegateFields resolves a type from the cached
 * manifest module by token, then, for each of its public fields, resolves a method from a token
 * derived from that field's metadata token and stores a delegate of the resolved type over that
 * method in the field. The static constructor caches the module, so it must run before any
 * binding. The wrappers cast their object parameters to the reflection type they call.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.VisionPro.Controls.Runtime
{
	internal partial class DelegateBinder
	{
		internal delegate void ProxyDelegate(object o);

		internal static Module ManifestModule;

		internal static void BindDelegateFields(int typeToken)
		{
			Type type = ResolveType(ManifestModule, 33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				// Adding a fixed offset to the field's own token gives the method token, so each
				// field pairs with exactly one method; a token that resolves to no method makes
				// ResolveMethod throw.
				MethodInfo method = (MethodInfo)ResolveMethod(ManifestModule, GetMetadataToken(fieldInfo) + 100663296);
				// The null target writes a static field, and a delegate created without a target
				// needs a static method whose signature matches the type.
				SetFieldValue(fieldInfo, null, (MulticastDelegate)CreateDelegate(type, method));
			}
		}

		public DelegateBinder()
		{
			InitializeRuntime();
			SrIPCdqF7Qiw9yukRkL(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateBinder()
		{
			InitializeRuntime();
			ManifestModule = (Module)GetManifestModule(GetTypeFromHandle(typeof(DelegateBinder).TypeHandle).Assembly);
		}

		internal static Type ResolveType(object o, int s)
		{
			return ((Module)o).ResolveType(s);
		}

		internal static int GetMetadataToken(object o)
		{
			return ((MemberInfo)o).MetadataToken;
		}

		internal static object ResolveMethod(object o, int s)
		{
			return ((Module)o).ResolveMethod(s);
		}

		internal static object CreateDelegate(Type o, object s)
		{
			return Delegate.CreateDelegate(o, (MethodInfo)s);
		}

		internal static void SetFieldValue(object o, object s, object t)
		{
			((FieldInfo)o).SetValue(s, t);
		}

		internal static void InitializeRuntime()
		{
			FhjRoVx9jJr38onOyk.uT3m5E5QDkRCdANTvo.YdnXn1PzLKAn1();
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle o)
		{
			return Type.GetTypeFromHandle(o);
		}

		internal static object GetManifestModule(object o)
		{
			return ((Assembly)o).ManifestModule;
		}
	}
}
