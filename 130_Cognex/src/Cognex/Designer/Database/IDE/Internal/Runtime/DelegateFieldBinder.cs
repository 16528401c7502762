/*
 * Fills the fields of a delegate type with delegates made from methods in this assembly's manifest
 * module. The static constructor stores that module in AssemblyModule before any binding happens.
 * BindDelegateFields then resolves the type from the given number plus a fixed offset. For each
 * public field, it resolves a method whose token is the field's metadata token plus another
 * offset, builds a delegate of that type and stores it in the field.
 */
using System;
using System.Reflection;

namespace Cognex.Designer.Database.IDE.Internal.Runtime
{
    internal class DelegateFieldBinder
    {
        #region Methods

        internal static void BindDelegateFields(int typemdt)
        {
            Type delegateType = AssemblyModule.ResolveType(33554432 + typemdt);
            FieldInfo[] fields = delegateType.GetFields();
            for (int index = 0; index < fields.Length; index++)
            {
                FieldInfo fieldInfo = fields[index];
                // The as cast yields null for a resolved constructor, and CreateDelegate then
                // throws.
                MethodInfo method = AssemblyModule.ResolveMethod(fieldInfo.MetadataToken + 100663296) as MethodInfo;
                // The null target means every bound field must be static.
                SetFieldValue(fieldInfo, null, Delegate.CreateDelegate(delegateType, method));
            }
        }

        public DelegateFieldBinder()
        {
            Initialize();
        }

        static DelegateFieldBinder()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.FDGoNDFz8cDHQ();
            AssemblyModule = (Module)GetManifestModule(typeof(DelegateFieldBinder).Assembly);
        }

        internal static void SetFieldValue(object field, object target, object value)
        {
            ((FieldInfo)field).SetValue(target, value);
        }

        internal static bool IsInstanceNull()
        {
            return _instance == null;
        }

        internal static DelegateFieldBinder GetInstance()
        {
            return _instance;
        }

        internal static void Initialize()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.FDGoNDFz8cDHQ();
        }

        internal static object GetManifestModule(object assembly)
        {
            return ((Assembly)assembly).ManifestModule;
        }

        #endregion

        #region Fields

        internal static Module AssemblyModule;

        private static DelegateFieldBinder _instance;

        #endregion

        #region Nested Types

        internal delegate void ObjectCallback(object o);

        #endregion
    }
}
