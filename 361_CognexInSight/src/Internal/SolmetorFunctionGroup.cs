namespace Cognex.InSight.Internal
{
using System;

using Cognex.InSight;

/// <summary>
/// Our custom class pertaining to function groups.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SolmetorFunctionGroup
{
	private int m_NameID;
	private int m_Flags;
	private int m_HelpID;
	private SolmetorFunction[] m_Functions;
	
	private string m_Name;
	private string m_Help;
	
	internal SolmetorFunctionGroup()
	{
	}
	
	internal void  ReadBinary(System.IO.BinaryReader br, SolmetorResourceText resources)
	{
		m_NameID = br.ReadInt32();
		m_Flags = br.ReadInt32();
		m_HelpID = br.ReadInt32();
		// Names are resolved once when read, so later lookups need no resource access.
		m_Name = resources.GetString(m_NameID);
		m_Help = resources.GetString(m_HelpID);
	}
	
	internal void  ReadBinaryFunctionDescriptions(IspReader br, short nfuncs, SolmetorResourceText resources)
	{
		// With zero or negative counts m_Functions stays null, so callers must check Functions for
		// null.
		if (nfuncs > 0)
		{
			m_Functions = new SolmetorFunction[nfuncs];
			for (int i = 0; i < m_Functions.Length; i++)
			{
				SolmetorFunction f = new SolmetorFunction(resources);
                f.ReadBinary(br);
				m_Functions[i] = f;
			}
		}
	}

	internal int NameID => m_NameID;

    /// <summary>
    /// Gets the name of this function group
    /// </summary>
    public string Name => m_Name;

	/// <summary>
	/// Gets the help string for this function group
	/// </summary>
	public string Help => m_Help;

	/// <summary>
	/// Gets or sets the array of functions associated with this group
	/// </summary>
	public SolmetorFunction[] Functions
	{
		get => m_Functions;
        internal set => m_Functions = value;
    }
	
	
	/// <summary>
	/// Gets whether this is a deprecated function.  Such functions are not
	/// returned by most of the functions that return a list of functions.
	/// </summary>
	public bool Deprecated
	{
		get
		{
			SolmetorFunction[] funcs = Functions;
			// A group with no functions counts as deprecated, and so does a group where none of
			// its functions is listed.
			bool retVal = true;
			if (funcs != null)
			{
				for (int i = 0; i < funcs.Length; i++)
				{
					SolmetorFunction f = funcs[i];
					if (f.Listed == true)
					{
						retVal = false;
						break;
					}
				}
			}
			return retVal;
		}
	}
}
}
