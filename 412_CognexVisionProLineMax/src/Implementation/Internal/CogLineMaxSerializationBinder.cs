/*
 * Maps type names read from serialized data onto current types during deserialization, and passes
 * everything else to a wrapped binder. BindToType tries IsReplacedType first and then
 * IsRenamedType, and resolves any match with Type.GetType on the new assembly-qualified name. For
 * generic names that contain "MultiLineFinder", the generic arguments are split out with regular
 * expressions and a bracket-depth scanner, and each argument is bound again through BindToType.
 * The generic name is then rebuilt from the results. Names matched under the old assembly but
 * missing from its table throw NotImplementedException instead of falling through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Text.RegularExpressions;
namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
  /// <summary>
  /// Every name that neither table handles goes to the wrapped binder, so this class only adds
  /// mappings on top of the default binding.
  /// </summary>
  public sealed class CogLineMaxSerializationBinder : SerializationBinder
  {
    readonly SerializationBinder _defaultBinder;

    public CogLineMaxSerializationBinder(SerializationBinder defaultBinder)
    {
      // The wrapped binder is the fallback for every unmapped name, so it must be present; null is
      // rejected here rather than failing later inside BindToType.
      if (defaultBinder == null)
      {
        throw new ArgumentNullException("defaultBinder");
      }
      
      _defaultBinder = defaultBinder;
    }
    
    public sealed override Type BindToType(string assemblyName, string typeName)
    {
      string newTypeName;
      string newAssemblyName;
      newAssemblyName = null;
      newTypeName = null;

      // The || short-circuits, so IsRenamedType runs only when no replacement matched. Each helper
      // overwrites both out values, including when it returns false.
      if (IsReplacedType(assemblyName, typeName, out newAssemblyName, out newTypeName) ||
          IsRenamedType(assemblyName, typeName, out newAssemblyName, out newTypeName))
      {
        // Type.GetType returns null rather than throwing when the name cannot be resolved, and
        // that null is returned to the caller as is.
        return Type.GetType(string.Format("{0}, {1}", newTypeName, newAssemblyName));
      }
      
      // Reached only when both helpers returned false, so the original names go through unchanged.
      return _defaultBinder.BindToType(assemblyName, typeName);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool IsAssemblyName(string fullOrPartial, string partial)
    {
      // Accepts the bare simple name or a full display name that starts with it.
      // "Cognex.VisionPro, Version=..." matches "Cognex.VisionPro", but "Cognex.VisionPro.LineMax"
      // does not, because the next character must be a comma.
      return (fullOrPartial == partial || fullOrPartial.StartsWith(partial + ","));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool IsReplacedType(string assemblyNameOld, string typeNameOld, out string assemblyNameNew, out string typeNameNew)
    {
      // Only the one- and two-parameter morphable generics are supported. Any other name in this
      // assembly that contains "CogMorphable" throws instead of reaching the default binder.
      if (IsAssemblyName(assemblyNameOld, "Cognex.VisionPro") &&
          typeNameOld.Contains("CogMorphable"))
      {
        Type morphableHelperType;
        
        if (typeNameOld.StartsWith("Cognex.VisionPro.Implementation.CogMorphable`1["))
        {
          morphableHelperType = typeof(Morphable1SerializationHelper);
        }
        else if (typeNameOld.StartsWith("Cognex.VisionPro.Implementation.CogMorphable`2["))
        {
          morphableHelperType = typeof(Morphable2SerializationHelper);
        }
        else
        {
          throw new System.NotImplementedException(string.Format("Unhandled Morphable type: {0}", typeNameOld));
        }
        
        // Both the assembly and the type name come from the helper type itself, so the result
        // stays correct if the helpers move.
        assemblyNameNew = morphableHelperType.Assembly.FullName;
        typeNameNew = morphableHelperType.FullName;
        return true;
      }

      assemblyNameNew = assemblyNameOld;
      typeNameNew = typeNameOld;
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool IsRenamedType(
        string assemblyNameOld,
        string typeNameOld,
        out string assemblyNameNew,
        out string typeNameNew)
    {
      // Once the assembly and substring match, each name must appear in the chain below. An
      // unknown name throws at the final else rather than being tried by the later checks.
      if (IsAssemblyName(assemblyNameOld, "Cognex.VisionPro.MultiLineFinder") &&
          typeNameOld.Contains("MultiLineFinder"))
      {
        Type vpl3ReplacementType;
        if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderLineFittingModeConstants")
        {
          vpl3ReplacementType = typeof(CogLineMaxFittingModeConstants);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderLinePolarityConstants")
        {
          vpl3ReplacementType = typeof(CogLineMaxPolarityConstants);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderResultGraphicConstants")
        {
          vpl3ReplacementType = typeof(CogLineMaxResultGraphicConstants);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderCurrentRecordConstants")
        {
          vpl3ReplacementType = typeof(CogLineMaxCurrentRecordConstants);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderLastRunRecordConstants")
        {
          vpl3ReplacementType = typeof(CogLineMaxLastRunRecordConstants);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderLastRunRecordDiagConstants")
        {
          vpl3ReplacementType = typeof(CogLineMaxLastRunRecordDiagConstants);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderTool")
        {
          vpl3ReplacementType = typeof(CogLineMaxTool);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderEdgeDetectionParams")
        {
          vpl3ReplacementType = typeof(CogLineMaxEdgeDetectionParams);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderResults")
        {
          vpl3ReplacementType = typeof(CogLineMaxResults);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderResult")
        {
          vpl3ReplacementType = typeof(CogLineMaxResult);
        }
        else if (typeNameOld.StartsWith("Cognex.VisionPro.MultiLineFinder.Implementation.CogMultiLineFinderResultBase"))
        {
          vpl3ReplacementType = typeof(CogLineMaxResult);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderEdgePoint")
        {
          vpl3ReplacementType = typeof(CogLineMaxEdgePoint);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinderMFOVEdgePoint")
        {
          vpl3ReplacementType = typeof(CogLineMaxEdgePoint);
        }
        else if (typeNameOld == "Cognex.VisionPro.MultiLineFinder.CogMultiLineFinder")
        {
          vpl3ReplacementType = typeof(CogLineMax);
        }
        else
        {
          throw new System.NotImplementedException(string.Format("Unhandled MultiLineFinder type: {0}", typeNameOld));
        }
        assemblyNameNew = vpl3ReplacementType.Assembly.FullName;
        typeNameNew = vpl3ReplacementType.FullName;

        return true;
      }

      // This branch handles names from any assembly, for example a framework generic collection
      // whose type arguments mention the old types. If the name does not parse as a generic,
      // control falls through to the enum checks below.
      if (typeNameOld.Contains("MultiLineFinder"))
      {
        string genericClassNameMaybe = null;
        string genericTypeArgumentNamesMaybe = null;
        string assemblyNameMaybe = null;

        if (TryParseGenericTypeName(typeNameOld, out genericClassNameMaybe, out genericTypeArgumentNamesMaybe, out assemblyNameMaybe))
        {
          // Reads the arity from the backtick suffix: "List`2" gives a Groups[1] value of "2".
          Match match = new Regex("^.+?\\`(\\d+)$").Match(genericClassNameMaybe);
          Debug.Assert(match.Success);
          Debug.Assert(match.Groups[0].Value == genericClassNameMaybe);

          int numGenericTypeArgumentsExpected = int.Parse(match.Groups[1].Value);

          // Strips one outer pair of brackets, so "[[A, x],[B, y]]" becomes "[A, x],[B, y]", the
          // form ParseTypeNames expects.
          Match genericTypeArgumentNamesMaybeMatch = Regex.Match(genericTypeArgumentNamesMaybe, "^\\[(\\[.+\\])\\]$");
          Debug.Assert(genericTypeArgumentNamesMaybeMatch.Success);
          Debug.Assert(genericTypeArgumentNamesMaybeMatch.Groups[0].Value == genericTypeArgumentNamesMaybe);

          List<string> argTypeOldNames = ParseTypeNames(genericTypeArgumentNamesMaybeMatch.Groups[1].Value, (sbyte)'[', (sbyte)']', (sbyte)',');

          Debug.Assert(argTypeOldNames.Count == numGenericTypeArgumentsExpected);

          List<Type> argTypeNews = new List<Type>(numGenericTypeArgumentsExpected);
          for (int i = 0; i < numGenericTypeArgumentsExpected; ++i)
          {
            string argTypeOldName = argTypeOldNames[i];

            string argTypeNewAssembly = null;
            string argTypeNewName = null;
            // Cleared because the same variable is reused as an out argument for each generic
            // argument.
            assemblyNameMaybe = null;

            // A nested generic argument keeps its class name and bracketed arguments together and
            // moves its trailing assembly part into assemblyNameMaybe, so the recursive bind sees
            // the same split as a top-level name.
            if (TryParseGenericTypeName(argTypeOldName, out argTypeNewName, out argTypeNewAssembly, out assemblyNameMaybe))
            {
              Debug.Assert(!string.IsNullOrEmpty(assemblyNameMaybe));
              Debug.Assert(argTypeOldName.EndsWith(assemblyNameMaybe));
              Debug.Assert(argTypeOldName.StartsWith(argTypeNewName + argTypeNewAssembly));
              argTypeOldName = argTypeNewName + argTypeNewAssembly;
            }
            else
            {
              // A non-generic argument such as "Foo, Asm" is split into "Foo" and "Asm". Without a
              // comma, group 2 is empty and an empty assembly name is passed on.
              match = Regex.Match(argTypeOldName, "^(.+?)" + "(?:, ?(.+))?" + "$");
              Debug.Assert(match.Success);
              Debug.Assert(match.Groups.Count == 3);
              Debug.Assert(match.Groups[0].Value == argTypeOldName);
              argTypeOldName = match.Groups[1].Value;
              assemblyNameMaybe = match.Groups[2].Value;
            }

            // The recursive call applies the same replacement and rename rules to each argument,
            // so a renamed type nested in a generic is remapped too.
            argTypeNews.Add(BindToType(assemblyNameMaybe, argTypeOldName));
          }

          // The outer generic keeps its original assembly; only its arguments are changed.
          assemblyNameNew = assemblyNameOld;
          // The {0} placeholder moves right as each argument is inserted. For two arguments,
          // "G`2[{0}]" becomes "G`2[[A],{0}]" and then "G`2[[A],[B]]". The last argument is
          // inserted without a placeholder, which closes the list.
          typeNameNew = genericClassNameMaybe + "[{0}]";
          {
            for (int i = 0; i < numGenericTypeArgumentsExpected - 1; ++i)
            {
              typeNameNew = string.Format(typeNameNew, "[" + argTypeNews[i].FullName + "],{0}");
            }
            typeNameNew = string.Format(typeNameNew, "[" + argTypeNews[numGenericTypeArgumentsExpected - 1].FullName + "]");
          }
          return true;
        }

      }

      if (IsAssemblyName(assemblyNameOld, "Cognex.VisionPro.LineMax"))
      {
        if (typeNameOld == "Cognex.VisionPro.LineMax.CogLineMaxLinePolarityConstants")
        {
          Type replacementEnumType = typeof(CogLineMaxPolarityConstants);
          assemblyNameNew = replacementEnumType.Assembly.FullName;
          typeNameNew = replacementEnumType.FullName;
          return true;
        }
        else if (typeNameOld == "Cognex.VisionPro.LineMax.CogLineMaxLineFittingModeConstants")
        {
          Type replacementEnumType = typeof(CogLineMaxFittingModeConstants);
          assemblyNameNew = replacementEnumType.Assembly.FullName;
          typeNameNew = replacementEnumType.FullName;
          return true;
        }
      }

      if (IsAssemblyName(assemblyNameOld, "Cognex.VisionPro"))
      {
        if (typeNameOld == "Cognex.VisionPro.Implementation.CogCoordinateSpaceAngleNormalizationModeConstants")
        {
          Type replacementEnumType = typeof(CogCoordinateSpaceAngleNormalizationModeConstants);
          assemblyNameNew = replacementEnumType.Assembly.FullName;
          typeNameNew = replacementEnumType.FullName;
          return true;
        }
        else if (typeNameOld == "Cognex.VisionPro.Implementation.CogCoordinateSpaceAngle")
        {
          Type replacementEnumType = typeof(CogCoordinateSpaceAngle);
          assemblyNameNew = replacementEnumType.Assembly.FullName;
          typeNameNew = replacementEnumType.FullName;
          return true;
        }
      }

      assemblyNameNew = assemblyNameOld;
      typeNameNew = typeNameOld;
      return false;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    static bool TryParseGenericTypeName(string fullName,
        out string genericClassName,
        out string genericTypeArgumentNames,
        out string assemblyNameMaybe)
    {
      genericClassName = null;
      genericTypeArgumentNames = null;
      assemblyNameMaybe = null;
      // Group 1 is the class name up to its backtick arity, group 2 is the text from "[[" to the
      // last "]]", and group 3 is an optional assembly after a comma. For example, "List`1[[X,
      // A]], mscorlib" gives "List`1", "[[X, A]]" and "mscorlib".
      Regex regex = new Regex("^(.+?\\`\\d+?)" + @"(\[{2}.+\]{2})"  + "(?:, ?(.+))?" + "$");
      Match match = regex.Match(fullName);
      if (match.Success)
      {
        Debug.Assert(match.Groups.Count == 3 + 1);
        Debug.Assert(match.Groups[0].Value == fullName);
        
        genericClassName = match.Groups[1].Value;
        Debug.Assert(genericClassName.Contains("`"));
        Debug.Assert(!genericClassName.Contains("[["));
        Debug.Assert(!genericClassName.Contains("]]"));
        
        genericTypeArgumentNames = match.Groups[2].Value;
        Debug.Assert(genericTypeArgumentNames.StartsWith("[["));
        Debug.Assert(genericTypeArgumentNames.EndsWith("]]"));

        // When no assembly part is present, this is an empty string, not null, because an
        // unmatched group's Value is empty.
        assemblyNameMaybe = match.Groups[3].Value;
        Debug.Assert(assemblyNameMaybe != null);
        Debug.Assert((assemblyNameMaybe == "") || fullName.EndsWith(assemblyNameMaybe));
        Debug.Assert(!assemblyNameMaybe.StartsWith(","));
        Debug.Assert(!assemblyNameMaybe.Contains("`"));
        Debug.Assert(!assemblyNameMaybe.Contains("[["));
        Debug.Assert(!assemblyNameMaybe.Contains("]]"));
      }
      
      return match.Success;
    }

    static List<string> ParseTypeNames(string fullTypeNames, sbyte startingDelimiter, sbyte endingDelimiter, sbyte separator)
    {
      Debug.Assert(!string.IsNullOrEmpty(fullTypeNames));
      Debug.Assert(fullTypeNames[0] == startingDelimiter);
      Debug.Assert(fullTypeNames[fullTypeNames.Length - 1] == endingDelimiter);
      
      List<string> fullTypeNamesList = new List<string>();
      
      string poppedTypeName = null;
      // Each pop removes one bracketed name and the comma after it from the front of
      // fullTypeNames, until the string is empty.
      while (PopTypeName(ref fullTypeNames, startingDelimiter, endingDelimiter, separator, out poppedTypeName))
      {
        // Removes only the outer bracket pair, so "[A, x]" is added as "A, x"; brackets nested
        // inside are kept.
        Match match = Regex.Match(poppedTypeName, "^" + @"\[(.+)\]" + "$");
        Debug.Assert(match.Success);
        Debug.Assert(match.Groups[0].Value == poppedTypeName);
        Debug.Assert(match.Groups[1].Value == poppedTypeName.Substring(1, poppedTypeName.Length - 2));
        
        fullTypeNamesList.Add(match.Groups[1].Value);
      }

      Debug.Assert(fullTypeNames == "");
      
      return fullTypeNamesList;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static bool PopTypeName(
        ref string typeNameStack,
        sbyte startingDelimiter,
        sbyte endingDelimiter,
        sbyte separator,
        out string poppedTypeName)
    {
      // An empty stack is the only way this method returns false, and it ends the loop in
      // ParseTypeNames.
      if (typeNameStack == "")
      {
        poppedTypeName = "";
        return false;
      }
      
      Debug.Assert(typeNameStack[0] == startingDelimiter);
      Debug.Assert(typeNameStack[typeNameStack.Length - 1] == endingDelimiter);
      
      // parse the string
      char[] delimiters = new char[2];
      delimiters[0] = (char)startingDelimiter;
      delimiters[1] = (char)endingDelimiter;
      
      int delimiterIndex = 0;
      // Bracket depth starts at one for the opening bracket at index 0. The loop below ends when
      // the matching closing bracket brings it back to zero.
      int levelsLeft = ((typeNameStack[0] == startingDelimiter) ? (+1) : (0));

      Debug.Assert(levelsLeft != 0);

      while (levelsLeft > 0)
      {
        // Moving one step before searching stops IndexOfAny from finding the bracket just counted
        // again.
        delimiterIndex++;
        if (delimiterIndex >= typeNameStack.Length) break;

        delimiterIndex = typeNameStack.IndexOfAny(delimiters, delimiterIndex);
        if (typeNameStack[delimiterIndex] == startingDelimiter)
        {
          levelsLeft++;
        }
        else if (typeNameStack[delimiterIndex] == endingDelimiter)
        {
          levelsLeft--;
        }
        else
        {
          throw new Exception("Malformed stack");
        }
      } // while

      Debug.Assert(levelsLeft == 0);
      Debug.Assert(typeNameStack[delimiterIndex] == endingDelimiter);
      
      int typeEndingIndex = delimiterIndex + 1;
      // For "[A, [B]],[C]", the depth reaches zero at index 7, so "[A, [B]]" is popped.
      poppedTypeName = typeNameStack.Substring(0, typeEndingIndex);
      
      int nextTypeNameIndex = typeEndingIndex;
      // Only one separator directly after the closing bracket is skipped, which leaves the stack
      // starting at the next opening bracket, such as "[C]".
      if ((typeEndingIndex < typeNameStack.Length) && (typeNameStack[typeEndingIndex] == separator))
      {
        nextTypeNameIndex = typeEndingIndex + 1;
      }

      string newTypeNameStack = typeNameStack.Substring(nextTypeNameIndex);
      typeNameStack = newTypeNameStack;

      Debug.Assert((newTypeNameStack == "") || (typeNameStack[0] == startingDelimiter));

      return true;
    }
  }

}
