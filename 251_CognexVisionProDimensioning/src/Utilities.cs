/*
 * Reads a type's first EditorAttribute, including inherited ones, and creates the edit control
 * that attribute names through its parameterless constructor. It returns null when there is no
 * such attribute or the instance is not a CogEditControlBaseV2.
 */
namespace Cognex.VisionPro.Dimensioning
{
    using System;
    using System.ComponentModel;
    using Cognex.VisionPro;
    using System.Windows.Forms;
    using System.Reflection;

    internal class Utilities
    {
        public static CogEditControlBaseV2 CreateEditControl(System.Type type)
        {
            // search for EditorAttribute
            object[] attrs = type.GetCustomAttributes(typeof(EditorAttribute), true);

            if (attrs.Length > 0)
            {
                EditorAttribute editorAttr = attrs[0] as EditorAttribute;

                if (editorAttr != null)
                {
                    // Type.GetType resolves only assembly-qualified names or types in the calling
                    // assembly or mscorlib. A null result makes CreateInstance throw.
                    Type editControlType = Type.GetType(editorAttr.EditorTypeName);
                    return Activator.CreateInstance(editControlType) as CogEditControlBaseV2;
                }
            }                
       
            return null;
        }
    }
}
