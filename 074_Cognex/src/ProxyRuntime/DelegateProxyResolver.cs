/*
 * Fills a type's delegate fields by reflection over this assembly's manifest module. The static
 * constructor caches that module, and ResolveDelegateFields needs it. From a type token,
 * ResolveDelegateFields resolves a type, then builds a method token from each of its public
 * fields' metadata tokens. It resolves that method and stores a delegate of the resolved type in
 * the field.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ProxyRuntime
{
	internal partial class DelegateProxyResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateProxyResolver()
		{
			puB12jyefpQ9jugtot.fjdX95jareGeew8UlP.Hf770fczIGdkI();
			// ResolveDelegateFields reads this cached module.
			DelegateProxyResolver.ManifestModule = (Module)GetManifestModule(GetTypeFromHandle(typeof(DelegateProxyResolver).TypeHandle).Assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResolveDelegateFields(int typeToken)
		{
			// The sum is computed as long and cast to int, so for example typeToken 5 resolves
			// token 33554437.
			Type type = ResolveType(DelegateProxyResolver.ManifestModule, (int)((long)33554432 + (long)typeToken));
			// Only public fields are returned, and SetValue with a null target below works only
			// for static ones.
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				MethodInfo methodInfo = (MethodInfo)DelegateProxyResolver.ManifestModule.ResolveMethod((int)((long)100663296 + (long)GetMetadataToken(fieldInfo)));
				// CreateDelegate throws if the type is not a delegate type or the method's
				// signature does not match it.
				fieldInfo.SetValue(null, CreateDelegate(type, methodInfo));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateProxyResolver()
		{
			InitializeRuntime();
			NiGZUqutndJJMfXKk6d(this);
		}

		// The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
		// constructor has already run, so there is nothing for it to do.
		private static void NiGZUqutndJJMfXKk6d(object instance)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveType(object module, int token)
		{
			return ((Module)module).ResolveType(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMetadataToken(object member)
		{
			return ((MemberInfo)member).MetadataToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDelegate(Type type, object method)
		{
			return Delegate.CreateDelegate(type, (MethodInfo)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			puB12jyefpQ9jugtot.fjdX95jareGeew8UlP.Hf770fczIGdkI();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManifestModule(object assembly)
		{
			return ((Assembly)assembly).ManifestModule;
		}

		/// <summary>
		/// Written once by the static constructor and only read afterwards.
		/// </summary>
		internal static Module ManifestModule;

		internal delegate void ObjectCallback(object value);
	}
}
