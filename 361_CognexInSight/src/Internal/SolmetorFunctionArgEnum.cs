namespace Cognex.InSight.Internal
{

using System;

/// <summary>
/// Represents an enum type for a function argument.
/// Assumes that the text of this enum type is found in the resource text
/// </summary>
[Serializable]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SolmetorFunctionArgEnum
{
	private readonly SolmetorResourceText m_Resources;
	private int m_Code;
	private int m_StrID;
	
	internal SolmetorFunctionArgEnum(SolmetorResourceText resources)
	{
		m_Resources = resources;
	}
	internal void ReadBinary(System.IO.BinaryReader br)
	{
		// The field order (code, then string ID) must match the binary resource layout; any swap
		// would shift every later read.
		m_Code = br.ReadInt32();
		m_StrID = br.ReadInt32();
	}

	/// <summary>
	/// Gets the name of this enum constant.  In this case, the name is expected to
	/// contain the help text separated from the constant by a tab.  This function
	/// inserts a dash between the name and the help text if the tab is in the text.
	/// Otherwise the text returned is exactly as found in the resource text table.
	/// </summary>
	public string Name
	{
		get
		{
			string nm = m_Resources.GetString(m_StrID);
			int index = nm.IndexOf('\t');
			if (index != - 1)
			{
                string left = nm.Substring(0, index);
                // Only the first tab splits the text; extra tabs right after it are dropped. For
                // example "A\t\tB" becomes "A - B", while text without a tab is returned
                // unchanged.
                string right = nm.Substring(index + 1);
                while (right.StartsWith("\t"))
                    right = right.Substring(1);
                nm = left + " - " + right;
			}
			return nm;
		}
	}

	/// <summary>
	/// Gets the numeric code of this enum constant.
	/// </summary>
	public int Code => m_Code;
}
}
