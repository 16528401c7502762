using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// Each value is a fixed numeric feature identifier. Lookups and stored settings rely on the exact
/// numbers, so they must not be changed or reordered.
/// </summary>
[CogDocSummary("Constants used to specify a licensed feature.")]
public enum CogLicenseConstants
{
#region Constants
	Cog3DAlign = 23000,
	Multithread = 20020,
	/// <summary>
	/// CogGeneric (1) and Generic (20000) are separate identifiers despite the similar names.
	/// </summary>
	CogGeneric = 1,
	Generic = 20000,
	Cog16BitTools = 21000,
	BeadInspect = 21055,
	Blob = 21060,
	Calib = 21090,
	Caliper = 21100,
	CnlSearch = 21110,
	CnlSearchSM = 21112,
	Color = 21140,
	CrossSection = 21150,
	DataAnalysis = 21160,
	Dimensioning = 21180,
	EdgeBlob = 21190,
	GMorph = 21200,
	HandEyeCalib2D = 21210,
	HighAccuracyCorrelation = 21220,
	LineMax = 21240,
	LineMaxMulti = 21250,
	MFoV = 21270,
	ModelMaker = 21280,
	OCR = 21310,
	OCV = 21330,
	OCVMax = 21340,
	PadLocator = 21350,
	PatFlex = 21360,
	PatInspect = 21370,
	PatMax = 21380,
	PatQuick = 21400,
	PreAlign = 21410,
	RedLine = 21440,
	SearchMax = 21460,
	StreetFinder = 21470,
	SynthPatmax = 21480,
	SurfaceFX = 21490,
	Cog3DCad = 23010,
	Cog3DLocate = 23020,
	Cog3DRangeTools = 23030,
	Cog3DStitch = 23040,
	PatMaxF_3D = 23060,
	PatMaxS_3D = 23070,
	Barcode = 24000,
	Symbol = 24010,
	SymbolMax = 24030,
	SymbolVerifyAdvanced = 24090,
	SymbolVerifyBasic = 24100,
	Cam2 = 25010,
	Cam4 = 25020,
	Cam8 = 25030,
	CamAnyGigE = 25040,
	CamCICGigE = 25050,
	CamDSGigE = 25060,
	CamMulti = 25080,
	SWAcquisition = 25090,
	CamDSMaxCxP = 25100,
	/// <summary>
	/// The VProX values sit in a separate 100000 range. Several mirror a base value plus 100000,
	/// for example LineMax 21240 and VProXLineMax 101240.
	/// </summary>
	VProXGeneric = 100000,
	VProXSmartLine = 102100,
	VProXLineMax = 101240,
	VProXLineMaxMulti = 101250,
	VProXEvmeVio = 102120,
	VProXGalsaVo = 102130,
	VProXDraraRex = 102110,
	CdDev = 30000,
	CdDeploy = 30010,
	CdDevelopment = 30020,
	// the designer's run-time (deploy) and development licences, as part 223 names them
	DesignerRuntime = CdDeploy,
	DesignerDevelop = CdDevelopment,
	// the full graphical editing feature that 222's script editor checks
	FullGui = 20010,
	// several tools in one tool group or user tool, which 339's user tool edit checks (no source gives the number)
	MultipleTools = 20030,
#endregion

}
}
