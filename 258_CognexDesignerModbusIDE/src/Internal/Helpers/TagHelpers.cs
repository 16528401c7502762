/*
 * Checks whether a proposed tag name can be used and returns an error message, or an empty string
 * when the name is acceptable. It first checks that the name is well formed, then checks the host
 * register for an existing component with that name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using System;

namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    public abstract class TagHelpers
    {
        public static string ValidateNewTag(string name)
        {
            var error = "";
            // A malformed name returns the error text from the name check as it is, before the
            // register is looked up.
            if (!Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsFullyQualifiedNameValid(name, out error))
            {
                return error;
            }

            if (Cognex.Designer.Core.Internal.Host.Register.Exists(name))
            {
                var component = Cognex.Designer.Core.Internal.Host.Register.GetComponent(name) as ITag;
                // The name is taken by a component that is not an ITag.
                if (component == null)
                {
                    return $"designerResourceManager.Get(\"IDesignerResourceManager_TagExists\"){name}designerResourceManager.Get(\"IDesignerResourceManager_TagExistsNotATag\")";
                }

                // Uses the short type name when the resolver has one, and the full .NET type name
                // otherwise.
                var typeString = SystemTypeResolver.HasShortName(component.DataType)
                    ? SystemTypeResolver.TypeToName(component.DataType)
                    : component.DataType.FullName;

                return string.Format("designerResourceManager.Get(\"IDesignerResourceManager_TagExists\"){0}designerResourceManager.Get(\"IDesignerResourceManager_TagExistsTypeMismatch\"){1}", name, typeString);
            }

            // The empty string is the success result, so callers must test for emptiness rather
            // than null.
            return String.Empty;
        }
    }
}
