using System;
using System.Collections;         // ArrayList

using Cognex.VisionPro.Implementation;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro
{
	/// <summary>
	/// <p>Class that provides miscellaneous useful functions.
	/// </p>
	/// </summary>
	[CogDocSummaryAttribute("Class that provides miscellaneous useful functions.")]
	public unsafe partial class CogMisc
	{
		#region -Private-
		/// <summary>
		/// Native interface pointer held for the whole type; it is static, so every instance shares
		/// it.
		/// </summary>
		private static unsafe void* pCom; // the native interface (global::ICogMisc) is not here
		#endregion -Private-

		/// <summary>
		/// Example: Math.PI radians gives 180.0, and 1.0 radian gives about 57.2958 degrees.
		/// </summary>
		[CogDocSummaryAttribute(
"Convert radians to degrees.")]
		[CogDocParamAttribute(
"radians",
"The input angle in radians.")]
		[CogDocReturnsAttribute(
"The equivalent angle in degrees.")]
		[return: CogReturnTypeAdapterAttribute(typeof(CogDegree))]
		public static double RadToDeg(
			[CogParameterTypeAdapterAttribute(typeof(CogRadian))] double radians)
		{
			return radians*(180.0/Math.PI);
		}

		/// <summary>
		/// Example: 90 degrees gives Math.PI/2, about 1.5708 radians.
		/// </summary>
		[CogDocSummaryAttribute(
"Convert degrees to radians.")]
		[CogDocReturnsAttribute(
			"The equivalent angle in radians.")]
		[CogDocParamAttribute(
"degrees",
"The input angle in degrees.")]
		[return: CogReturnTypeAdapterAttribute(typeof(CogRadian))]
		public static double DegToRad(
			[CogParameterTypeAdapterAttribute(typeof(CogDegree))]double degrees)
		{
			return degrees*(Math.PI/180.0);
		}

		[CogDocSummaryAttribute(
"Returns True if the HasChanged property of the parent object or any of its sub-objects is True.")]
		[CogDocReturnsAttribute(
"True if anything has changed, false otherwise.")]
		[CogDocParamAttribute(
"parentObject",
"The object to check for changes.")]
		public static bool AnyObjectHasChanged(ICogHasChanged obj)
		{
			// The list of objects already visited is passed down so an object reached twice, or
			// through a cycle, is checked only once.
			ArrayList traversedObjects = new ArrayList();
			return AnyObjectHasChanged(obj, traversedObjects);
		}

		// The object, then the sub-objects its public properties and collections hold; one already visited counts once.
		private static bool AnyObjectHasChanged(ICogHasChanged obj, ArrayList traversedObjects)
		{
			if (obj == null || traversedObjects.Contains(obj))
				return false;
			traversedObjects.Add(obj);
			if (obj.HasChanged)
				return true;
			foreach (var property in obj.GetType().GetProperties())
			{
				if (!property.CanRead || property.GetIndexParameters().Length != 0)
					continue;
				object value;
				try { value = property.GetValue(obj, null); }
				catch (Exception) { continue; }
				if (value is ICogHasChanged child && AnyObjectHasChanged(child, traversedObjects))
					return true;
				if (value is IEnumerable items && !(value is string))
					foreach (object item in items)
						if (item is ICogHasChanged element && AnyObjectHasChanged(element, traversedObjects))
							return true;
			}
			return false;
		}

		/// <summary>The vision library's release number: its version (AssemblyInfoVersionNumber).</summary>
		public static string VisionProReleaseNumber()
		{
			return AssemblyInfoVersionNumber.CurrentVersion;
		}

		/// <summary>The library's copyright notice: its AssemblyCopyright attribute, empty when it has none.</summary>
		public static string VisionProCopyright()
		{
			var a = (System.Reflection.AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(typeof(CogMisc).Assembly, typeof(System.Reflection.AssemblyCopyrightAttribute));
			return a == null ? "" : a.Copyright;
		}

		/// <summary>
		/// Checks the form of a coordinate space name: a full name is the root "@" or "@" followed by
		/// "\NAME" parts; where partial names are allowed, "NAME" parts joined by "\" are taken too.
		/// Parts are not empty. On failure errorMessage says what is wrong.
		/// </summary>
		public static bool CheckSpaceNameSyntax(string spaceName, bool allowPartialName, out string errorMessage)
		{
			errorMessage = null;
			if (string.IsNullOrEmpty(spaceName))
				errorMessage = "The space name is empty.";
			else if (spaceName[0] != '@' && !allowPartialName)
				errorMessage = "The space name \"" + spaceName + "\" does not start at the root \"@\".";
			else
			{
				string[] parts = spaceName.Split('\\');
				for (int i = spaceName[0] == '@' ? 1 : 0; i < parts.Length && errorMessage == null; i++)
					if (parts[i].Length == 0)
						errorMessage = "The space name \"" + spaceName + "\" has an empty part.";
				if (parts[0] != "@" && parts[0].IndexOf('@') >= 0)
					errorMessage = "The space name \"" + spaceName + "\" holds \"@\" inside a part.";
			}
			return errorMessage == null;
		}

		public CogMisc()
		{
		}
	}
}
