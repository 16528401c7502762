using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Serialization.Json.Internal
{
    //*******************************************************************************
    // UnsafeMemberAccessor
    //
    internal class UnsafeMemberAccessor
    {
        // The module of this assembly.
        internal static System.Reflection.Module AssemblyModule;

        //*******************************************************************************
        // InitializeDelegateFields
        //
        // Assigns each field of a given type a delegate of that type, bound to the method
        // whose metadata token corresponds to the field's token.
        //
        // Arguments:
        //  typemdt   - metadata id of the type whose fields should be initialized.
        //
        internal static void InitializeDelegateFields(int typemdt)
        {
            // Get type and retrieve all its fields.
            var type = (System.Type)AssemblyModule.ResolveType(0x02000000 + typemdt);
            var tfields = type.GetFields();

            // For each field...
            foreach (var tfield in tfields)
            {
                // Create a delegate for the matching method and store it in the field.
                var dm = (System.Reflection.MethodInfo)AssemblyModule.ResolveMethod(tfield.MetadataToken + 0x06000000);
                tfield.SetValue(null, (System.MulticastDelegate)System.Delegate.CreateDelegate(type, dm));
            }
        }

        //*******************************************************************************
        // Static ctor
        // 
        // Gets the current module.
        //
        static UnsafeMemberAccessor()
        {
            AssemblyModule = typeof(UnsafeMemberAccessor).Assembly.ManifestModule;
        }

        //*******************************************************************************
        // Delegate
        //
        internal delegate void FieldDelegate(object o);
    }
}
