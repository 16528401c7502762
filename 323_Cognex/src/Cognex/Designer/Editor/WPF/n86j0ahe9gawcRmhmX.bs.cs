/*
 * Binds static delegate fields of a type to methods located through metadata tokens in the module
 * that holds this class. The static constructor stores that manifest module in ProxyModule, which
 * BindDelegateFields needs before it can resolve anything. BindDelegateFields turns a type number
 * into a type, derives a method token from each field's own token and assigns a newly created
 * delegate to the field. Most of the remaining static helpers cast their object argument and make
 * one reflection call.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Editor.WPF
{
	internal partial class DelegateProxyBinder
    {
        /// <summary>
        /// Set once by the static constructor and read by every token lookup in BindDelegateFields.
        /// </summary>
        internal static System.Reflection.Module ProxyModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateProxyBinder()
        {
            XTsQ9ELnSXMPTeaI3N.h87g2e6o0GZ3iEBKwE.PUdQpLIzfAyM3();
            ProxyModule = (System.Reflection.Module)GetManifestModule(typeof(DelegateProxyBinder).Assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateProxyBinder()
        {
            Initialize();
            k9xDwPouU5XOI3jpVw(this);
        }

        // The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        // constructor has already run, so there is nothing for it to do.
        private static void k9xDwPouU5XOI3jpVw(object instance)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typeToken)
        {
            // The caller passes a row number and adding 0x02000000 forms the token given to
            // ResolveType; for example 5 becomes 0x02000005.
            System.Type type = DelegateProxyBinder.ResolveType(ProxyModule, 0x02000000 + typeToken);
            // GetFields without binding flags returns only public fields, both instance and
            // static, so any non-public field is left unbound.
            System.Reflection.FieldInfo[] array = type.GetFields();
            for (int i = 0; i < array.Length; i++) {
                System.Reflection.FieldInfo fieldInfo = array[i];
                MethodInfo methodInfo;
                // Adding 0x06000000 to the field's token selects its method by the same row
                // number; for example field token 0x04000003 gives 0x0A000003.
                methodInfo = (System.Reflection.MethodInfo)DelegateProxyBinder.ResolveMethod(ProxyModule, DelegateProxyBinder.GetMetadataToken(fieldInfo) + 0x06000000);
                // The delegate type is the resolved type itself, and the null target means only
                // static fields can be set; an instance field would make SetValue throw.
                DelegateProxyBinder.SetFieldValue(fieldInfo, null, (System.MulticastDelegate)DelegateProxyBinder.CreateDelegate(type, methodInfo));
            } // End for

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type ResolveType(object module, int token)
        {
            return ((System.Reflection.Module)module).ResolveType(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object member)
        {
            return ((System.Reflection.MemberInfo)member).MetadataToken;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveMethod(object module, int token)
        {
            return ((System.Reflection.Module)module).ResolveMethod(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(System.Type type, object method)
        {
            return System.Delegate.CreateDelegate(type, (System.Reflection.MethodInfo)method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object field, object target, object value)
        {
            ((System.Reflection.FieldInfo)field).SetValue(target, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            XTsQ9ELnSXMPTeaI3N.h87g2e6o0GZ3iEBKwE.PUdQpLIzfAyM3();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object assembly)
        {
            return ((System.Reflection.Assembly)assembly).ManifestModule;
        }

        internal delegate void ObjectAction(object o);
    }
}
