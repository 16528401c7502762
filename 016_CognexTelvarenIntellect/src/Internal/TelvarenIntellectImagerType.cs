namespace Cognex.Telvaren.Intellect.Internal
{
	////	enumerates the various image sensor types available.  Populated by
	////	the method get_device_firmware_version.
	public enum TelvarenIntellectImagerType
		: uint
	{
		///<summary>Uknown Model</summary>
		Unknown		        = 0xFFFFFFFF,
		///<summary>Model810</summary>
		Model810		    = 0,
		///<summary>Model 820</summary>
		Model820		    = 1,
		///<summary>Model 720</summary>
		Model720		    = 2,
		///<summary>Model 630</summary>
		Model630		    = 3,
		///<summary>Legend 5X0 B/W</summary>
		Legend5X0		    = 4,
		///<summary>Legend 5X1 B/W</summary>
		Legend5X1		    = 5,
		///<summary>Legend 5X1 Color</summary>
		Legend5X1C		    = 6,
		///<summary>Legend 5X2 B/W</summary>
		Legend5X2		    = 7,
		///<summary>Legend 5X2 Color</summary>
		Legend5X2C		    = 8,
		///<summary>Legend 5X3 B/W</summary>
		Legend5X3		    = 9,
    	///<summary>Legend 5X3 Color</summary>
		Legend5X3C		    = 10,
		///<summary>Legend 5X4 B/W</summary>
		Legend5X4		    = 11,
		///<summary>Legend 5X4 Color</summary>
		Legend5X4C		    = 12,
		///<summary>Legend 5X5 LineScan</summary>
		Legend5X5		    = 13,
		///<summary>Legend 3X8</summary>
		Legend3X8		    = 14,
		///<summary>Legend 5X16</summary>
		Legend5X16		    = 15,
		///<summary>Legend 5X17</summary>
		Legend5X17		    = 16,
		///<summary>Legend 5X16 Color</summary>
		Legend5X16C		    = 17,
	}
}
