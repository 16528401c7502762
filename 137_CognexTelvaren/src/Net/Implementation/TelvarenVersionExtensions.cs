using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Net.Implementation
{
	/// <summary>
	/// Provides methods to extend the Version class.
	/// </summary>
	public static class TelvarenVersionExtensions
	{
		#region Parsing

		/// <summary>
		/// Converts the string representation of a version to an equivalent Version object.
		/// </summary>
		public static Version Parse(string val)
		{
		  // Throws NullReferenceException on null input; Int32.Parse uses the current culture.
		  List<string> list;
		  int major;
      // May have extra info so we need to parse it out so .NET can accept this version.
		  if (val.IndexOf('(') > -1) 
      {
        // With parentheses, the parenthesized number is treated as the build. Example: "5.2.1
        // (123)" splits into 5, 2, 1, 123 and gives Version(5, 2, 123, 1), the same layout as
        // TryParseInSightVersion.
        list = new List<string>(val.Split('.', '(', ')', ' '));
        list.RemoveAll(s => String.IsNullOrEmpty(s));
        list.TrimExcess();

        if (list.Count == 3)
        {
          major = Int32.Parse(list[0]);
          int minor = Int32.Parse(list[1]);
          int sub = Int32.Parse(list[2]);
          // Three parts with parentheses, such as "5.2 (123)", put the parenthesized value in the
          // third slot.
          return new Version(major, minor, sub, 0);
        }
        if (list.Count == 4)
        {
          major = Int32.Parse(list[0]);
          int minor = Int32.Parse(list[1]);
          int sub = Int32.Parse(list[2]);
          int build = Int32.Parse(list[3]);
          return new Version(major, minor, build, sub);
        }
        throw new FormatException();
      } 
      
      list = new List<string>(val.Split('.', ' '));
      list.RemoveAll(s => String.IsNullOrEmpty(s));
      list.TrimExcess();

      if (list.Count == 3)
      {
        major = Int32.Parse(list[0]);
        int minor = Int32.Parse(list[1]);
        int subminor = Int32.Parse(list[2]);
        return new Version(major, minor, subminor, 0);
      }
      if (list.Count == 4)
      {
        major = Int32.Parse(list[0]);
        int minor = Int32.Parse(list[1]);
        int subminor = Int32.Parse(list[2]);
        int build = Int32.Parse(list[3]);
        return new Version(major, minor, subminor, build);
      }
      throw new FormatException();
		}

    /// <summary>
    /// Converts the string representation of a version to an equivalent Version object using output parameter.
    /// </summary>
    public static bool TryParse(string val, out Version version)
    {
      try
      {
        version = Parse(val);
        return true;
      }
      catch (Exception)
      {
        version = new Version(0, 0, 0, 0);
        return false;
      }
    }

		/// <summary>
		/// Attempts to parse a string as an InSight version string ("7.0.0\0")
		/// </summary>
		public static bool TryParseInSightVersion(string text, out Version ver)
		{
			ver = null;
			// Null? No problem.
			var sInput = text ?? "";

			// Also used for the public API; behaves the same as the private copy in
			// TelvarenCogNamerDevice, including returning false on non-numeric or out-of-range
			// parts.
			var arrTokens = sInput.Trim().Split(new[] {' '});

			if((arrTokens.Length == 0) || (arrTokens.Length > 3))
				return false;

			var arrVersion = arrTokens[0].Split(new[] {'.'});

			if((arrVersion.Length <= 1) || (arrVersion.Length > 4))
				return false;

			int iMajor, iMinor, iSub = 0;
			if(!int.TryParse(arrVersion[0], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out iMajor) ||
			   !int.TryParse(arrVersion[1], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out iMinor) ||
			   ((arrVersion.Length > 2) && !int.TryParse(arrVersion[2], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out iSub)))
				return false;

			var iBuild = 0;

			if( arrTokens.Length > 1)
			{
				var sBuild = arrTokens[arrTokens.Length-1];
				if(sBuild.StartsWith("(") && sBuild.EndsWith(")"))
				{
				 if(!int.TryParse(sBuild.Substring(1, sBuild.Length-2), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out iBuild))
				  return false;
				}
			}

			ver = new Version(iMajor, iMinor, iBuild, iSub);
			return true;
		}
		#endregion // Parsing
	}
}
