/*
 * Fills the public fields of a type, resolved by metadata token, with delegates built from methods
 * whose tokens derive from each field's own token.
 */
using System;
using System.Reflection;

namespace DelegateBinding {
	internal class MemberBinder {
        internal static Module manifestModule;

		// Fields

		private static MemberBinder instance;
		
		internal static void BindDelegateFields(int typemdt) {
			// 0x02000000 is the TypeDef table tag, so typemdt 5 resolves token 0x02000005.
			Type type = manifestModule.ResolveType(33554432 + typemdt);
			FieldInfo[] fields = type.GetFields();

			for (int i = 0; i < fields.Length; i++) {
				FieldInfo field = fields[i];
				// Adding 0x06000000 shifts the field token's table tag while keeping its row
				// index.
				MethodInfo method = (MethodInfo)manifestModule.ResolveMethod(field.MetadataToken + 100663296);

				// The resolved type serves as the delegate type, and the null target requires
				// static fields.
				field.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(type, method));
			}
		}
		
		// Delegates

		internal delegate void BindingCallback(
			object o);

		public MemberBinder() {

            Utilities.StaticHelper
				.Execute();
		}

		static MemberBinder() {

            Utilities.StaticHelper
				.Execute();

			// Set in the static constructor so the module is ready before any binding call.
			manifestModule = TypeFromHandle(typeof(MemberBinder).TypeHandle).Assembly.ManifestModule;
		}

		internal static bool IsInstanceMissing() {
			return instance == null;
		}
		
		internal static MemberBinder GetInstance() {
			return instance;
		}
		
		internal static Type TypeFromHandle(RuntimeTypeHandle o) {
			return Type.GetTypeFromHandle(o);
		}
	}
}
