/*
 * Checks a compiled C# script's cached references to tags and functions against the live register,
 * and turns each mismatch into an error entry. FindDefinitionErrors looks up every referenced
 * component by its original name. It collects CSharpErrorInformation entries that carry the script
 * path and line number. FindScriptCompileErrors overrides ScriptErrorSearcher: it reports an
 * uncompiled script when there is no script object, and otherwise converts those entries to plain
 * ErrorInformation. The class is exported through System.Composition as a shared ISystemSearcher.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Initialization;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Designer.Scripting.IDE.Internal.Search;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    using Resources = Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Shared, Export(typeof(ISystemSearcher))]
    public class CSharpScriptSearcher : ScriptErrorSearcher<CSharpScriptDefinition>
    {
        /// <summary>
        /// Returns an empty list when every reference resolves cleanly. One reference can add two
        /// entries, for example a tag that is both obsolete and of a changed data type. References
        /// whose type is neither Tag nor Func are skipped.
        /// </summary>
        public static System.Collections.Generic.List<CSharpErrorInformation> FindDefinitionErrors(CSharpScriptDefinition definition, string path)
        {
            System.Collections.Generic.List<CSharpErrorInformation> errors = new System.Collections.Generic.List<CSharpErrorInformation>();
            // Iterates an array built from the references by ToArray rather than the live
            // sequence.
            foreach (ScriptObjectReference r in definition.ReferencedComponents.ToArray())
            {
                if (r.Type == Scripting.Internal.SyntaxSegmentType.Tag)
                {
                    // If the name exists but the component is not an ITag, nothing is reported,
                    // unlike the function branch below.
                    if (Register.Exists(r.OriginalName))
                    {
                        if (Register.GetComponent(r.OriginalName) is ITag t)
                        {
                            if (t.IsObsolete)
                            {
                                // The displayed name prefers the handle's current name and falls
                                // back to the cached name. This entry is the only one in the file
                                // that passes false for the flag.
                                string message = string.Format(Resources.CompiledScript0ReferencesAnObsoleteTag1, path, r.Handle?.Name ?? r.OriginalName, t.ObsoleteInfo);
                                errors.Add(new CSharpErrorInformation(Resources.Scripts, message, path, false, r.LineNumber));
                            }

                            // A tag whose data type changed after compilation no longer matches
                            // the type cached in the reference.
                            if (t.DataType != r.OriginalDataType)
                            {
                                errors.Add(new CSharpErrorInformation(Resources.Scripts,
                                    string.Format(Resources.CompiledScript0HasCachedAnIncorrectTagDataType, path, r.OriginalName), path, true, r.LineNumber));
                            }
                        }
                    }
                    else if (r.Handle != null && Register.Exists(r.Handle.Ptr))
                    {
                        // The original name is gone but the handle's pointer is still registered,
                        // so the tag was renamed. The message shows the handle's new name.
                        errors.Add(new CSharpErrorInformation(Resources.Scripts,
                            string.Format(Resources.CompiledScript0ReferencesARenamedTag1, path, r.Handle.Name), path, true, r.LineNumber));
                    }
                    else
                    {
                        // Neither the cached name nor a handle resolves, so the tag is treated as
                        // nonexistent.
                        errors.Add(new CSharpErrorInformation(Resources.Scripts,
                            string.Format(Resources.CompiledScript0ReferencesANonexistentTag1, path, r.OriginalName), path, true, r.LineNumber));
                    }
                }
                else if (r.Type == Scripting.Internal.SyntaxSegmentType.Func)
                {
                    if (Register.Exists(r.OriginalName))
                    {
                        if (Register.GetComponent(r.OriginalName) is IFunction f)
                        {
                            if (f.IsObsolete)
                            {
                                errors.Add(new CSharpErrorInformation(Resources.Scripts,
                                    string.Format(Resources.CompiledScript0ReferencesAnObsoleteFunction, path, r.OriginalName, f.Information),
                                    path,
                                    true,
                                    r.LineNumber));
                            }

                            // The function's current return type is compared with the data type
                            // cached at compile time.
                            if (f.ReturnType != r.OriginalDataType)
                            {
                                errors.Add(new CSharpErrorInformation(Resources.Scripts,
                                    string.Format(Resources.CompiledScript0HasCachedAnIncorrectFunction, path, r.OriginalName), path, true, r.LineNumber));
                            }
                        }
                        else
                        {
                            // The name is registered but belongs to something that is not an
                            // IFunction.
                            errors.Add(new CSharpErrorInformation(Resources.Scripts,
                                string.Format(Resources.CompiledScript0ReferencesAnFunction1ThatNo, path, r.OriginalName), path, true, r.LineNumber));
                        }
                    }
                    else
                    {
                        errors.Add(new CSharpErrorInformation(Resources.Scripts,
                            string.Format(Resources.CompiledScript0ReferencesANonexistentFunction, path, r.OriginalName), path, true, r.LineNumber));
                    }
                }
            }
            return errors;
        }

        protected override System.Collections.Generic.IEnumerable<ErrorInformation> FindScriptCompileErrors(
            CSharpScriptDefinition scriptDefinition, IScriptObject scriptObject, string path, IScriptableObject owner)
        {
            // With no compiled object, a single "not compiled" error is returned and the
            // definition's references are not checked.
            if (scriptObject == null)
            {
                return new[] {
                    new ErrorInformation(UserMessages.InvalidScriptError, string.Format(Cognex.Designer.Scripting.IDE.Properties.Resources.Script0IsNotCompiled, path), path, true)
                };
            }

            // Only category, description, source and the flag are carried over, so the line number
            // is dropped in this conversion.
            return FindDefinitionErrors(scriptDefinition, path).Select(c => new ErrorInformation(c.Category, c.Description, c.Source, c.IsError));
        }
    }
}
