namespace Cognex.InSight.Internal
{

using System;
using System.Collections;
using System.Collections.Generic;

using Cognex.InSight;

/// <summary>
/// Provides a convenient way to organize the function descriptions in the VCL.
/// A function table is built after the function declarations have been loaded
/// from the RMP file.  The functions descriptions are obtained by querying this
/// function table.
/// 
/// After function descriptions are added to this class, all future instances of
/// this class reference these function descriptions without maintaining another
/// copy of all function descriptions.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SolmetorFunctionTable
{
	private readonly SolmetorResourceText m_ResourceText;
	private SolmetorFunctionGroup[] m_Groups = new SolmetorFunctionGroup[0];
	private SolmetorFunction[] m_SortedFunctions = new SolmetorFunction[0];
	private int[] m_Hash = new int[28];
	
	// for optmization, hash[0] stores char 'A', ..., hash[25] stores char 'Z',
	// hash[26] stores char '_', and hash[27] stores char '!'
	
	internal SolmetorFunctionTable(SolmetorResourceText resources)
	{
		m_ResourceText = resources;
	}
	
	/// <summary>
	/// Reads the local function table from the binary ResourceFile.
	/// </summary>
	internal void  ReadBinary(System.IO.BinaryReader br)
	{
        // The leading Int16 is skipped and not used; it must still be consumed so that the group
        // count is read from the right offset.
        br.ReadInt16();
		int ngroups = br.ReadInt32();
		if (ngroups > 0)
		{
			m_Groups = new SolmetorFunctionGroup[ngroups];
			for (int i = 0; i < ngroups; i++)
			{
				m_Groups[i] = new SolmetorFunctionGroup();
				m_Groups[i].ReadBinary(br, m_ResourceText);
			}
		}
	}
	
	/// <summary>
	/// Reads the function table description from the binary ResourceSyntaxFile.
	/// </summary>
	internal void  ReadBinaryFunctionDescriptions(IspReader br)
	{
        short version = br.ReadInt16();
        short resId = br.ReadInt16();
        short funcCount = br.ReadInt16();
        
		// An out-of-range group ID is ignored, but its function records are not read. The stream
		// position then stays before those records.
		if (funcCount > 0 && resId < m_Groups.Length)
			m_Groups[resId].ReadBinaryFunctionDescriptions(br, funcCount, m_ResourceText);
		
		// Merging and sorting are done only when the version is nonzero, so a zero version leaves
		// the sorted list and the hash from the previous load.
		if (version != 0)
		{
			GroupFunctions();
			CreateSortedList();
		}
	}

    /// <summary>
    /// Merges functions that share the same name ID. 
    /// </summary>
    private void GroupFunctions()
    {
        var names = new Dictionary<int, List<SolmetorFunctionGroup>>();

        // Groups that share a name ID are merged into the first one, keeping their order of
        // appearance. For example, IDs 5,7,5 give two groups, and group 5 holds the functions of
        // the first group followed by those of the third.
        foreach(var group in m_Groups)
        {
            int nameID = group.NameID;
            List<SolmetorFunctionGroup> same;
            if (!names.TryGetValue(nameID, out same))
            {
                same = new List<SolmetorFunctionGroup>();
                names.Add(nameID, same);
            }
            same.Add(group);
        }

        var groups = new List<SolmetorFunctionGroup>(names.Count);

        foreach(var kvp in names)
        {
            var same = kvp.Value;
            var first = same[0];
            if (same.Count > 1)
            {
                // This throws if the first group with a given name ID has null Functions, or if a
                // later one does.
                var functions = new List<SolmetorFunction>(first.Functions);
                for (int i = 1; i < same.Count; i++)
                    functions.AddRange(same[i].Functions);

                first.Functions = functions.ToArray();
            }

            groups.Add(first);
        }

        m_Groups = groups.ToArray();
    }

    private void  CreateSortedList()
	{
		// This is called twice: first with null to count the non-divider functions, then to fill
		// the array and assign each Index in group order.
		int numFunctions = GetNumFunctions(null);
		if (numFunctions <= 0)
		{
			return ; // do nothing
		}
		SolmetorFunction[] functions = new SolmetorFunction[numFunctions];
		GetNumFunctions(functions);
		
		// The clone is the scratch buffer; src and dest swap roles at each level of recursion, so
		// the result ends up in functions.
		MergeSort((SolmetorFunction[]) functions.Clone(), functions, 0, functions.Length);
		m_SortedFunctions = functions;
		
		UpdateHashTable();
	}
	
	private static void  MergeSort(SolmetorFunction[] src, SolmetorFunction[] dest, int low, int high)
	{
		int length = high - low;
		
		// Insertion sort on smallest arrays
		if (length < 7)
		{
			for (int i = low; i < high; i++)
				for (int j = i; j > low && compareTo(dest[j - 1], dest[j]) > 0; j--)
					swap(dest, j, j - 1);
			return ;
		}
		
		// Recursively sort halves of dest into src
		int mid = ((int) ((uint) (low + high) >> 1));
		MergeSort(dest, src, low, mid);
		MergeSort(dest, src, mid, high);
		
		// Merge sorted halves (now in src) into dest
		for (int i = low, p = low, q = mid; i < high; i++)
		{
			// Using <= takes from the left half on ties, which keeps the sort stable.
			if (q >= high || p < mid && compareTo(src[p], src[q]) <= 0)
				dest[i] = src[p++];
			else
				dest[i] = src[q++];
		}
	}
	
	private static void  swap(System.Object[] x, int a, int b)
	{
		System.Object t = x[a];
		x[a] = x[b];
		x[b] = t;
	}
	
	/// <summary>
	/// Determine the ordering of two functions.  SolmetorFunctions are first ordered
	/// by letters, then by numbers.
	/// </summary>
	private static int compareTo(SolmetorFunction a, SolmetorFunction b)
	{
		// order is (letters), (underscore), (other).
		char achar = char.ToUpper(a.Name[0], System.Globalization.CultureInfo.InvariantCulture);
		char bchar = char.ToUpper(b.Name[0], System.Globalization.CultureInfo.InvariantCulture);
		
		// Ranks are 0 for letters, 1 for underscore and 2 for anything else, so all letter names
		// sort before '_' names, which sort before the rest.
		int achartype = (achar < 'A' || achar > 'Z') ? (achar == '_' ? 1 : 2) : 0;
		int bchartype = (bchar < 'A' || bchar > 'Z') ? (bchar == '_' ? 1 : 2) : 0;
		
		if (achartype < bchartype)
			return - 1;
		if (achartype > bchartype)
			return 1;
		if (achar < bchar)
			return - 1;
		if (achar > bchar)
			return 1;

        // Because we have existing command scripts that rely on case insensitivety
        int val = a.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).CompareTo(
            b.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture));

		if (val != 0)
			return val;
		
		// make sorting consistent for PropertyLink functions which have the same name
		return (a.Index < b.Index) ? - 1 : 1;
	}
	
	private void  UpdateHashTable()
	{
		m_Hash = new int[28];
		for (int i = 0; i < 28; i++)
		{
			// Letters with no functions keep -1, and lookups treat -1 as "none".
			m_Hash[i] = - 1;
		}
		
		// The scan stops at the first name that is neither a letter nor '_'. Slot 27 ('!') then
		// holds that position, which is the start of the "other" names, or Length if there are
		// none.
		char prev = '\x0000';
		int n = 0;
		for (; n < m_SortedFunctions.Length; n++)
		{
			char ch = char.ToUpper(m_SortedFunctions[n].Name[0], System.Globalization.CultureInfo.InvariantCulture);
			if ((ch < 'A' || ch > 'Z') && ch != '_')
			{
				break;
			}
			if (ch != prev)
			{
				prev = ch;
				if (prev == '_')
					m_Hash[26] = n;
				else
					m_Hash[prev - 'A'] = n;
			}
		}
		m_Hash[27] = n;
	}
	
	private int GetHashIndex(char c)
	{
		c = char.ToUpper(c, System.Globalization.CultureInfo.InvariantCulture);
		if (c >= 'A' && c <= 'Z')
			return m_Hash[c - 'A'];
		if (c == '_')
			return m_Hash[26];
		if (c == '!')
			return m_Hash[27];
		// Any other first character returns -1, so names starting with something else cannot be
		// found through the hash.
		return - 1;
	}
	
	private int GetNumFunctions(SolmetorFunction[] unsortedList)
	{
		int n = 0;
		if (m_Groups != null)
		{
			for (int i = 0; i < m_Groups.Length; i++)
			{
				SolmetorFunction[] funcs = m_Groups[i].Functions;
				if (funcs != null)
				{
					for (int j = 0; j < funcs.Length; j++)
					{
						SolmetorFunction f = funcs[j];
						// dividers are not real functions
						// they are used to maintain the division of groups in syntax file
						if (f.Divider == false)
						{
							if (unsortedList != null)
							{
								f.Index = n;
								unsortedList[n] = f;
							}
							n++;
						}
					}
				}
			}
		}
		return n;
	}
	
	/// <summary>
	/// Gets a possible matching function based on the first N characters, where
	/// N is the specified length.  For example, in the functions list
	/// "PxlToCal, PxlToCalR, Put_CaliUnit_Cx2", the best matching
	/// function for a length of 9 an input of "PxlToCa" would be "PxlToCal".
	/// 
	/// Function names are case insensitive.
	/// </summary>
	internal int GetFunctionMatch(string str)
	{
		str = str.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
		
		int high = 0;
		int low = high;
		int len = str.Length;
		
		// find first character
		// check for first character in a row
		int h = GetHashIndex(str[0]);
		if (h < 0)
		{
			return 0;
		}
		
		// find first character
		// check for first character in a row
		string s = str.Substring(0, low + 1);
		for (int i = h; i < m_SortedFunctions.Length; i++)
		{
			SolmetorFunction f = m_SortedFunctions[i];
			string cmp = f.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
			// The prefix grows one character at a time while it still matches this name, stopping
			// at the length of the input or of the name.
			if (cmp.StartsWith(s))
			{
				high = cmp.Length;
				do
				{
					low = s.Length;
					if (low >= len)
					{
						break;
					}
					s = str.Substring(0, low + 1);
				}
				while (cmp.StartsWith(s) && low < high);
				// A partial match goes on to the next name; the loop stops early once names sort
				// after the current prefix.
				if (low != len)
				{
					// if last character not found, this function is not a match
					continue;
				}
				break;
			}
			else if (cmp.CompareTo(s) > 0)
			{
				break;
			}
		}
		
		return low;
	}
	
	/// <summary>
	/// Finds a non-divider function based on the name of the function
	/// </summary>
	public SolmetorFunction FindFunction(string expr)
	{
		string name = SolmetorParse.FindIdentifier(expr);
		return FindFunction(name, 0);
	}

    /// <summary>
    /// Finds a function based on the name of the function, starting at an indexed instance
    /// 
    /// This is necessary for finding a specific function, because function names may not be unique
    /// (e.g. PartialMatch)
    /// </summary>
    public SolmetorFunction FindFunction(String str, int instance)
    {
        str = str.Trim();
        int n = SolmetorParse.ParseIdentifier(str);
        // A string with no identifier at its start returns null.
        if (n == 0)
            return null;

        string uStr = str.Substring(0, n).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
        char c = uStr[0];

        int h = GetHashIndex(c);
        if (h >= 0)
        {
            for (; h < m_SortedFunctions.Length; h++)
            {
                SolmetorFunction fd = m_SortedFunctions[h];
                if (fd.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals(uStr))
                {
                    // The instance is an offset from the first exact match into the sorted list,
                    // which stays valid because duplicate names sort next to each other by Index.
                    // The target must also be enabled and have the same name, otherwise null is
                    // returned.
                    int test = h + instance;
                    if (test >= m_SortedFunctions.Length)
                        break;
                    
                    fd = m_SortedFunctions[test];
                    if (fd.Enabled && fd.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals(uStr.ToUpper(System.Globalization.CultureInfo.InvariantCulture)))
                        return fd;

                    break;
                }
                else if (char.ToUpper(fd.Name[0], System.Globalization.CultureInfo.InvariantCulture) != c)
                {
                    break;
                }
            }
        }
        return null;
    }
    
	
	public static bool IsValidFunction(SolmetorFunction fd, SolmetorParse result)
	{
        // Operators are decided only by AllowInFix, and every later check is skipped for them.
        if (fd.Operator == true)
        {
            // operators only apply to fix functions
            return result.AllowInFix;
        }

        if (fd.StringFunction)
        {
            if (!result.AllowStringFunction)
                return false;
        }
        else
        {
			if (!result.AllowFunction)
				return false;
            if (fd.Structure == true && result.AllowStructure == false)
                return false;
        }
		
		if (fd.SheetOnly && !result.AllowSheetFunction)
			return false;
		
		if (fd.ErrFree && !result.AllowCellRef)
			return false;

        if (fd.PropertySheetEdit && !result.AllowPropertyFunction)
            return false;
		
		// At a top-level cell, image-acquire functions are allowed only in cell (0,0), and every
		// other function is barred there.
		if (result.CellLocation.IsValid && result.CurrentFunction == null)
		{
			SolmetorCellLocation zero = new SolmetorCellLocation(0, 0);
			if (fd.AcquireImage == true)
			{
				if (result.CellLocation.Equals(zero) == false)
					return false;
			}
			if (!fd.AcquireImage)
			{
				if (result.CellLocation.Equals(zero))
					return false;
			}
		}

        // This section is here to address the limitations with regard to TERs.
        // TERs have limited support. Only functions with certain arguments are
        // supported right now. Additionally, other UI issues must be addressed.
        // Before this framework can be used, this all must be fixed.
        if (result.SymbolicTags != null)
        {
            // In tag expressions, non-string structure functions are excluded, as are the five
            // listed names. Every argument must also be of a plain type, except that a Cell type
            // is allowed as the first argument.
            if (fd.Structure && !fd.StringFunction)
                return false;

            // Note that we are doing string compares here... this will be important to make sure it's not slow
            string name = fd.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            if (name.Equals("bgetfloat") || name.Equals("pointtopointdistance") ||
                name.Equals("pointtopointangle") || name.Equals("blen") || name.Equals("bgetint"))
            {
                return false;
            }
            
            // Check to make sure that only certain argument types are allowed
            for (int i = 0; i < fd.NumberOfArgs; i++)
            {
                SolmetorFunctionArg arg = fd.GetArg(i);
                if (i == 0 && arg.Type == SolmetorFunctionArgTypes.Cell)
                    continue;

                // Only do a subset of the types lest someone, some day, try to use the
                // structures and something crash.
                switch (arg.Type)
                {
                    case SolmetorFunctionArgTypes.Bool:
                    case SolmetorFunctionArgTypes.Enum:
                    case SolmetorFunctionArgTypes.Int:
                    case SolmetorFunctionArgTypes.StrFloat:
                    case SolmetorFunctionArgTypes.String:
                    case SolmetorFunctionArgTypes.Variant:
                        break;
                    default:
                        return false;
                }
            }
        }
        
        return true;
	}
	
	/// <summary>
	/// Given any location in the sheet, or when editing a property
	/// this returns only those functions that currently apply.  It is the
	/// complement of SolmetorParser.GetFunctionMatch()
	/// </summary>
	public SolmetorFunction[] GetValidFunctions(SolmetorParse result)
	{
		ArrayList arr = new ArrayList();
		string prev = "";
		for (int i = 0; i < m_SortedFunctions.Length; i++)
		{
			SolmetorFunction f = m_SortedFunctions[i];
			// Only adjacent names are compared, and case matters here, so of the same-named
			// functions only the first valid one in sorted order is listed.
			if (f.Listed && !f.Name.Equals(prev) && IsValidFunction(f, result))
			{
				arr.Add(f);
				prev = f.Name;
			}
		}
		return (SolmetorFunction[]) arr.ToArray(typeof(SolmetorFunction));
	}
	
	/// <summary>
	/// Gets the table of function groups.
	/// </summary>
	public SolmetorFunctionGroup []Groups => m_Groups;
}
}
