/*
 * Fills the static fields of a type in this assembly with delegates at run time. BindDelegates
 * turns a type token into a type, derives a method token from each field's own metadata token, and
 * stores a delegate for that method in the field. The static constructor caches the manifest
 * module that every lookup uses, and the other helpers wrap single reflection calls.
 */
using System;
using System.Reflection;
using KQninn7pBoGuc1iA5H;

namespace Designer.Utilities
{
	internal class DelegateProxyBinder
	{
		internal static Module ManifestModule;

		private static DelegateProxyBinder instance;

		static DelegateProxyBinder()
		{
			EnsureRuntimeInitialized();
			ManifestModule = GetTypeFromHandle(typeof(DelegateProxyBinder).TypeHandle).Assembly.ManifestModule;
		}

		public DelegateProxyBinder()
		{
			H11OlOixaglvqEuJu0.HaMBTGUzZqgZb();
		}

		internal static void BindDelegates(int typeToken)
		{
			// 0x02000000 is the ECMA-335 TypeDef table prefix, so typeToken is a row number; 5
			// gives 0x02000005.
			Type proxyType = ResolveType(ManifestModule, 0x02000000 + typeToken);
			FieldInfo[] fields = proxyType.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo field = fields[i];
				// A field token such as 0x04000003 plus 0x06000000 gives 0x0A000003, a MemberRef
				// token that ResolveMethod accepts.
				MethodInfo target = (MethodInfo)ResolveMethod(ManifestModule, GetMetadataToken(field) + 0x06000000);
				// proxyType is also the delegate type, so it must derive from MulticastDelegate;
				// the null target requires static fields.
				field.SetValue(null, (MulticastDelegate)CreateDelegate(proxyType, target));
			}
		}

		internal static Type ResolveType(object module, int token)
		{
			return ((Module)module).ResolveType(token);
		}

		internal static int GetMetadataToken(object member)
		{
			return ((MemberInfo)member).MetadataToken;
		}

		internal static object ResolveMethod(object module, int token)
		{
			return ((Module)module).ResolveMethod(token);
		}

		internal static object CreateDelegate(Type delegateType, object method)
		{
			return Delegate.CreateDelegate(delegateType, (MethodInfo)method);
		}

		internal static bool IsInstanceMissing()
		{
			return instance == null;
		}

		internal static DelegateProxyBinder GetInstance()
		{
			return instance;
		}

		internal static void EnsureRuntimeInitialized()
		{
			H11OlOixaglvqEuJu0.HaMBTGUzZqgZb();
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal delegate void ProxyCallback(object o);
	}
}
