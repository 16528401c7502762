/*
 * Declares the set of emulated device models as one enum whose members hold their data in
 * attributes, not in code. Nearly every member carries an EmulatorInfo with four values in fixed
 * order (emulator type, host subtype, color support, visibility) and an EmulatorGeneration. Some
 * members add a model argument string, a display string, text appended to the display, or
 * descriptors. No member sets a number, so each value is its zero-based position and the order of
 * declarations is part of the data. The enum value itself holds only that ordinal, so reading a
 * member's properties means reading the attributes on its field by reflection.
 */
using Cognex.InSight.Sensor;

using Cognex.Explorer.InSight.Internal;

namespace Cognex.Explorer.InSight
{
	/// <summary>
	/// No member has an explicit value, so the compiler numbers them in declaration order: Standard
	/// is 0, is_ez100 is 1, is1720 is 16 and is2000__110 is 22. Inserting, removing or reordering a
	/// member shifts the number of every member after it. That changes the meaning of any integer
	/// form of a mode that was stored or compared. Appending at the end, or giving explicit values,
	/// keeps existing numbers fixed. Enum.Parse and ToString work with the identifier text, such as
	/// is2000__110, not with any model argument string.
	/// </summary>
	public enum EmulatorMode
	{
		/// <summary>
		/// As value 0, Standard is also what an uninitialized EmulatorMode field holds, so a mode
		/// that was never set cannot be told apart from a deliberate choice of Standard. It is the
		/// only member whose host subtype is Unknown. It is marked v6x although the EZ and Wafer
		/// entries that follow it are v4x.
		/// </summary>
		[EmulatorInfo(EmulatorType.Standard, SolmetorHostSubtype.Unknown, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		Standard,

		#region EZ
		/// <summary>
		/// The EZ entries from is_ez100 to is_ez742C take values 1 through 15. Grayscale and color
		/// models mostly come in pairs: the color member ends in C and differs only in the third
		/// EmulatorInfo value. is_ez100, is_ez700 and is_ez700s have no color partner. None of
		/// these members has a model argument, so the identifier is the only model text each one
		/// carries.
		/// </summary>
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez100,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez110,
		/// <summary>
		/// is_ez110C matches is_ez110 in type, subtype, visibility and generation. Color support is
		/// the one value that separates the two, so a caller can select the color model through the
		/// enum alone.
		/// </summary>
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez110C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez140,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez140C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez143,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez143C,
		/// <summary>
		/// From is_ez700 on, the EZ entries switch to a second host subtype but keep the same
		/// emulator type. A check on the type therefore treats is_ez100 and is_ez700 alike, and
		/// only the subtype separates the two groups.
		/// </summary>
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez700,
		/// <summary>
		/// The appended text here is "s" with no leading space. The " R" on is5400R and the "
		/// (640x480)" on resolution variants both begin with a space. Any code that joins this text
		/// to a display string therefore gets the letter directly after the model number.
		/// </summary>
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		[EmulatorAppendDisplay("s")]
		is_ez700s,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez720,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez720C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez740,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez740C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez742,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSightEZ700, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is_ez742C,
		#endregion EZ
		#region Wafer
		/// <summary>
		/// The six Wafer members, values 16 to 21, are the only ones with the Wafer type and
		/// subtype. All are grayscale, visible and v4x. None carries a model argument or display
		/// text, so each is described by its identifier and EmulatorInfo alone.
		/// </summary>
		[EmulatorInfo(EmulatorType.Wafer, SolmetorHostSubtype.Wafer, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is1720,
		[EmulatorInfo(EmulatorType.Wafer, SolmetorHostSubtype.Wafer, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is1721,
		[EmulatorInfo(EmulatorType.Wafer, SolmetorHostSubtype.Wafer, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is1722,
		[EmulatorInfo(EmulatorType.Wafer, SolmetorHostSubtype.Wafer, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is1740,
		[EmulatorInfo(EmulatorType.Wafer, SolmetorHostSubtype.Wafer, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is1741,
		[EmulatorInfo(EmulatorType.Wafer, SolmetorHostSubtype.Wafer, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is1742,
		#endregion Wafer

		#region the 2000 series
		// Model is2000-110
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-110")]
		is2000__110,
		// Models is2000M-11P, is2000C-11P
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000M-11P")]
		[EmulatorDisplay("In-Sight 2000-11P")]
		is2000M__11P,
		/// <summary>
		/// This member and is2000M__11P share one EmulatorDisplay string and are both
		/// DebugVisibility. They differ in color support and in the model argument, where the M or
		/// C letter sits after 2000. Every member from is2000__110 down to is2001C_353 uses the
		/// same emulator type and host subtype and is v6x.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000C-11P")]
		[EmulatorDisplay("In-Sight 2000-11P")]
		is2000C__11P,
		// Models is2000-120, is2000-120C
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-120")]
		is2000__120,
		/// <summary>
		/// Here the color letter follows the model number in both the identifier and the argument
		/// ("is2000-120C"), whereas the 11P pair places it after 2000. The argument string holds
		/// the exact spelling, so it must be copied as written rather than derived from the member
		/// name.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-120C")]
		is2000__120C,
		// Models is2000-130, is2000-130C
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-130_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000__130_640x480,
		/// <summary>
		/// Resolution variants come as four members per model: grayscale and color, each at 640x480
		/// and at 800x600. The resolution appears three times: in the identifier suffix, in the
		/// argument suffix and in the appended display text. Nothing in the enum ties these three
		/// together, so all of them must be kept in step when one is edited.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-130C_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000__130C_640x480,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-130_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000__130_800x600,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-130C_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000__130C_800x600,
		// Models is2000-139, is2000-139C
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-139_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000__139_640x480,
		/// <summary>
		/// The identifier puts C after 139, but the argument reads "is2000C-139_640x480", with C
		/// after 2000. The 130 and 230 color members keep C after the model number in both places.
		/// All four 139 members are DebugVisibility, while the 130 and 230 members are Visible.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000C-139_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000__139C_640x480,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-139_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000__139_800x600,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000C-139_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000__139C_800x600,
		// Models is2000-230, is2000-230C
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-230_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000__230_640x480,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-230C_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000__230C_640x480,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-230_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000__230_800x600,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000-230C_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000__230C_800x600,
		// Models is2000-23M, is2000C-23M
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2000-23M")]
		[EmulatorModelArgument("is2000-23M_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000_23M_640x480,
		/// <summary>
		/// The 23M members use a single underscore after 2000, where 120, 130, 139 and 230 use two.
		/// Each 23M member carries the same EmulatorDisplay, so all four share one display string
		/// and differ only in color and appended resolution. The order of attributes on a member
		/// has no effect in C#, so listing EmulatorDisplay before EmulatorModelArgument here means
		/// the same as the reverse order used elsewhere.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2000-23M")]
		[EmulatorModelArgument("is2000C-23M_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000C_23M_640x480,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2000-23M")]
		[EmulatorModelArgument("is2000-23M_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000_23M_800x600,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2000-23M")]
		[EmulatorModelArgument("is2000C-23M_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000C_23M_800x600,
		// Model is2000M-OCR
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2000-OCR")]
		[EmulatorModelArgument("is2000M-OCR_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000M_OCR_640x480,
		/// <summary>
		/// Both OCR members of this model are grayscale only and DebugVisibility. They carry the
		/// same EmulatorDisplay, and their argument keeps the M letter that the display string
		/// leaves out.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2000-OCR")]
		[EmulatorModelArgument("is2000M-OCR_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000M_OCR_800x600,
		// Models is2000M-340, is2000C-340
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000M-340_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000M_340_640x480,
		/// <summary>
		/// The four 340 members carry M or C in both identifier and argument, have no
		/// EmulatorDisplay (unlike the 23M and OCR members), and are all DebugVisibility.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000C-340_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		is2000C_340_640x480,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000M-340_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000M_340_800x600,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2000C-340_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		is2000C_340_800x600,

		/// <summary>
		/// The is2001 members have no resolution suffix and no appended display text, unlike most
		/// 2000 entries above. Each argument differs from its identifier only by a hyphen in place
		/// of the underscore, for example is2001M_130 and "is2001M-130".
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001M-130")]
		is2001M_130,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001C-130")]
		is2001C_130,

		/// <summary>
		/// Of the is2001 members, only this M and C pair is Visible; every other is2001 member is
		/// DebugVisibility.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001M-230")]
		is2001M_230,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001C-230")]
		is2001C_230,
		/// <summary>
		/// Like the 2000 OCR members, this one is grayscale only. It is the only is2001 member with
		/// its own EmulatorDisplay string.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 2001-OCR")]
		[EmulatorModelArgument("is2001M-OCR")]
		is2001M_OCR,

		/// <summary>
		/// The 233, 342 and 353 members are all DebugVisibility. 342 appears only in grayscale,
		/// while 233 and 353 each have an M and a C member.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001M-233")]
		is2001M_233,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001C-233")]
		is2001C_233,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001M-342")]
		is2001M_342,

		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001M-353")]
		is2001M_353,
		[EmulatorInfo(EmulatorType.InSight2000, SolmetorHostSubtype.InSight2000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is2001C-353")]
		is2001C_353,
		#endregion the 2000 series
		#region 5000 series
		/// <summary>
		/// is3400 sits in the 5000 region but has a host subtype that no other member uses, and it
		/// is NotVisible. The NotVisible members in this region are is3400, is5000, is5101, is5111,
		/// is5400R and is5410R. Every other member through is5715 is Visible.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight3400, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is3400,

		/// <summary>
		/// From is5000 to is5715, the members share one emulator type and one host subtype. Only
		/// color support, visibility, generation and, for the two R members, appended text vary
		/// among them.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5000,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5100,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5100C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5101,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5110,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5111,

		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5400,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5400C,
		/// <summary>
		/// The appended " R" begins with a space, as the resolution texts do, whereas is_ez700s
		/// appends "s" without one. is5410R follows the same pattern. Both R members are NotVisible
		/// grayscale entries with no color partner.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		[EmulatorAppendDisplay(" R")]
		is5400R,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5401,

		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5403,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5410,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		[EmulatorAppendDisplay(" R")]
		is5410R,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5411,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5413,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5603,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5604,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5605,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5610,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5613,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5614,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is5615,

		/// <summary>
		/// is5705, is5705C and is5715 are the only v5x members in the enum. Every other member is
		/// v4x or v6x, so a filter on v5x yields exactly these three.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v5x)]
		is5705,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v5x)]
		is5705C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Insight, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v5x)]
		is5715,
		#endregion 5000 series
		#region 7000 series
		/// <summary>
		/// From is7010 to is7432, the members use the Ring host subtype and v4x. From
		/// is7500_640x480 on, the subtype changes and the generation is v6x. The 7000 region
		/// therefore holds two groups that any check on subtype or generation separates.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7010,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7010C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7020,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7050,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7200,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7200C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7210,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7230,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7400,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7400C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7402,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7402C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7410,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7412,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7430,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.Ring, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		is7432,

		/// <summary>
		/// Each is7500 and is7501 color member is DebugVisibility, while its grayscale partner is
		/// Visible; both is7505 members are DebugVisibility. None of the is7500 to is7505 members
		/// carries a model argument. For the is7500 members, the resolution exists only in the
		/// identifier suffix and the appended display text.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7500_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7500C_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7500_800x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7500C_800x600,

		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7501,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7501C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7505,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7505C,

		/// <summary>
		/// All four is7600 members are Visible, unlike the is7500 set. They follow the same
		/// grayscale and color, 640x480 and 800x600 layout with no model argument.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7600_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7600C_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7600_800x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7600C_800x600,

		/// <summary>
		/// The ez members are marked EZ in EmulatorInfo but keep this group's host subtype and v6x.
		/// A check on the emulator type puts them with is_ez100, while a check on the subtype puts
		/// them with is7600_640x480. Every ez member in the 7000 region is grayscale.
		/// </summary>
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7600ez_640x480,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7600ez_800x600,

		/// <summary>
		/// is7601 and is7602 are grayscale only and DebugVisibility, with no color partner and no
		/// model argument.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7601,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7602,

		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7800_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7800C_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7800_800x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7800C_800x600,

		/// <summary>
		/// is7802ez is declared before the is7800ez members and has no resolution variants. Because
		/// values follow declaration order, it takes the value just before is7800ez_640x480.
		/// </summary>
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7802ez,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (640x480)")]
		is7800ez_640x480,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay(" (800x600)")]
		is7800ez_800x600,

		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7801,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7801C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7802,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7802C,
		/// <summary>
		/// The model argument repeats the identifier text exactly, as id7902 and is7902P also do.
		/// Renaming the member does not change the argument string, so the two can drift apart if
		/// only one is edited.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7802P")]
		[EmulatorDisplay("In-Sight 7802P")]
		is7802P,
		/// <summary>
		/// In every 200 and 300 pair from here through is8502MP_300_PNG, the -200- member is
		/// Visible and the -300- member is NotVisible. Both members of a pair share generation,
		/// subtype and grayscale support. The 7900M members list 800x600 before 640x480, the
		/// opposite of the 2000 entries.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7900M-200-PNG_800x600")]
		[EmulatorDisplay("In-Sight 7900M-200-PNG")]
		[EmulatorAppendDisplay(" (800x600)")]
		is7900M_200_PNG_800x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7900M-300-PNG_800x600")]
		[EmulatorDisplay("In-Sight 7900M-300-PNG")]
		[EmulatorAppendDisplay(" (800x600)")]
		is7900M_300_PNG_800x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7900M-200-PNG_640x480")]
		[EmulatorDisplay("In-Sight 7900M-200-PNG")]
		[EmulatorAppendDisplay(" (640x480)")]
		is7900M_200_PNG_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7900M-300-PNG_640x480")]
		[EmulatorDisplay("In-Sight 7900M-300-PNG")]
		[EmulatorAppendDisplay(" (640x480)")]
		is7900M_300_PNG_640x480,
		/// <summary>
		/// 7902M is the only model with a 1600x1200 variant, and its 800x600 pair follows directly.
		/// For both sizes, the resolution appears in the identifier, the argument and the appended
		/// text.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7902M-200-PNG_1600x1200")]
		[EmulatorDisplay("In-Sight 7902M-200-PNG")]
		[EmulatorAppendDisplay(" (1600x1200)")]
		is7902M_200_PNG_1600x1200,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7902M-300-PNG_1600x1200")]
		[EmulatorDisplay("In-Sight 7902M-300-PNG")]
		[EmulatorAppendDisplay(" (1600x1200)")]
		is7902M_300_PNG_1600x1200,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7902M-200-PNG_800x600")]
		[EmulatorDisplay("In-Sight 7902M-200-PNG")]
		[EmulatorAppendDisplay(" (800x600)")]
		is7902M_200_PNG_800x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7902M-300-PNG_800x600")]
		[EmulatorDisplay("In-Sight 7902M-300-PNG")]
		[EmulatorAppendDisplay(" (800x600)")]
		is7902M_300_PNG_800x600,

		/// <summary>
		/// The 7905M pair has no resolution suffix, so its argument and display string carry the
		/// model text alone. As in the other PNG pairs, only the -200- member is Visible.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7905M-200-PNG")]
		[EmulatorDisplay("In-Sight 7905M-200-PNG")]
		is7905M_200_PNG,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7905M-300-PNG")]
		[EmulatorDisplay("In-Sight 7905M-300-PNG")]
		is7905M_300_PNG,

		/// <summary>
		/// is7905, is7905C, is7902 and is7902C have no model argument and no display string, so
		/// their identifiers are the only model text they carry.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7905,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7905C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7902,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is7902C,
		/// <summary>
		/// id7902 is DebugVisibility, and its EmulatorDisplay text ends in ID. Its argument equals
		/// its identifier, so a rename would need the string changed by hand to stay matched.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("id7902")]
		[EmulatorDisplay("In-Sight 7902 ID")]
		id7902,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight7000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is7902P")]
		[EmulatorDisplay("In-Sight 7902P")]
		is7902P,
		#endregion 7000 series
		#region 8000 series

		/// <summary>
		/// From is8100 to is8405_aligned, every member uses the IS81 host subtype and v6x; the 8500
		/// members after them switch to IS85. The ez members in this range (is8200ez, is8400ez and
		/// is8402ez) are EZ in EmulatorInfo, grayscale, and have no color partner. MS8101, MS8401
		/// and MS8402 near the end of the enum also use IS81.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8100,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8100C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8101,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8101C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8200,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8200C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8200ez,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8400,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8400C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8400ez,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8401,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8401C,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8402,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8402C,
		[EmulatorInfo(EmulatorType.EZ, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8402ez,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8405,
		/// <summary>
		/// is8405_aligned is the only NotVisible member with the IS81 subtype. It shares every
		/// other EmulatorInfo value and its generation with is8405.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is8405_aligned,


		/// <summary>
		/// The 8500MP members spell the argument with hyphens and the display string with
		/// underscores, so the two strings differ even for one model. Every IS85 member is v6x, and
		/// only the -300- members are NotVisible.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8500MP-200-PNG_800x600")]
		[EmulatorDisplay("In-Sight 8500MP_200_PNG")]
		[EmulatorAppendDisplay(" (800x600)")]
		is8500MP_200_PNG_8000x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8500MP-300-PNG_800x600")]
		[EmulatorDisplay("In-Sight 8500MP_300_PNG")]
		[EmulatorAppendDisplay(" (800x600)")]
		is8500MP_300_PNG_8000x600,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8500MP-200-PNG_640x480")]
		[EmulatorDisplay("In-Sight 8500MP_200_PNG")]
		[EmulatorAppendDisplay(" (640x480)")]
		is8500MP_200_PNG_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8500MP-300-PNG_640x480")]
		[EmulatorDisplay("In-Sight 8500MP_300_PNG")]
		[EmulatorAppendDisplay(" (640x480)")]
		is8500MP_300_PNG_640x480,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8501MP-200-PNG")]
		[EmulatorDisplay("In-Sight 8501MP_200_PNG")]
		is8501MP_200_PNG,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8501MP-300-PNG")]
		[EmulatorDisplay("In-Sight 8501MP_300_PNG")]
		is8501MP_300_PNG,
		/// <summary>
		/// is8502P and is8502CP share one display string and differ only in color support, with CP
		/// marking the color member. Neither has a model argument, so the identifier is their only
		/// model text. is8505P and is8505CP follow the same pattern.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 8502P")]
		is8502P,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 8502P")]
		is8502CP,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 8505P")]
		is8505P,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 8505P")]
		is8505CP,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8505MP-200-PNG")]
		[EmulatorDisplay("In-Sight 8505MP_200_PNG")]
		is8505MP_200_PNG,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8505MP-300-PNG")]
		[EmulatorDisplay("In-Sight 8505MP_300_PNG")]
		is8505MP_300_PNG,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8502MP-200-PNG")]
		[EmulatorDisplay("In-Sight 8502MP_200_PNG")]
		is8502MP_200_PNG,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.IS85, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("is8502MP-300-PNG")]
		[EmulatorDisplay("In-Sight 8502MP_300_PNG")]
		is8502MP_300_PNG,
		#endregion 8000 series
		#region 9000 series

		/// <summary>
		/// The appended text "L" has no leading space, like the "s" on is_ez700s. is9602L is
		/// DebugVisibility while is9902L is Visible. All 9000 members share one host subtype and
		/// are v6x.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight9000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay("L")]
		is9602L,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight9000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorAppendDisplay("L")]
		is9902L,
		/// <summary>
		/// This is the only member with an EmulatorDescriptors attribute. Apart from that attribute
		/// and its model argument, it matches is9902L. Code that must tell the two apart has to
		/// read the descriptors or the argument, because their EmulatorInfo values are identical.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight9000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDescriptors(EmulatorDescriptor.LLM)]
		[EmulatorModelArgument("is9902L-LLM")]
		[EmulatorAppendDisplay("L")]
		is9902L_LLM,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight9000, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is9912,
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight9000, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		is9912C,
		/// <summary>
		/// Unlike id7902, id9912 has no model argument. Its display string is set explicitly, and
		/// it is DebugVisibility.
		/// </summary>
		[EmulatorInfo(EmulatorType.InSight, SolmetorHostSubtype.InSight9000, EmulatorColorSupport.Grayscale, EmulatorVisibility.DebugVisibility)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorDisplay("In-Sight 9912 ID")]
		id9912,

		#endregion 9000 series
		#region Micro
		/// <summary>
		/// ism1000LR uses the IM host subtype, which no other member has, and it is NotVisible. The
		/// other Micro members use In1400. Its appended " LR" begins with a space.
		/// </summary>
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.IM, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		[EmulatorAppendDisplay(" LR")]
		ism1000LR,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1020,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1050,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1100,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1100C,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1110,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1400,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1400C,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1402,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1403,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1403C,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1410,
		/// <summary>
		/// ism1412 is the only NotVisible member with the In1400 subtype. Every other Micro member
		/// from ism1020 to ism1500_800 is Visible.
		/// </summary>
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1412,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		ism1413,
		/// <summary>
		/// These identifiers keep only the width, 640 or 800, while the appended display text gives
		/// the full size. There is no model argument, so the height exists only in the appended
		/// text.
		/// </summary>
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		[EmulatorAppendDisplay(" (640x480)")]
		ism1500_640,
		[EmulatorInfo(EmulatorType.Micro, SolmetorHostSubtype.In1400, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		[EmulatorAppendDisplay(" (800x600)")]
		ism1500_800,

		#endregion Micro
		#region Yaskawa
		/// <summary>
		/// MS100, MS200 and MS300 are v4x and use a host subtype that no other member has. Their
		/// emulator type is shared with MS8101, MS8401 and MS8402, which use IS81 and v6x instead.
		/// </summary>
		[EmulatorInfo(EmulatorType.Yaskawa, SolmetorHostSubtype.Yaskawa, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		MS100,
		[EmulatorInfo(EmulatorType.Yaskawa, SolmetorHostSubtype.Yaskawa, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		MS200,
		[EmulatorInfo(EmulatorType.Yaskawa, SolmetorHostSubtype.Yaskawa, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		MS300,
		#endregion Yaskawa
		#region Advantage
		/// <summary>
		/// All four members of this group are NotVisible grayscale v4x entries with their own
		/// emulator type and host subtype. isae52 is spelled differently from the three adv members
		/// but shares every attribute value with them.
		/// </summary>
		[EmulatorInfo(EmulatorType.Advantage, SolmetorHostSubtype.InAdvant, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		isae52,
		[EmulatorInfo(EmulatorType.Advantage, SolmetorHostSubtype.InAdvant, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		adv100,
		[EmulatorInfo(EmulatorType.Advantage, SolmetorHostSubtype.InAdvant, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		adv110,
		[EmulatorInfo(EmulatorType.Advantage, SolmetorHostSubtype.InAdvant, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v4x)]
		adv120,
		#endregion Advantage
		#region Melvirix
		/// <summary>
		/// The Melvirix entries use three subtypes: VisionSensorMelvirix for VS20,
		/// VisionSensorMelvirix7 for VS70 and VisionSensorMelvirix8 for VS80. All are v6x, and
		/// each sets a hyphenated argument that its identifier cannot hold.
		/// </summary>
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-11F310")]
		VS20M_11F310,
		/// <summary>
		/// From VS20M_11F310 to VS20C_23F411, all members share one host subtype; the 23F members
		/// are NotVisible and the 11F, 12F and 13F members are Visible. VS20M_11F310 has no color
		/// partner, while each other VS20 model appears as an M member and a C member with matching
		/// arguments.
		/// </summary>
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-12F410")]
		VS20M_12F410,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-13F410_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS20M_13F410_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-13F410_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS20M_13F410_800x600,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-23F410_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS20M_23F410_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-23F410_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS20M_23F410_800x600,
		/// <summary>
		/// VS20M_23F411 and its color partner VS20C_23F411 have no resolution variants, unlike the
		/// 23F410 members.
		/// </summary>
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Grayscale, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20M-23F411")]
		VS20M_23F411,

		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20C-12F410")]
		VS20C_12F410,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20C-13F410_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS20C_13F410_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20C-13F410_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS20C_13F410_800x600,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Color, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20C-23F410_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS20C_23F410_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Color, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20C-23F410_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS20C_23F410_800x600,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix, EmulatorColorSupport.Color, EmulatorVisibility.NotVisible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS20C-23F411")]
		VS20C_23F411,

		/// <summary>
		/// The argument has two hyphens ("VS70M-600-R"), while the identifier joins 600 and R, so
		/// the argument cannot be rebuilt by turning underscores into hyphens. All ten VS70 members
		/// share a second host subtype and are Visible.
		/// </summary>
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70M-600-R_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS70M_600R_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70M-600-R_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS70M_600R_800x600,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70M-800-R_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS70M_800R_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70M-800-R_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS70M_800R_800x600,
		/// <summary>
		/// The 802 members have no resolution suffix, unlike the 600 and 800 members.
		/// </summary>
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70M-802-R")]
		VS70M_802R,

		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70C-600-R_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS70C_600R_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70C-600-R_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS70C_600R_800x600,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70C-800-R_640x480")]
		[EmulatorAppendDisplay(" (640x480)")]
		VS70C_800R_640x480,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70C-800-R_800x600")]
		[EmulatorAppendDisplay(" (800x600)")]
		VS70C_800R_800x600,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix7, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS70C-802-R")]
		VS70C_802R,

		/// <summary>
		/// The ten VS80 members use a third host subtype, are Visible, and have no resolution
		/// variants. VS80M_100 and VS80C_100 are the only VS80 members without an R in their
		/// argument.
		/// </summary>
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80M-100")]
		VS80M_100,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80M-200-R")]
		VS80M_200R,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80M-202-R")]
		VS80M_202R,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80M-400-R")]
		VS80M_400R,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80M-402-R")]
		VS80M_402R,

		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80C-100")]
		VS80C_100,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80C-200-R")]
		VS80C_200R,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80C-202-R")]
		VS80C_202R,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80C-400-R")]
		VS80C_400R,
		[EmulatorInfo(EmulatorType.Melvirix, SolmetorHostSubtype.VisionSensorMelvirix8, EmulatorColorSupport.Color, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		[EmulatorModelArgument("VS80C-402-R")]
		VS80C_402R,
		#endregion Melvirix

		#region Yaskawa 8000 series
		/// <summary>
		/// These three members pair the emulator type of MS100 with the IS81 subtype of is8101 and
		/// v6x. A type check groups them with MS100, while a subtype check groups them with the
		/// is8100 members. None has a color partner or a model argument.
		/// </summary>
		[EmulatorInfo(EmulatorType.Yaskawa, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		MS8101,
		[EmulatorInfo(EmulatorType.Yaskawa, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		MS8401,
		[EmulatorInfo(EmulatorType.Yaskawa, SolmetorHostSubtype.IS81, EmulatorColorSupport.Grayscale, EmulatorVisibility.Visible)]
		[EmulatorGeneration(EmulatorGenerationType.v6x)]
		MS8402,
		#endregion Yaskawa 8000 series

		// value not in the sources: the next free one. It names a PC host's model (model numbers
		// "PC..."), not an emulated camera, so it carries no EmulatorInfo and no emulator list shows it.
		Direct,
	}

}
