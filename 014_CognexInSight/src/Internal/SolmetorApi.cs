using System;
using System.Collections.Generic;
using System.Globalization;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// A reference to the internal inspection function descriptions from SOLMETOR.dat
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorFunction
	{
		// The F_ flags in cvsapi.h
		const uint FF_STRUCT 		= 0x00000001;
		const uint FF_NOLIST 		= 0x00000002;
		const uint FF_ALLOCED 		= 0x00000008;	// value is allocated
		const uint FF_CIRCULAR 		= 0x00000010;	// circular function
		const uint FF_NOPROPSHEET 	= 0x00000020;	// properties not allowed in sheet
		const uint FF_NOEDIT 		= 0x00000040;	// cannot be edited in formula box
		const uint FF_DIVIDER 		= 0x00000080;	// this is a divider
		const uint FF_STRFUNC 		= 0x00000100;	// colon function
		const uint FF_OVERLOAD 		= 0x00000200;	// multiple versions
		const uint FF_ERROK 		= 0x00000400;	// bad args is okay
		const uint FF_DISABLE 		= 0x00000800;	// disabled function
		const uint FF_CLOCKED 		= 0x00001000;	// clocked function (manual only)
		const uint FF_ERRFREE 		= 0x00004000;	// result always valid
		const uint FF_DLGM 			= 0x00040000;	// available in a dialog
		const uint FF_DEL 			= 0x00080000;	// DEL key defined on F_VALUE graphic
		const uint FF_BUTTON 		= 0x00100000;	// BUTTON key defined on F_VALUE graphic
		const uint FF_SET 			= 0x00400000;	// SET/WRITE
		const uint FF_WHITE_BAL 	= 0x00800000;
		const uint FF_TRAIN 		= 0x01000000;	// Training function
		const uint FF_VARIANT 		= 0x04000000;	// Variant arg type
		const uint FF_LOW 			= 0x08000000;	// Low function
		const uint FF_HIGH 			= 0x10000000;	// High function
		const uint FF_OUTPUT 		= 0x20000000;	// Output function
		const uint FF_EVENT 		= 0x40000000;	// event enabled function
		const uint FF_CTRL 			= 0x80000000;	// Control function
		const uint FF_NONDIV 		= 0xFFFFFFF7;	// Mask to get at the non-divider flags	
		const uint FF_END 			= 0xFFFFFFF8;

		readonly SolmetorResourceText m_Resources;
		int m_NumParams;	// Number of function parameters
		uint m_Flags;
		int m_DividerNameID;
		short m_HelpID;
		string m_EnglishName;
		string m_Name;
		byte m_VarArgDefault;
		byte m_VarArgMax;
		SolmetorFunctionArg[] m_Arguments;
		SolmetorFunctionGraphic[] m_Graphics;
		int m_Index;

		internal SolmetorFunction(SolmetorResourceText resources)
		{
			m_Resources = resources;
		}

		/// <summary>
		/// The field order must match the data file exactly, because nothing is length-prefixed.
		/// This covers the header, the name label and its padding, then the args, then the
		/// graphics.
		/// </summary>
		internal void ReadBinary(IspReader br)
		{

			m_NumParams = br.ReadInt32();
			m_Flags = br.ReadUInt32();
			m_DividerNameID = br.ReadInt32();
			m_HelpID = br.ReadInt16();
			m_VarArgDefault = br.ReadByte();
			m_VarArgMax = br.ReadByte();
			short numArgs = br.ReadInt16();
			short numGraphics = br.ReadInt16();
			// Name and 8 bytes of padding
			m_EnglishName = m_Name = br.ReadLabel();
			// Divider rows take their display name from the resource text when one exists.
			// EnglishName keeps the label read from the file.
			if (this.Divider)
			{
				string divider = m_Resources.GetString( m_DividerNameID );
				if (divider.Length != 0)
				{
					// English number prepended
					m_Name = divider;
				}
			}
			br.ReadPadding();
			// With zero or negative counts the arrays stay null, and NumberOfArgs and
			// NumberOfGraphics then report 0.
			if (numArgs > 0)
			{
				m_Arguments = new SolmetorFunctionArg[numArgs];
				for (int i = 0; i < m_Arguments.Length; i++)
				{
					m_Arguments[i] = new SolmetorFunctionArg( i, m_Resources );
					m_Arguments[i].ReadBinary( br );
				}
			}
			if (numGraphics > 0)
			{
				m_Graphics = new SolmetorFunctionGraphic[ numGraphics ];
				for (int i = 0; i < m_Graphics.Length; i++)
				{
					m_Graphics[i] = new SolmetorFunctionGraphic( i ) ;
					m_Graphics[i].ReadBinary( br );
				}
			}
		}

		#region Properties

		internal int Index
		{
			get {
				return m_Index;
			}
			set {
				m_Index = value;
			}
		}

		/// <summary>
		/// Name of the function
		/// </summary>
		/// <value></value>
		public string Name
		{
			get {
				return m_Name;
			}
		}

		/// <summary>
		/// Gets the english name of the function.
		/// </summary>
		/// <value></value>
		public string EnglishName
		{
			get {
				return m_EnglishName;
			}
		}

		/// <summary>
		/// Gets the keyword to that can be used with HelpProvider and other UI controls.  
		/// This keyword is also keyed to the help topic id in the InSight online help manual.
		/// </summary>
		/// <value>The Help keyword</value>
		public string HelpKeyword
		{
			get
			{
				string functionName = this.EnglishName;
				// Names starting with '<', '>' or '=' share one operators help keyword. For other
				// names, '/' and ' ' become '_', so "A B/C" gives "A_B_C".
				if (functionName.StartsWith( Strings.NL("<") ) || 
					functionName.StartsWith( Strings.NL(">") ) || 
					functionName.StartsWith( Strings.NL("=") ) )
				{
					functionName = Strings.Function.Operators();
				}
				else
				{
					functionName = functionName.Replace( '/', '_' );
					functionName = functionName.Replace( ' ', '_' );
				}
				string help = string.Format( System.Globalization.CultureInfo.InvariantCulture, 
					Strings.Function.HelpKeyword( functionName ) );
				return help;
			}
		}


		/// <summary>
		/// The name of the object, which is just the object's name.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// The number of function parameters
		/// </summary>
		/// <value>actual number of parameters or a negative number if a variable number of arguments are allowed</value>
		internal int NumberOfParams
		{
			get {
				return m_NumParams;
			}
		}

		/// <summary>
		/// Number of arguments to the function
		/// </summary>
		/// <value>Number of arguments (&lt;= to NumberOfParams)</value>
		public int NumberOfArgs
		{
			get {
				int numParams = 0;
				if (m_Arguments != null)
				{
					numParams = m_Arguments.Length;
				}
				return numParams;
			}
		}

		/// <summary>
		/// The maximum number or arguments this function allows
		/// </summary>
		public int MaxNumberOfArgs
		{
			get {
				return m_VarArgMax ;
			}
		}

		/// <summary>
		/// Returns <see langword="true"/> if this function has a custom number of arguments.
		/// </summary>
		/// <value></value>
		public bool VariableArgumentList
		{
			get {
				return NumberOfParams < 0;
			}
		}

		/// <summary>
		/// The number of graphics associated with the function.
		/// </summary>
		/// <value></value>
		public int NumberOfGraphics
		{
			get {
				int numGraphic = 0;
				if (m_Graphics != null)
				{
					numGraphic = m_Graphics.Length;
				}
				return numGraphic;
			}
		}

		/// <summary>
		/// Is the function part of training.
		/// </summary>
		/// <value></value>
		public bool Train
		{
			get {
				return ((m_Flags & FF_TRAIN) != 0);
			}
		}

		/// <summary>
		/// Is the function part of white balance
		/// </summary>
		/// <value></value>
		public bool WhiteBalance
		{
			get {
				return ((m_Flags & FF_WHITE_BAL) != 0);
			}
		}

		/// <summary>
		/// Does the function return a BUTTON data type?
		/// </summary>
		/// <value></value>
		public bool Button
		{
			get {
				return ((m_Flags & FF_BUTTON) != 0);
			}
		}

		/// <summary>
		/// Is this function an AcquireImage function?
		/// </summary>
		/// <value></value>
		public bool AcquireImage
		{
			get {
				return Name.ToLower(CultureInfo.InvariantCulture).Equals( Strings.NL( "acquireimage" ) );	// Don't localize
			}
		}

		/// <summary>
		/// Is this function an Operator?
		/// </summary>
		/// <value></value>
		public bool Operator
		{
			get {
				// Treated as an operator unless the name starts with a letter or '_'. An empty
				// name throws.
				char ch = m_Name[0];
				if ( Char.IsLetter(ch) || (ch == '_') ) 
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Is this function a string function?
		/// </summary>
		/// <value></value>
		public bool StringFunction
		{
			get {
				return ((m_Flags & FF_STRFUNC) != 0);
			}
		}

		/// <summary>
		/// Is this function a Structure?
		/// </summary>
		/// <value></value>
		public bool Structure
		{
			get {
				return ((m_Flags & FF_STRUCT) != 0);
			}
		}

		internal bool ErrFree
		{
			get {
				return ((m_Flags & FF_ERRFREE) != 0);
			}
		}

		/// <summary>
		/// Determines if this function is allowed to appear on a cell inside a dialog
		/// </summary>
		/// <value>Returns <see langword="true"/> if the function can appear in a dialog.</value>
		public bool AllowedInDialog
		{
			get {
				return ((m_Flags & FF_DLGM) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether this function is allowed on the spreadsheet but not within a dialog.
		/// </summary>
		/// <value>
		/// Returns <see langword="true"/> if the function cannot be used on a dialog cell; otherwise
		/// <see langword="false"/>
		/// </value>
		/// <remarks>
		/// Inverse of <see cref="AllowedInDialog"/> method
		/// </remarks>
		internal bool SheetOnly
		{
			get {
				return !this.AllowedInDialog;
			}
		}

		/// <summary>
		/// Determines if this is a divider row in the function selection dialog.
		/// </summary>
		public bool Divider
		{
			get {
				return ((m_Flags & FF_DIVIDER) != 0);
			}
		}

		/// <summary>
		/// Determines if this function should appear on the online help manual.
		/// </summary>
		/// <value></value>
		public bool Listed
		{
			get {
				return ((m_Flags & FF_NOLIST) == 0);
			}
		}

		/// <summary>
		/// Determines if this function is turned on
		/// </summary>
		public bool Enabled
		{
			get {
				// Disabled only when all four of NOLIST, NOPROPSHEET, NOEDIT and DISABLE are set;
				// any single one alone leaves the function enabled.
				return ((m_Flags & (FF_NOLIST | FF_NOPROPSHEET | FF_NOEDIT | FF_DISABLE)) != (FF_NOLIST | FF_NOPROPSHEET | FF_NOEDIT | FF_DISABLE));
			}
		}

		/// <summary>
		/// Determine if this frunction's args should be editted via the property sheet
		/// </summary>
		public bool PropertySheetEdit 
		{
			get {
				// An edit dialog registered for the name forces property-sheet editing. Otherwise
				// the function needs args and must not carry NOPROPSHEET.
				return (this.EditDialog != null) ||
					((m_Flags & FF_NOPROPSHEET) == 0) && NumberOfArgs > 0;
			} 
		}

		/// <summary>
		/// Gets the user control to be used for resource editting of this function.
		/// </summary>
		/// <value></value>
		public Type EditDialog
		{
			get 
			{
				// Looks up by lower-cased Name. A Hashtable returns null for an unknown key, so
				// there is no dialog in that case.
				return (Type) sEditDialogs[this.Name.ToLower()];
			}
		}

		/// <summary>
		/// adds edit dialog to the list
		/// </summary>
		/// <param name="functionName">function name</param>
		/// <param name="type">user control</param>
		public static void AddEditDialog(string functionName, Type type)
		{
			// Keys are lower-cased so lookups ignore case. Registering the same name again
			// replaces the earlier type.
			string key = functionName.ToLower();
			if(sEditDialogs.Contains(key)) 
			{
				sEditDialogs[key] = type;
				return;
			}

			sEditDialogs.Add(key, type);
		}

		private static readonly System.Collections.Hashtable sEditDialogs = new System.Collections.Hashtable();

		/// <summary>
		/// Gets the help associated with this function.  This is the body of what is shown in the function tooltip.
		/// </summary>
		/// <value></value>
		public string Help
		{
			get {
				return m_Resources.GetString( m_HelpID );
			}
		}

		internal short HelpID
		{
			get {
				return m_HelpID;
			}
		}

		/// <summary>
		/// Gets a particular argument
		/// </summary>
		/// <param name="index">zero based-index</param>
		/// <returns>a function argument or <see langword="null"/> if the index is out of range</returns>
		public SolmetorFunctionArg GetArg(int index) 
		{
			SolmetorFunctionArg fa = null;
			if (m_Arguments != null && index >= 0)
			{
				// A negative m_NumParams means variable args, and its magnitude is the count of
				// fixed args. For example, with -3, indexes 0..2 map directly. Past that, the
				// index is redirected to m_VarArgDefault when it is nonzero. Otherwise it goes to
				// the last fixed arg (2) when there is no max or the max is reached.
				if (m_NumParams < 0)
				{
					// This function can have a variable number of args
					// Thus the actual number is defined in the data file.
					// Note: if this is zero, then the last argument can repeat
					int areal = -m_NumParams;
					if (index >= areal)
					{
						if (m_VarArgDefault > 0)
						{
							index = m_VarArgDefault;
						}
						else if (m_VarArgMax <= 0 || index >= m_VarArgMax )
						{
							// Beyond the max
							index = areal - 1;
						}
					}
				}
				// The remapped index is still checked against the real array length, so a redirect
				// outside it gives null.
				if (index < this.NumberOfArgs)
				{
					fa = m_Arguments[index];
				}
			}
			return fa;
		}


		/// <summary>
		/// Gets the graphic used by this function, if available.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public SolmetorFunctionGraphic GetGraphic(int index) 
		{
			if (m_Graphics != null && index >= 0 && index < this.NumberOfGraphics )
			{
				return m_Graphics[index];
			}
			return null;
		}

		#endregion // Properties
	
	}

	/// <summary>
	/// A single inspection function argument or "parameter"
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorFunctionArg
	{
		// The ISP_ARG_TYPE flags in cvsapi.h
		const int ARG_TYPE_MASK = 0x000000ff;
		const int ARG_RC = 0x00000100;
		const int ARG_CONST = 0x00040000;
		const int ARG_CELLRANGE = 0x00080000;
		const int ARG_FIRST = 0x00010000;
		const int ARG_LAST = 0x00020000;
		const int ARG_REL = 0x00100000;
		const int ARG_ABS = 0x00200000;
		const int ARG_GRAPH = 0x00400000;
		const int ARG_STRFUNC = 0x00800000;
		const int ARG_USE_BUTTON = 0x01000000;
		const int ARG_FILENAME = 0x02000000;
		const int ARG_VAR_ARGS = 0x04000000;
		const int ARG_SYS_ENUM = 0x08000000;
		const int ARG_PASSWORD = 0x20000000;
		const int ARG_ALLOW0 = 0x40000000;

		readonly SolmetorResourceText m_Resources;
		readonly int m_Index;
		int m_DefaultVal;
		float m_MinVal;
		float m_MaxVal;
		int m_NameID;
		int m_Flags;
		int m_HelpID;
		SolmetorFunctionArgEnum[] m_Enums;

		internal SolmetorFunctionArg(int index, SolmetorResourceText resources)
		{
			m_Index = index;
			m_Resources = resources;
		}

		internal void ReadBinary(IspReader br)
		{
			m_DefaultVal = br.ReadInt32();
			m_MinVal = br.ReadSingle();;
			m_MaxVal = br.ReadSingle();;
			m_NameID = br.ReadInt32();
			m_Flags = br.ReadInt32();
			m_HelpID = br.ReadInt32();
			// String args carry an inline label plus padding that is read and dropped, so that the
			// stream stays aligned.
			if (this.StringArg)
			{
				br.ReadLabel();
				br.ReadPadding();
			}
			// Enum args are followed by a count, that many code/string pairs, and then two Int32
			// that are always read, even when the count is 0.
			if (this.EnumArg)
			{
				int enumCount = br.ReadInt32();
				if (enumCount > 0)
				{
					m_Enums = new SolmetorFunctionArgEnum[enumCount];
					for (int i = 0; i < m_Enums.Length; i++)
					{
						m_Enums[i] = new SolmetorFunctionArgEnum(m_Resources);
						m_Enums[i].ReadBinary(br);
					}
				}
				// Skip the additional 8 bytes of extra padding
				br.ReadInt32();
				br.ReadInt32();
			}

		}

		/// <summary>
		/// Gets the enumerations associated with the current argument
		/// </summary>
		/// <value>array of enumerations or <see langword="null"/> if <see cref="Type"/> is not <see cref="SolmetorFunctionArgTypes.Enum"/></value>
		public SolmetorFunctionArgEnum[] Enums
		{
			get 
			{
				return m_Enums;
			}
		}

		/// <summary>
		/// Gets the argument index of this argument in relation to other arguments in the function.
		/// </summary>
		/// <value>A zero based index</value>
		public int Index
		{
			get {
				return m_Index;
			}
		}


		/// <summary>
		/// Gets the data type of the current argument.
		/// </summary>
		/// <value></value>
		public SolmetorFunctionArgTypes Type
		{
			get {
				// The low byte of the flags holds the argument type; the higher bits are
				// independent flags.
				return (SolmetorFunctionArgTypes)((m_Flags & ARG_TYPE_MASK ));
			}
		}


		#region Internal Properties

		/// <summary>
		/// Gets a value that indicates whether the current argument is a string argument.
		/// </summary>
		/// <value></value>
		internal bool StringArg
		{
			get {
				return this.Type == SolmetorFunctionArgTypes.String;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the current argument is an enumeration argument.
		/// </summary>
		/// <value></value>
		internal bool EnumArg
		{
			get {
				return this.Type == SolmetorFunctionArgTypes.Enum;
			}
		}

		/// <summary>
		/// Gets the default value of the argument.
		/// </summary>
		/// <value>If this value is the same as <see cref="SolmetorParse.NoConstArg"/>, then there is no default value.</value>
		public int DefaultValue 
		{
			get {
				return m_DefaultVal;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether this argument can be a string function
		/// </summary>
		/// <value></value>
		internal bool AllowStringFunction
		{
			get {
				return ((m_Flags & ARG_STRFUNC) != 0);
			}
		}


		/// <summary>
		/// Gets a value that indicates whether this argument can be a cell range 
		/// </summary>
		/// <value></value>
		internal bool AllowCellRange
		{
			get {
				return ((m_Flags & ARG_CELLRANGE) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether this argument can consume multiple arguments.
		/// </summary>
		/// <value></value>
		internal bool AllowVarArgs
		{
			get {
				return ((m_Flags & ARG_VAR_ARGS) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether this argument can be zero
		/// </summary>
		/// <value></value>
		internal bool AllowZero
		{
			get {
				return ((m_Flags & ARG_ALLOW0) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the argument can be a reference.
		/// </summary>
		/// <value></value>
		internal bool AllowReference 
		{
			get {
				bool isValue = false;
				if (!this.Constant) 
				{
					isValue = true;
				}
				return isValue;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether an absolute reference should be used by default
		/// </summary>
		/// <value></value>
		/// <remarks>It is a hard rule that images are always absolute.  For other reference types,
		/// we use the defaults in the SOLMETOR and allow the power user to change it if they so desire.</remarks>
		internal bool AbsoluteReferenceByDefault
		{
			// Image args default to absolute references no matter what the file says. Other types
			// follow ARG_ABS.
			get {
				bool flag = false;
				switch (this.Type)
				{
					case SolmetorFunctionArgTypes.Image:
						flag = true;
						break;
					case SolmetorFunctionArgTypes.Model:
					default:
						flag = this.AbsoluteReference;
						break;
				}
				return flag;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Determines if the argument is a <see langword="constant"/> value or a 
		/// <see langword="variable"/>.
		/// </summary>
		/// <value>Returns <see langword="true"/> if the argument cannot be a variable; otherwise <see langword="false"/></value>
		public bool Constant 
		{
			get {
				return ((m_Flags & ARG_CONST) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates whether this argument can only be a reference.
		/// </summary>
		/// <value>
		/// Returns <see langword="true"/> if the argument type cannot be typed.  This is true
		/// for cell, image and model types.</value>
		public bool CanOnlyBeReference 
		{
			get {
				return this.Type == SolmetorFunctionArgTypes.Image || this.Type == SolmetorFunctionArgTypes.Model || this.Type == SolmetorFunctionArgTypes.Cell;
			}
		}

		/// <summary>
		/// Gets a value that indicates that the argument by default should be absolute reference.
		/// </summary>
		/// <value>Returns <see langword="true"/> if the argument type should use an absolute refference by default; otherwise
		///  <see langword="false"/></value>
		private bool AbsoluteReference
		{
			get {
				return ((m_Flags & ARG_ABS) != 0);
			}
		}

		/// <summary>
		/// Gets a value that indicates if the enumerations provided in this argument are user settable or if they are a fixed enumeration.
		/// </summary>
		/// <value></value>
		public bool SystemEnum
		{
			get {
				return ((m_Flags & ARG_SYS_ENUM) != 0);
			}
		}

		/// <summary>
		/// Indicates if this argument is the first child argument or if this argument is a parent argument.
		/// </summary>
		/// <value>
		/// Returns <see langword="true" /> if this argument is the first on a group.
		/// </value>
		/// <remarks>
		/// In the SOLMETOR file, the names of arguments that are related on a single line are concatenated together by
		/// a tab character.  The name of the group followed by the name of the first argument.  It is this attribute
		/// that helps us determine whether this argument is the start of such a group.  This is similar when it comes
		/// to the help information in that the first child argument has a help id that holds an index for both the parent 
		/// argument details and the first child argument.
		/// </remarks>
		public bool FirstChild
		{
			get {
				return ((m_Flags & ARG_FIRST) != 0);
			}
		}

		/// <summary>
		/// Indicates if this argument uses a value or a button.
		/// </summary>
		/// <value></value>
		/// <remarks>
		/// The concept of BUTTON is used in dialogs.  A button is basically a mouse click button.  Not a checkbox
		/// or a radio button.
		/// </remarks>
		public bool UseButton
		{
			get {
				return ((m_Flags & ARG_USE_BUTTON) != 0);
			}
		}

		/// <summary>
		/// Indicates if this argument is the last child in the related list.
		/// </summary>
		/// <value></value>
		/// <remarks>
		/// See <see cref="FirstChild"/> for more information.
		/// </remarks>
		public bool LastChild
		{
			get {
				return ((m_Flags & ARG_LAST) != 0);
			}
		}

		/// <summary>
		/// Determines if this value should be displayed has having been entered as a password.
		/// </summary>
		/// <value></value>
		public bool Password
		{
			get {
				return ((m_Flags & ARG_PASSWORD) != 0);
			}
		}
		
		
		/// <summary>
		/// Gets the name of the function argument.
		/// </summary>
		/// <value></value>
		/// <seealso cref="SummaryName"/>
		public string Name
		{
			get {
				string name = m_Resources.GetString( m_NameID );
				// First-child names are stored as "group\tname". Name returns the part after the
				// tab and SummaryName the part before it.
				if (FirstChild)
				{
					// This could be a composite
					int tabIndex = name.IndexOf( '\t' );
					if (tabIndex != -1)
					{
						name = name.Substring( tabIndex + 1 );
					}
				}
				return name;
			}
		}

		/// <summary>
		/// The detailed help for the function argument.
		/// </summary>
		/// <value></value>
		/// <seealso cref="SummaryHelp"/>
		public string Help
		{
			get {
				// The low 16 bits of the help ID hold this argument's help. For a first child,
				// SummaryHelp reads the group's help from the high 16 bits.
				return m_Resources.GetString( m_HelpID & ushort.MaxValue );
			}
		}

		/// <summary>
		/// Gets the help id for this function argument.
		/// </summary>
		/// <value></value>
		public int HelpID
		{
			get {
				return m_HelpID;
			}
		}

		/// <summary>
		/// Gets a shortened name depending on whether this is a group of arguments.  
		/// </summary>
		/// <value></value>
		/// <remarks>
		/// For groups of arguments like "P(X,Y)", this value would be "P".
		/// </remarks>
		public string SummaryName
		{
			get {
				string name = null;
				if (FirstChild)
				{
					name = m_Resources.GetString( m_NameID );
					int tabIndex = name.IndexOf( '\t' );
					if (tabIndex != -1)
					{
						name = name.Substring( 0, tabIndex );
					}
				}
				return name;
			}
		}

		/// <summary>
		/// Gets the shortened help for this function argument.
		/// </summary>
		/// <value></value>
		/// <remarks>
		/// For groups of arguments like "P(X,Y)", this value would be the help for the whole group.  Conversely
		/// <see cref="Help"/> princiality refers to the help for the X and Y arguments individually.
		/// </remarks>
		public string SummaryHelp
		{
			get {
				string help = null;
				if (FirstChild)
				{
					help = m_Resources.GetString( m_HelpID >> 16 );
				}
				return help;
			}
		}

		/// <summary>
		/// Gets the minimum value allowed for this argument.
		/// </summary>
		/// <value></value>
		public float MinVal 
		{
			get {
				return m_MinVal;
			}
		}


		/// <summary>
		/// Gets the maximum value allowed for this argument.
		/// </summary>
		/// <value></value>
		public float MaxVal 
		{
			get {
				return m_MaxVal;
			}
		}

		#endregion

	}

	/// <summary>
	/// the inspection enums within the .dat file
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorFunctionArgEnum
	{
		readonly SolmetorResourceText m_Resources;
		int m_Code;
		int m_StrID;

		internal SolmetorFunctionArgEnum(SolmetorResourceText resources) 
		{ 
			m_Resources = resources;
		}

		internal void ReadBinary(System.IO.BinaryReader br)
		{
			m_Code = br.ReadInt32();
			m_StrID = br.ReadInt32();
		}

		/// <summary>
		/// Gets the name of the enum.
		/// </summary>
		/// <value></value>
		public string Name
		{
			get {
				string multi = m_Resources.GetString( m_StrID );
				// A "name\thelp" string is shown as "name - help", with any leading tabs stripped
				// from the help.
				int tabIndex = multi.IndexOf('\t');
				if (tabIndex != -1)
				{
					string name = multi.Substring( 0, tabIndex);

					string help = multi.Substring( tabIndex+1);
					// Don't want tabs in the help
					while (help.StartsWith("\t"))
						help = help.Substring(1);
					multi = name + Strings.NL(" - ") + help;
				}
				return multi;
			}
		}

		/// <summary>
		/// Gets the code associated with the enum.
		/// </summary>
		/// <value></value>
		public int Code
		{
			get {
				return m_Code;
			}
		}
	} //end of SolmetorFunctionArgEnum class

	/// <summary>
	/// Graphics for an inspection function
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorFunctionGraphic
	{
		readonly int m_Index;
		int m_Type;
		int m_FixStart;
		int m_AuxFix;
		int m_EditStart;
		int m_EditEnd;
		int m_HiLtStart;
		int m_HiLtEnd;
		short m_Attribute;
		short m_Reserved;

		internal SolmetorFunctionGraphic(int index) 
		{
			m_Index = index;
		}

		/// <summary>
		/// Gets the index of this graphic.
		/// </summary>
		/// <value></value>
		public int Index 
		{
			get {
				return m_Index;
			}
		}

		/// <summary>
		/// Gets the function argument index to start editting the first on.
		/// </summary>
		/// <value></value>
		public int EditStart 
		{
			get {
				return m_EditStart;
			}
		}

		/// <summary>
		/// Gets the argument index to end editting.
		/// </summary>
		/// <value></value>
		public int EditEnd 
		{
			get {
				return m_EditEnd;
			}
		}

		/// <summary>
		/// Gets the argument index to begin highlighting.
		/// </summary>
		/// <value></value>
		public int HighlightStart 
		{
			get {
				return m_HiLtStart;
			}
		}

		/// <summary>
		/// Gets the argument index to end highlighting.
		/// </summary>
		/// <value></value>
		public int HighlightEnd 
		{
			get {
				return m_HiLtEnd;
			}
		}

		/// <summary>
		/// Gets the attribute of the graphic.
		/// </summary>
		/// <value></value>
		public short Attribute 
		{
			get {
				return m_Attribute;
			}
		}

		/// <summary>
		/// Gets the edit flags.
		/// </summary>
		/// <value></value>
		public Graphic.SolmetorEditFlags EditFlags
		{
			get {
				// The edit flags sit above the low 4 bits of Attribute.
				return (Graphic.SolmetorEditFlags)(m_Attribute >> 4);
			}
		}

		/// <summary>
		/// Determines if this graphic pertains to a region.
		/// </summary>
		/// <value></value>
		public bool IsRegion 
		{
			get {
				return m_Type == 125;
			}
		}

		#region Internal Methods

		internal void ReadBinary(System.IO.BinaryReader br)
		{
			m_Type = br.ReadInt32();
			m_FixStart = br.ReadInt32();
			m_AuxFix = br.ReadInt32();
			m_EditStart = br.ReadInt32();
			m_EditEnd = br.ReadInt32();
			m_HiLtStart = br.ReadInt32();
			m_HiLtEnd = br.ReadInt32();
			m_Attribute = br.ReadInt16();
			m_Reserved = br.ReadInt16();
		}

		#endregion
	}

	/// <summary>
	/// Represents one of the functions groups such as Inspection Tools, Tools, etc.
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorFunctionGroup
	{
		int m_NameID;
		int m_Flags;
		int m_HelpID;
        SolmetorFunction[] m_Functions = null;

		string m_Name;
		string m_Help;

		internal SolmetorFunctionGroup()
		{
		}

		// Used to limit the number of functions to just those used by the spreadsheet
		internal short[] RequiredFunctionHelpIds { get; set; }

		internal void ReadBinary(System.IO.BinaryReader br, SolmetorResourceText resources)
		{
			m_NameID = br.ReadInt32();
			m_Flags = br.ReadInt32();
			m_HelpID = br.ReadInt32();

			m_Name = resources.GetString(m_NameID);
            m_Help = resources.GetString(m_HelpID);
		}

        internal void ReadBinaryFunctionDescriptions(IspReader br, short nfuncs, SolmetorResourceText resources)
        {
            if (nfuncs > 0)
            {
                var functions = new List<SolmetorFunction>();
                for (int i = 0; i < nfuncs; i++)
                {
                    var function = new SolmetorFunction(resources);
                    function.ReadBinary(br);
                    // With a filter set, functions whose HelpID is not listed are still read in
                    // full to advance the stream, then dropped.
                    if (RequiredFunctionHelpIds == null ||
                        System.Linq.Enumerable.Contains(RequiredFunctionHelpIds, function.HelpID))
                    {
                        functions.Add(function);
                    }
                }
                // Functions stays null when nfuncs <= 0, and callers check for null.
                m_Functions = functions.ToArray();
            }
        }

		internal int NameID
		{
			get {
				return m_NameID;
			}
		}

		/// <summary>
		/// Gets the name of this group.
		/// </summary>
		/// <value></value>
		public string Name
		{
			get {
				return m_Name;
			}
		}

		/// <summary>
		/// Gets the help for this particular function group.
		/// </summary>
		/// <value></value>
		public string Help 
		{
			get {
				return m_Help;
			}
		}



		/// <summary>
		/// Gets the functions associated with this group.
		/// </summary>
		/// <value></value>
		public SolmetorFunction[] Functions 
		{
			get {
				return m_Functions;
			}
			internal set
			{
				m_Functions = value;
			}
		}

		/// <summary>
		/// Determines if the group is deprecated.
		/// </summary>
		public bool Deprecated
		{
			// A group counts as deprecated when it has no functions or none are Listed. Dividers
			// count too, so one listed divider keeps the group live.
			get {
				SolmetorFunction[] functions = Functions;
				bool deprecated = true;
				if (functions != null)
				{
					// If any dividers are available to be listed, then we have at least 
					// one function to show: the divider... oddly enough, dividers are
					// always listed even if all items below the divider are not marked as listed.
					for (int i = 0; i < functions.Length; i++) 
					{
						SolmetorFunction fd = functions[i];
						if (fd.Listed)
						{
							deprecated = false;
							break;
						}
					}
				}
				return deprecated;
			}
		}
	
	}
	/// <summary>
	/// Abstracts the inspection functions.
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorFunctionTable
	{
		readonly SolmetorResourceText m_ResourceText;
		SolmetorFunctionGroup[] m_Groups = new SolmetorFunctionGroup[0];
		SolmetorFunction[] m_SortedFunctions = new SolmetorFunction[0];
		int[] m_Hash = new int[28];

		internal SolmetorFunctionTable( SolmetorResourceText resources ) 
		{
			m_ResourceText = resources;
		}

		// Used to limit the number of functions to just those used by the spreadsheet
		internal short[] RequiredFunctionHelpIds { get; set; }

		/// <summary>
		/// Reads only the group headers. The functions are filled in later, group by group, through
		/// ReadBinaryFunctionDescriptions. The leading Int16 is read and discarded.
		/// </summary>
		internal void ReadBinary(System.IO.BinaryReader br)
		{
			br.ReadInt16();
			
			int nGroups = br.ReadInt32();
			if (nGroups > 0)
			{
				m_Groups = new SolmetorFunctionGroup[nGroups];
				for (int i = 0; i < nGroups; i++)
				{
                    m_Groups[i] = new SolmetorFunctionGroup();
                    // The filter is handed to each group before it reads, so a group keeps only
                    // functions whose HelpID is listed. A null filter keeps them all.
                    m_Groups[i].RequiredFunctionHelpIds = this.RequiredFunctionHelpIds;
                    m_Groups[i].ReadBinary(br, m_ResourceText);
				}
			}
		}

        /// <summary>
        /// Reads one block of function descriptions for group gid. A block whose gid is at or
        /// beyond the group count is skipped. After the block with a nonzero nfh, groups are merged
        /// and the sorted list and hash are rebuilt, so lookups see nothing until then.
        /// </summary>
        internal void ReadBinaryFunctionDescriptions(IspReader br)
        {
            short nfh = br.ReadInt16();
            short gid = br.ReadInt16();
            short nfuncs = br.ReadInt16();

            // The block's bytes are consumed only when the group exists; otherwise nothing past
            // the header is read.
            if (nfuncs > 0 && gid < m_Groups.Length)
            {
                m_Groups[gid].RequiredFunctionHelpIds = this.RequiredFunctionHelpIds;
                m_Groups[gid].ReadBinaryFunctionDescriptions(br, nfuncs, m_ResourceText);
            }

            if (nfh != 0)
            {
                GroupFunctions();
                CreateSortedList();
            }
        }

        /// <summary>
        /// Groups that share a NameID are merged into the first one, whose Functions becomes the
        /// concatenation in input order. Dictionary enumeration order then decides the resulting
        /// order of groups.
        /// </summary>
        private void GroupFunctions()
        {
            var groups = new Dictionary<int, List<SolmetorFunctionGroup>>();
            foreach (var group in m_Groups)
            {
                int k = group.NameID;
                List<SolmetorFunctionGroup> gs;
                if (!groups.TryGetValue(k, out gs))
                {
                    gs = new List<SolmetorFunctionGroup>();
                    groups.Add(k, gs);
                }
                gs.Add(group);
            }
            
            var groupList = new List<SolmetorFunctionGroup>(groups.Count);
            foreach (var value in groups)
            {
                var gs = value.Value;
                var g = gs[0];
                if (gs.Count > 1)
                {
                    // Throws if the first group of a duplicated NameID read no functions, because
                    // its Functions is then null.
                    var fs = new List<SolmetorFunction>(g.Functions);
                    for (int i = 1; i < gs.Count; i++)
                    {
                        // Throws if a later duplicate group read no functions, because its
                        // Functions is then null.
                        fs.AddRange(gs[i].Functions);
                    }
                    g.Functions = fs.ToArray();
                }
                groupList.Add(g);
            }

            m_Groups = groupList.ToArray();
        }

        private void CreateSortedList()
        {
            // Two passes: the first sizes the array, the second fills it and assigns Index values,
            // which compareTo uses as its final tie-break.
            int count = this.GetNumFunctions(null);
            if (count > 0)
            {
                SolmetorFunction[] list = new SolmetorFunction[count];
                this.GetNumFunctions(list);
                // MergeSort reads from the clone and writes into list, so list ends up holding the
                // sorted order. Both arrays must start out identical because the small-range
                // insertion sort works in place on dest.
                MergeSort((SolmetorFunction[]) list.Clone(), list, 0, list.Length);
                m_SortedFunctions = list;
                this.UpdateHashTable();
            }
        }


		private static void MergeSort(SolmetorFunction[] src, SolmetorFunction[] dest, int low, int high) 
		{
			int length = high - low;

			// Ranges shorter than 7 are sorted in place in dest by insertion sort; below that size
			// recursing gains nothing.
			if (length < 7) // Use insertion sort for small arrays
			{
				for (int i=low; i<high; i++)
				{
					for (int j=i; j>low && compareTo((dest[j-1]), (dest[j])) > 0; j--)
					{
						Swap(dest, j, j-1);
					}
				}
				return;
			}
    
			// Recursively sort halves of dest into src
			int mid = (low + high) >> 1;
			// The halves are sorted with src and dest swapped, so each recursion level sorts into
			// the other buffer. This works only because both arrays start with the same contents,
			// which is why the caller passes a clone of the list.
			MergeSort(dest, src, low, mid);
			MergeSort(dest, src, mid, high);

			// Merge sorted halves (now in src) into dest
			for(int i = low, p = low, q = mid; i < high; i++)
			{
				// Merges the two sorted halves, which now sit in src, back into dest. Taking from
				// the left half on ties (<= 0) keeps equal items in their original order.
				if (q>=high || p<mid && compareTo( (src[p]), (src[q]) ) <= 0)
					dest[i] = src[p++];
				else
					dest[i] = src[q++];
			}
		}

		private static void Swap(object[] x, int a, int b) 
		{
			object t = x[a];
			x[a] = x[b];
			x[b] = t;
		}

		/// <summary>
		/// Orders functions by first character group (A-Z = 0, '_' = 1, others = 2), then by that
		/// character, then by the whole upper-cased name, then by Index. UpdateHashTable and
		/// GetHashIndex depend on exactly this ordering.
		/// </summary>
		private static int compareTo(SolmetorFunction a, SolmetorFunction b)
		{
			char ch0 = char.ToUpper(a.Name[0], System.Globalization.CultureInfo.InvariantCulture);
			char ch1 = char.ToUpper(b.Name[0], System.Globalization.CultureInfo.InvariantCulture);

			// We want letters first, then underscores, then all others
			int sortGroup0 = 2;
			if (ch0 >= 'A' && ch0 <= 'Z')
				sortGroup0 = 0;
			else if (ch0 == '_')
				sortGroup0 = 1;

			// Same grouping for the second name
			int sortGroup1 = 2;
			if (ch1 >= 'A' && ch1 <= 'Z')
				sortGroup1 = 0;
			else if (ch1 == '_')
				sortGroup1 = 1;

			if (sortGroup0 < sortGroup1)
				return -1;
			if (sortGroup0 > sortGroup1)
				return 1;

			if (ch0 < ch1)
				return -1;
			if (ch0 > ch1)
				return 1;

			// The first characters already match here, so the full names are compared
			// case-insensitively (invariant upper case). The sort groups already placed letters,
			// then '_', then everything else.
			int cmp = a.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).CompareTo(b.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture));
			if (cmp != 0)
				return cmp;

			// Make sure we get a stable sort and that dividers and names are always in the same order
			if (a.Index < b.Index) return -1; else return 1;
		}

		/// <summary>
		/// Builds a first-letter index into m_SortedFunctions. Slots 0..25 hold A..Z, slot 26 holds
		/// '_', and slot 27 holds the first index past the letter and '_' block. Any slot with no
		/// functions stays -1.
		/// </summary>
		private void UpdateHashTable()
		{
			m_Hash = new int[28];

			int i;
			for (i = 0; i < 28; i++)
			{
				m_Hash[i] = -1;
			}
			char firstChar = '\0';
			for (i = 0; i < m_SortedFunctions.Length; i++)
			{
				char ch = char.ToUpper(m_SortedFunctions[i].Name[0], System.Globalization.CultureInfo.InvariantCulture);
				// Names starting with anything other than a letter or '_' are sorted last, so the
				// first one ends the letter/underscore block. At that point i is the value stored
				// in slot 27.
				if ((ch < 'A' || ch > 'Z') && ch != '_')
					break;
				if (ch != firstChar)
				{
					firstChar = ch;
					
					if (firstChar == '_')
					{
						m_Hash[26 /*'Z'-'A'+1*/] = i; // An extra entry at the end for '_' first character functions
					}
					else
					{
						m_Hash[firstChar - 'A'] = i;
					}
				}
			}
			// If every name starts with a letter or '_', i equals m_SortedFunctions.Length. For
			// example, with 40 such names and no operators, m_Hash[27] = 40.
			m_Hash[27] = i; // One more entry so we know where the block of functions exeeeds.
		}

		/// <summary>
		/// Returns where in m_SortedFunctions the names starting with c begin, or -1 when none do
		/// or c is not indexed. '!' maps to slot 27, the end of the letter/underscore block.
		/// </summary>
		private int GetHashIndex(char c)
		{
			c = char.ToUpper(c, System.Globalization.CultureInfo.InvariantCulture);

			if (c >= 'A' && c <= 'Z')
				return m_Hash[c - 'A'];
			else if (c == '_' )
				return m_Hash[26/*'Z'-'A'+1*/];
			else if (c == '!')  // Used as a wildcard in templates to represent all functions.
				return m_Hash[27];
			else
				return -1;
		}

		/// <summary>
		/// Serves two purposes. Pass null to get only the count of non-divider functions. Pass an
		/// array of at least that size to fill it and stamp each function's Index with its
		/// position. Dividers are never counted or indexed.
		/// </summary>
		private int GetNumFunctions(SolmetorFunction[] unsortedList)
		{
			int count = 0;
			if (m_Groups != null)
			{
				for (int i = 0; i < m_Groups.Length; i++)
				{
					SolmetorFunction[] list = m_Groups[i].Functions;
                    if (list != null)
                    {
                        for (int j = 0; j < list.Length; j++)
                        {
                            SolmetorFunction fd = list[j];
                            if (!fd.Divider)
                            {
                                if (unsortedList != null)
                                {
                                    fd.Index = count;
                                    unsortedList[count] = fd;
                                }
                                count += 1;
                            }
                        }
                    }
				}
			}
			return count;
		}

		/// <summary>
		/// Returns how many leading characters of str match some function name, growing the matched
		/// prefix one character at a time. It returns 0 when the first character has no hash entry.
		/// An empty str throws, because str[0] is read.
		/// </summary>
		internal int GetFunctionMatch( string str )
		{
			str = str.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
					
			int foundIndex = GetHashIndex(str[0]);
			if (foundIndex < 0)	// No start to function name.
				return 0;

			int numMatchedChars = 0;
			int len = str.Length;
			string strGuess = str.Substring(0, numMatchedChars+1);
			// The list is sorted, so the scan stops once a name sorts past the current guess. It
			// also stops early when the whole of str has been matched.
			for(int i=foundIndex; i<m_SortedFunctions.Length; i++)
			{
				string funcName = m_SortedFunctions[i].Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

				if (funcName.StartsWith(strGuess)) // Got a match...
				{
					int fnameLen = funcName.Length;
					// Extends the guess while it stays a prefix of this name. numMatchedChars is
					// set to the guess length before each extension, so it never exceeds len.
					do 
					{
						numMatchedChars = strGuess.Length;
						if (numMatchedChars >= len)
							break;

						strGuess = str.Substring(0, numMatchedChars+1);
					} 
					while (funcName.StartsWith(strGuess) && numMatchedChars < fnameLen);

					if (numMatchedChars == len)
						break;
				}
				else if (funcName.CompareTo(strGuess) > 0) // Nothing; strGuess is beyond the current function list item.
					break;
			}
			return numMatchedChars;
		}

		/// <summary>
		/// Dertermines the inspection function descriptor from a full line of text.  Only the first identifier is used
		/// to determine the <see cref="SolmetorFunction"/>.
		/// </summary>
		/// <param name="expr">expession starting with a function name.</param>
		/// <returns>A <see cref="SolmetorFunction"/>; otherwise <see langword="null"/>.</returns>
		public SolmetorFunction FindFunction(string expr) 
		{
			string text = SolmetorParse.FindIdentifier( expr );
			return FindFunction( text, 0 );
		}

		/// <summary>
		/// Determines the inspection function descriptor based on a token name.
		/// </summary>
		/// <param name="str">name of function to look up.</param>
		/// <param name="instance">instance of the function name at that point in the list</param>
		/// <returns>A <see cref="SolmetorFunction"/>; otherwise <see langword="null"/>.</returns>
		public SolmetorFunction FindFunction( string str, int instance )
		{
			// The input may be a whole expression, so only the leading identifier is used to look
			// up the function.
			str = str.Trim();
								   
			// Might have come in a full expression, check to see how much of the given
			// string really is the function name.
			int endIndex = SolmetorParse.ParseIdentifier(str);

			// Not an alphanumeric token
			if (endIndex == 0)
			{
				return null;
			}

			// Shorten to expression to just the function name 
			string funcName = str.Substring(0, endIndex).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
			
			// Get the first character
			char funcStartChar = funcName[0];

			// Index into the sorted list of functions
			int foundIndex = GetHashIndex(funcStartChar);
			
			// If negative, then its a function that doesn't begin with an alpha numeric
			if (foundIndex < 0)	       
				return null;

			while (foundIndex < m_SortedFunctions.Length)
			{
				SolmetorFunction fnc = m_SortedFunctions[foundIndex];
				// A match here is the first entry in the sorted run with this name. instance then
				// steps forward through overloads, which sit next to each other because compareTo
				// breaks ties on Index.
				if ( fnc.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals(funcName) )
				{
					int k = foundIndex + instance;
					if (k < m_SortedFunctions.Length)
					{
						fnc = m_SortedFunctions[k];
						// The function at offset instance must still carry the same name and be
						// Enabled. If the offset lands past the run of overloads or on a disabled
						// one, the result is null.
						if ( fnc.Enabled && fnc.Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals(funcName.ToUpper(System.Globalization.CultureInfo.InvariantCulture)) )
							return fnc ;
					}
					break;
				}
				else if (Char.ToUpper(fnc.Name[0], System.Globalization.CultureInfo.InvariantCulture) != funcStartChar)
				{
					break;
				}
				foundIndex += 1;
			} 

			return null;
		}

		/// <summary>
		/// Determines if this <see cref="SolmetorParse"/> state is valid within the given inspection function descriptor.
		/// </summary>
		/// <param name="fd"></param>
		/// <param name="result"></param>
		/// <returns><see langword="true"/> if inspection function definition is valid</returns>
        public static bool IsValidFunction(SolmetorFunction fd, SolmetorParse result)
		{
			// Top level, insert operator (+, -, *, etc.), null
			// ....1234567890*
			if (fd.Operator)
			{
				return result.AllowInFix;
			}
			// Else is a function on top level or in a argument list


			// Top level, in argument list, struct in argument list or struct at top level  
			// ...1234567890123*4*5 
			if (fd.StringFunction)
			{
				if (!result.AllowStringFunction)
					return false;
			}
			else
			{
				if (!result.AllowFunction)
					return false;
				
				if (fd.Structure && !result.AllowStructure)
				{
					// Structure function and not allowed as such
					return false;
				}
			}

			if (fd.SheetOnly && !result.AllowSheetFunction)
			{
				// VALUE or field only
				return false;
			}
			
			if ( fd.ErrFree && !result.AllowCellRef)
			{
				//disable any math function. you should not be able to call of xrel etc
				return false;
			}
				
			if (fd.PropertySheetEdit && !result.AllowPropertyFunction)
			{
				return false;
			}
				
			// Only the function AcquireImage can occur in A1
			SolmetorCellLocation location = result.CellLocation;
			// Only at the top level of a cell formula: AcquireImage is allowed only in A1, and A1
			// accepts nothing else.
			if (location.IsValid && result.CurrentFunction == null)
			{
				SolmetorCellLocation locA1 = new SolmetorCellLocation(0, 0);
				if (fd.AcquireImage)
				{
					SolmetorCellLocation cellLoc = result.CellLocation;
					if (!cellLoc.Equals(locA1))
						return false;
				}
				
				if (!fd.AcquireImage)
				{
					if (result.CellLocation.Equals(locA1))
						return false;
				}

			}

			// With symbolic tags present, structure functions are rejected, apart from string
			// functions. So are the listed functions by name, and any function with an argument of
			// a type outside the simple scalar/string set. A Cell is the one exception, and only
			// as the first argument.
			if (result.SymbolicTags != null)
			{
				if (fd.Structure && !fd.StringFunction)
					return false;

				string fname = fd.Name.ToLower(CultureInfo.InvariantCulture);
				if (fname.Equals("bgetfloat") || fname.Equals("pointtopointdistance") ||
					fname.Equals("pointtopointangle") || fname.Equals("blen") || fname.Equals("bgetint") )
				{
					return false;
				}

				int i;
				for (i = 0; i < fd.NumberOfArgs; i++)
				{
                    // fd.GetArg(i) with i below NumberOfArgs always yields an argument when
                    // m_NumParams >= 0.
                    SolmetorFunctionArg fa = fd.GetArg(i);
					if (i == 0 && fa.Type == SolmetorFunctionArgTypes.Cell)
						continue;
					if (fa.Type != SolmetorFunctionArgTypes.Bool &&
						fa.Type != 0 &&
						fa.Type != SolmetorFunctionArgTypes.Int &&
						fa.Type != SolmetorFunctionArgTypes.StrFloat &&
						fa.Type != SolmetorFunctionArgTypes.String &&
						fa.Type != SolmetorFunctionArgTypes.Variant )
					{
						// Can't reference image or model in template handling function
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Gets the list of functions that are valid for a particular context string
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		public SolmetorFunction[] GetValidFunctions(SolmetorParse result)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			string lastName = "";
			int i;
			for (i = 0; i < m_SortedFunctions.Length; i++)
			{
				SolmetorFunction fd = m_SortedFunctions[i];
				// Don't show functions that are listed as non-list and avoid showing overloaded functions
				if (fd.Listed && !fd.Name.Equals(lastName) && IsValidFunction(fd, result))
				{
					list.Add( fd );
					lastName = fd.Name;
				}
			}
			
			SolmetorFunction[] fl = (SolmetorFunction[]) list.ToArray( typeof(SolmetorFunction) );

			return fl;
		}

		/// <summary>
		/// A list of all the function groups.
		/// </summary>
		/// <value></value>
		public SolmetorFunctionGroup[] Groups
		{
			get {
				return m_Groups;
			}
		}
	}
}
