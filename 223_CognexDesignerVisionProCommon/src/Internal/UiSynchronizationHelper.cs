/*
 * Resolves a type in this assembly's manifest module by adding a base offset to the given number.
 * It then gives each field of that type a delegate of the same type, bound to a method that is
 * resolved by offsetting the field's metadata token.
 */
using System;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    internal static class UiSynchronizationHelper
    {
        #region Fields

        private const int TypeMdtBase = 0x02000000;
        private const int MdtMethodBase = 0x06000000;

        #endregion Fields

        #region Methods

        public static void SetUpdateTagsStub(int typemdt)
        {
            var externalsAssembly = typeof(UiSynchronizationHelper).Assembly.ManifestModule;
            var allStructMembers = externalsAssembly.ResolveType(typemdt + UiSynchronizationHelper.TypeMdtBase);

            // Bind each field of the resolved type to the method whose token matches the field's token.
            foreach (var structMember in allStructMembers.GetFields())
            {
                var method = (MethodInfo)externalsAssembly.ResolveMethod(structMember.MetadataToken + MdtMethodBase);
                var stub = Delegate.CreateDelegate(allStructMembers, method);
                // The null target means each field must be static for this assignment to work.
                structMember.SetValue(null, stub);
            }
        }

        #endregion Methods

        #region Nested Types

        internal delegate void SyncTagToUi(object o);

        #endregion Nested Types
    }
}
