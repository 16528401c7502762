/*
 * Parses a .NET type name string into a tree of CogTypeSpec nodes. Each node holds a base name,
 * nested names, generic arguments, pointer, byref and array modifiers, and an optional assembly
 * name. The nodes can be rendered back to text or resolved into a Type. Parse walks the string
 * once with a shared position index and calls itself for each generic argument. Resolve walks the
 * tree in the same order, using caller-supplied assembly and type resolvers so that lookup does
 * not have to go through Assembly.Load.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.VisionPro.Implementation.Internal
{
    public partial class CogTypeResolveUtils
    {
        class CogTypeSpec
        {
            //Assembly Resolver
            public delegate Assembly CogAssemblyResolver(string name);
            //Type resolver
            public delegate Type CogTypeResolver(Assembly asm, string name);
            /// <summary>
            /// Outermost type name, which includes its namespace. It is set by the first AddName
            /// call only.
            /// </summary>
            string name;
            /// <summary>
            /// Null when the text carried no assembly part. AssemblyFullName turns that null into
            /// "".
            /// </summary>
            string assembly_name;
            /// <summary>
            /// Names that followed '+', in order, each nested inside the previous one. The list is
            /// null until a second name is added.
            /// </summary>
            public List<string> nested;
            public List<CogTypeSpec> generic_params;
            /// <summary>
            /// One entry per bracket group, in the order written. It stays null for non-arrays,
            /// which is what IsArray tests.
            /// </summary>
            public List<CogArraySpec> array_spec;
            /// <summary>
            /// Pointer count written before any array group. A '*' after an array group is counted
            /// on that group instead.
            /// </summary>
            public int pointer_level;
            public bool is_byref;

            public bool IsArray
            {
                get { return array_spec != null; }
            }

            public string AssemblyFullName
            {
                get { return assembly_name ?? ""; }
            }

            /// <summary>
            /// Renders the type without any assembly names. For example, a spec parsed from
            /// "A`1[[B, asm]]" gives "A`1[B]", whereas FullName gives "A`1[[B, asm]]".
            /// </summary>
            public string SimpleName
            {
                get
                {
                    string ret = this.name;
                    if (nested != null)
                    {
                        foreach (string n in nested)
                        {
                            ret += "+" + n;
                        }
                    }

                    if (generic_params != null)
                    {
                        ret += "[";
                        for (int i = 0; i < generic_params.Count; i++)
                        {
                            if (i > 0)
                            {
                                ret += ",";
                            }

                            ret += generic_params[i].SimpleName;
                        }
                        ret += "]";
                    }

                    for (int i = 0; i < pointer_level; i++)
                    {
                        ret += "*";
                    }

                    if (is_byref)
                    {
                        ret += "&";
                    }

                    if (array_spec != null)
                    {
                        foreach (CogArraySpec spec in array_spec)
                        {
                            ret += spec.ToString();
                        }
                    }

                    return ret;
                }
            }

            /// <summary>
            /// Unlike SimpleName, each generic argument that has its own assembly is written
            /// through its ToString and wrapped in an extra pair of brackets, so the assembly stays
            /// attached to that argument.
            /// </summary>
            public string FullName
            {
                get
                {
                    string ret = this.name;
                    if (nested != null)
                    {
                        foreach (string n in nested)
                        {
                            ret += "+" + n;
                        }
                    }

                    if (generic_params != null)
                    {
                        ret += "[";
                        for (int i = 0; i < generic_params.Count; i++)
                        {
                            if (i > 0)
                            {
                                ret += ",";
                            }

                            if (generic_params[i].assembly_name != null)
                            {
                                ret += "[" + generic_params[i] + "]";
                            }
                            else
                            {
                                ret += generic_params[i];
                            }
                        }
                        ret += "]";
                    }

                    for (int i = 0; i < pointer_level; i++)
                    {
                        ret += "*";
                    }

                    if (is_byref)
                    {
                        ret += "&";
                    }

                    if (array_spec != null)
                    {
                        foreach (CogArraySpec spec in array_spec)
                        {
                            ret += spec.ToString();
                        }
                    }

                    return ret;
                }
            }

            /// <summary>
            /// Appends the assembly after a comma only when one was parsed, giving "Name, Assembly"
            /// in the assembly-qualified form.
            /// </summary>
            public override string ToString()
            {
                string ret = FullName;

                if (assembly_name != null)
                {
                    ret += ", " + assembly_name;
                }

                return ret;
            }

            /// <summary>
            /// Assembly-qualified names are accepted. Any text left after the recursive parse makes
            /// the name invalid, so a malformed suffix fails here and is never silently dropped.
            /// </summary>
            public static CogTypeSpec Parse(string typeName)
            {
                int pos = 0;
                if (typeName == null)
                {
                    throw new ArgumentNullException("typeName");
                }

                CogTypeSpec ret = Parse(typeName, ref pos, false, true);
                if (pos < typeName.Length)
                {
                    throw new ArgumentException("Count not parse the whole type name", "typeName");
                }

                return ret;
            }

            /// <summary>
            /// Same as the single-argument overload, except that with allowAQN false a top-level ",
            /// assembly" part is rejected unless the comma is the last character.
            /// </summary>
            public static CogTypeSpec Parse(string typeName, bool allowAQN)
            {
                int pos = 0;
                if (typeName == null)
                {
                    throw new ArgumentNullException("typeName");
                }

                CogTypeSpec ret = Parse(typeName, ref pos, false, allowAQN);
                if (pos < typeName.Length)
                {
                    throw new ArgumentException("Count not parse the whole type name", "typeName");
                }

                return ret;
            }

            /// <summary>
            /// The new code to resolve a type with more Types involved. This allows the resolveAssembly and resolveType methods to be passed in as functions through 
            /// the processing of the algorithm. In this manner, we are able to do assembly location via our own techniques, and not use Assembly.Load. In the situations
            /// where we do, the wrong type is being resolved.
            /// </summary>
            /// <param name="assemblyResolver"></param>
            /// <param name="typeResolver"></param>
            /// <param name="throwOnError"></param>
            /// <param name="ignoreCase"></param>
            /// <returns></returns>
            public Type Resolve(CogAssemblyResolver assemblyResolver, CogTypeResolver typeResolver, bool throwOnError, bool ignoreCase)
            {
                Assembly assembly = null;

                //If both assemblyResolver and typeResolver are NULL, then we just preform straight .NET type loading. 
                if ((assemblyResolver == null) && (typeResolver == null))
                {
                    return Type.GetType(this.ToString(), throwOnError, ignoreCase);
                }

                // An empty or null assembly name leaves assembly null. The type resolver then has
                // to search for the type without a specific assembly.
                if (!string.IsNullOrEmpty(assembly_name))
                {
                    if (assemblyResolver != null)
                    {
                        //If we've supplied an assemblyResolver, use that
                        assembly = assemblyResolver(assembly_name);
                    }
                    else
                    {
                        //No assemblyResolver, so we're forced to used the one supplied by .NET - which may then have issues.
                        assembly = Assembly.Load(assembly_name);
                    }
                    if (assembly == null)
                    {
                        if (throwOnError)
                        {
                            throw new System.IO.FileNotFoundException("Could not resolve assembly '" + assembly_name + "'");
                        }
                        return null;
                    }
                }

                Type type = null;

                // The custom resolver gets only the assembly and the base name. Nested names,
                // generic arguments and modifiers are applied afterwards by this method, and
                // ignoreCase is not passed to the resolver.
                if (typeResolver != null)
                {
                    //We've been given a specific TypeResolver, so use this to try and find the name
                    type = typeResolver(assembly, this.name);
                }
                else
                {
                    type = (assembly != null) ? assembly.GetType(this.name, false, ignoreCase) : Type.GetType(this.name, false, ignoreCase);
                }
                if (type == null)
                {
                    if (throwOnError)
                    {
                        throw new TypeLoadException("Could not resolve type '" + this.name + "'");
                    }
                    return null;
                }

                // Each nested name is looked up inside the type found so far, including non-public
                // nested types, so "A+B+C" resolves C within B within A.
                if (nested != null)
                {
                    foreach (string nestedName in nested)
                    {
                        Type nestedType = type.GetNestedType(nestedName, BindingFlags.Public | BindingFlags.NonPublic);
                        if (nestedType == null)
                        {
                            if (throwOnError)
                            {
                                throw new TypeLoadException("Could not resolve type '" + nestedName + "'");
                            }
                            return null;
                        }
                        type = nestedType;
                    }
                }

                // Each argument is resolved recursively with the same resolvers and flags. A
                // failed argument either throws or makes the whole result null, depending on
                // throwOnError.
                if (generic_params != null)
                {
                    Type[] param_types = new Type[generic_params.Count];
                    for (int i = 0; i < param_types.Length; i++)
                    {
                        Type param_type = generic_params[i].Resolve(assemblyResolver, typeResolver, throwOnError, ignoreCase);
                        if (param_type == null)
                        {
                            if (throwOnError)
                            {
                                throw new TypeLoadException("Could not resolve type '" + generic_params[i].name + "'");
                            }
                            return null;
                        }
                        param_types[i] = param_type;
                    }

                    type = type.MakeGenericType(param_types);
                }

                // The modifiers are applied as pointers on the element, then array groups in
                // written order, and byref last. For example, "Int32*[]" becomes an array of Int32
                // pointers.
                for (int i = 0; i < pointer_level; i++)
                {
                    type = type.MakePointerType();
                }

                if (array_spec != null)
                {
                    foreach (CogArraySpec spec in array_spec)
                    {
                        type = spec.Resolve(type);
                    }
                }

                if (is_byref)
                {
                    type = type.MakeByRefType();
                }
                return type;
            }


            /// <summary>
            /// The first name becomes the base name, and every later name (one per '+') is appended
            /// to nested.
            /// </summary>
            private void AddName(string type_name)
            {
                if (name == null)
                {
                    name = type_name;
                    return;
                }

                if (nested == null)
                {
                    nested = new List<string>();
                }

                nested.Add(type_name);
            }

            private void AddArray(CogArraySpec array)
            {
                if (array_spec == null)
                {
                    array_spec = new List<CogArraySpec>();
                }

                array_spec.Add(array);
            }

            /// <summary>
            /// Moves pos past whitespace only. It stops at the end of the string without reading
            /// beyond it.
            /// </summary>
            private static void SkipSpace(string name, ref int pos)
            {
                int p = pos;
                for (; p < name.Length && Char.IsWhiteSpace(name[p]); p++)
                {
                    ;
                }

                pos = p;
            }

            /// <summary>
            /// p is both the input start position and the output position. On return it points at
            /// the character the caller should look at next: a ',' or ']' that the caller must
            /// handle, or one past a ']' or the end that this call has already consumed. is_recurse
            /// marks a generic argument. allow_aqn marks an argument written in its own brackets,
            /// which may carry an assembly.
            /// </summary>
            private static CogTypeSpec Parse(string name, ref int p, bool is_recurse, bool allow_aqn)
            {
                int pos = p;
                int start = pos;
                char c;
                bool parsing_aqn = false;
                CogTypeSpec ret = new CogTypeSpec();

                // The first loop scans the base and nested names. It stops on the first character
                // that ends a name and leaves pos on that character, so the modifier loop below
                // starts by reading it.
                SkipSpace(name, ref pos);
                start = pos;
                for (; pos < name.Length; pos++)
                {
                    c = name[pos];

                    switch (c)
                    {
                        // '+' separates a nested type name, and scanning continues with the next
                        // name.
                        case '+':
                            {
                                ret.AddName(name.Substring(start, pos - start));
                                start = pos + 1;
                                break;
                            }
                        // A ',' or ']' ends the name. For an unbracketed generic argument such as
                        // B in "A`1[B,C]", the call returns at once with p on the separator so the
                        // caller can read it.
                        case ',':
                        case ']':
                            {
                                ret.AddName(name.Substring(start, pos - start));
                                start = pos + 1;
                                parsing_aqn = true;
                                if (is_recurse && !allow_aqn)
                                {
                                    p = pos;
                                    return ret;
                                }
                                break;
                            }
                        // '&', '*' and '[' end the name. start is moved past pos, so the AddName
                        // after the loop does not add the same text again.
                        case '&':
                        case '*':
                        case '[':
                            {
                                ret.AddName(name.Substring(start, pos - start));
                                start = pos + 1;
                                parsing_aqn = true;
                                break;
                            }
                        // Quotes and parentheses are kept as ordinary characters of the name.
                        case '\'':
                        case '(':
                        case ')':
                            {
                                // VP Specific ....
                                break;
                            }
                    }

                    if (parsing_aqn)
                    {
                        break;
                    }
                }

                // Adds the last name when the string ended without any modifier or separator.
                if (start < pos)
                {
                    ret.AddName(name.Substring(start, pos - start));
                }

                if (parsing_aqn) // if consumed all characters without parsing AQN, then this code will not be executed ...
                {
                    for (; pos < name.Length; pos++)
                    {
                        c = name[pos];
                        switch (c)
                        {
                            // Only one '&' is allowed. The '*' and '[' checks below also reject
                            // anything after it, so byref can only come last.
                            case '&':
                                {
                                    if (ret.is_byref)
                                    {

                                        throw new ArgumentException("Can't have a byref of a byref", "typeName");
                                    }
                                    ret.is_byref = true;
                                    break;
                                }
                            // Before any bracket group, '*' counts on the type itself. After a
                            // group it counts on the latest group. For example, "Int32[,]*"
                            // resolves to a pointer to a two-dimensional array.
                            case '*':
                                {
                                    if (ret.is_byref)
                                    {
                                        throw new ArgumentException("Can't have a pointer to a byref type", "typeName");
                                    }
                                    if (ret.array_spec != null && ret.array_spec.Count > 0)
                                    {
                                        ret.array_spec[ret.array_spec.Count - 1].pointer_level++;
                                    }
                                    else
                                    {
                                        ret.pointer_level++;
                                    }
                                    break;
                                }
                            // A comma here starts an assembly name, or separates generic arguments
                            // in a recursive call.
                            case ',':
                                {
                                    // AQN
                                    if (is_recurse)
                                    {
                                        // A bracketed argument takes its assembly up to the next
                                        // ']'. For example, in "A`1[[B, asm]]" it reads "asm" and
                                        // sets p past that ']', so the caller next sees the outer
                                        // ']'.
                                        if (allow_aqn)
                                        {
                                            int e = pos;
                                            for (; e < name.Length && name[e] != ']'; e++)
                                            {
                                                ;
                                            }
                                            if (e >= name.Length)
                                            {
                                                throw new ArgumentException("Unmatched ']' while parsing generic argument assembly name");
                                            }
                                            ret.assembly_name = (name.Substring(pos + 1, e - pos - 1)).Trim();
                                            p = e + 1; // Pass ']' to caller
                                            return ret;
                                        }
                                        // An unbracketed argument cannot carry an assembly, so the
                                        // comma is handed back to the caller as an argument
                                        // separator.
                                        p = pos;
                                        return ret;
                                    }

                                    // At the top level the rest of the string is the assembly
                                    // name. Constructing an AssemblyName from it rejects text it
                                    // cannot read. pos is then set to the end so that the loop
                                    // stops.
                                    if (allow_aqn)
                                    {
                                        ret.assembly_name = name.Substring(pos + 1).Trim();
                                        AssemblyName a = new AssemblyName(ret.assembly_name);

                                        if (a == null)
                                        {
                                            throw new ArgumentException("Bad assembly info string: " + ret.assembly_name, "typeName");
                                        }
                                        pos = name.Length;
                                    }
                                    else
                                    {
                                        if (pos != name.Length - 1)
                                        {
                                            throw new ArgumentException("Found AQN information when none is allowed");
                                        }
                                    }
                                    break;
                                }
                            // Whitespace is skipped after the '[' so that the next character can
                            // decide between an array group and a generic argument list.
                            case '[':
                                {
                                    if (ret.is_byref)
                                    {
                                        throw new ArgumentException("Byref qualifier must be the last one of a type", "typeName");
                                    }

                                    pos++;
                                    SkipSpace(name, ref pos);
                                    if (pos >= name.Length)
                                    {
                                        throw new ArgumentException("Invalid array/generic spec", "typeName");
                                    }
                                    // Any character other than ',', '*' or ']' starts a generic
                                    // argument list, so "[]", "[,]" and "[*]" are array groups and
                                    // "[B]" is an argument list. Generic arguments are refused
                                    // after an array group.
                                    if (name[pos] != ',' && name[pos] != '*' && name[pos] != ']')
                                    {
                                        List<CogTypeSpec> args = new List<CogTypeSpec>();
                                        if (ret.IsArray)
                                        {
                                            throw new ArgumentException("generic args after array spec", "typeName");
                                        }
                                        do
                                        {
                                            SkipSpace(name, ref pos);
                                            // A leading '[' marks an argument that may carry its
                                            // own assembly. It is consumed here, and the recursive
                                            // call consumes the matching ']'.
                                            bool aqn = pos < name.Length && name[pos] == '[';
                                            if (aqn)
                                            {
                                                pos++;
                                            }
                                            args.Add(CogTypeSpec.Parse(name, ref pos, true, aqn));
                                            if (pos >= name.Length)
                                            {
                                                throw new ArgumentException("Invalid generic arguments spec", "typeName");
                                            }
                                            // After each argument, pos must sit on ']' (end of the
                                            // list) or ',' (next argument). Any other character is
                                            // an error. The final ']' is left for the loop's pos++
                                            // to step past.
                                            if (name[pos] == ']')
                                            {
                                                break;
                                            }

                                            if (name[pos] == ',')
                                            {
                                                pos++;
                                            }
                                            else
                                            {
                                                throw new ArgumentException("Invalid generic arguments separator " + name[pos], "typeName");
                                            }
                                        } while (pos < name.Length);

                                        if (pos >= name.Length || name[pos] != ']')
                                        {
                                            throw new ArgumentException("Error parsing generic params spec", "typeName");
                                        }
                                        ret.generic_params = args;
                                    }
                                    else
                                    {
                                        // Counts the commas to get the rank and one optional '*'
                                        // for a bound group. "[,,]" gives 3 dimensions, and "[*,]"
                                        // is rejected below because a bound group must have rank
                                        // 1.
                                        int dims = 1;
                                        bool bound = false;
                                        while (pos < name.Length && name[pos] != ']')
                                        {
                                            if (name[pos] == '*')
                                            {
                                                if (bound)
                                                {
                                                    throw new ArgumentException("Array spec cannot have 2 bound dimensions", "typeName");
                                                }

                                                bound = true;
                                            }
                                            else if (name[pos] != ',')
                                            {
                                                throw new ArgumentException("Invalid character in array spec " + name[pos], "typeName");
                                            }
                                            else
                                            {
                                                dims++;
                                            }
                                            pos++;
                                            SkipSpace(name, ref pos);
                                        }
                                        if (pos >= name.Length || name[pos] != ']')
                                        {
                                            throw new ArgumentException("Error parsing array spec", "typeName");
                                        }
                                        if (dims > 1 & bound)
                                        {
                                            throw new ArgumentException("Invalid array spec, multi-dimensional array cannot be bound", "typeName");
                                        }

                                        ret.AddArray(new CogArraySpec(dims, bound));
                                    }
                                    break;
                                }
                            // Inside a recursive call, a bracketed argument consumes its own
                            // closing ']', while an unbracketed argument leaves it for the caller.
                            // At the top level there is nothing for it to close.
                            case ']':
                                {
                                    if (is_recurse)
                                    {
                                        if (allow_aqn)
                                        {
                                            p = pos + 1; // To shift past the ']'
                                        }
                                        else
                                        {
                                            p = pos;
                                        }
                                        return ret;
                                    }
                                    else
                                    {
                                        throw new ArgumentException("Unmatched ']'", "typeName");
                                    }
                                }
                            // Any other character in the modifier section is rejected, including
                            // whitespace outside brackets, and the message reports its position.
                            default:
                                {
                                    throw new ArgumentException("Bad type def, can't handle '" + name[pos] + "' at " + pos, "typeName");
                                }
                        }
                    }
                }
                // Reports how far parsing got. The public Parse overloads compare this with the
                // string length to catch leftover text.
                p = pos;
                return ret;
            }
        }
    }
}
