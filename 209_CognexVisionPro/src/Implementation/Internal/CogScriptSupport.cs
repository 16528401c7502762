using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Helpers of the tool scripts (no part held this class; written from its callers): the rule
    /// that a name the scripts use as a variable must obey.
    /// </summary>
    public static class CogScriptSupport
    {
        /// <summary>
        /// True where the name is a valid variable name in both script languages (C# and VB).
        /// </summary>
        public static bool IsValidVariableName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            using (CSharpCodeProvider cs = new CSharpCodeProvider())
            using (VBCodeProvider vb = new VBCodeProvider())
                return cs.IsValidIdentifier(name) && vb.IsValidIdentifier(name);
        }
    }
}
