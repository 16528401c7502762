namespace Cognex.VisionPro.QuickBuild.IO
{
	///<summary>
	///This enumeration specifies constants that define the port number of the MCB Connector ports.
	///</summary>
	public enum CogIOMCBPortNumberConstants
	{
		///<summary>
		///Port A.
		///</summary>
		PortA = 10,
		///<summary>
		///Port B.
		///</summary>
		PortB = 11,
		///<summary>
		///Port C Low.
		///</summary>
		PortCL = 12,
		///<summary>
		///Port C High.
		///</summary>
		PortCH = 13
	}
}
