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
		PortCH = 13,
		// The names 240 gives the four ports in board order (8, 8, 4, 4 lines).
		Port0 = PortA, Port1 = PortB, Port2 = PortCL, Port3 = PortCH,
		kPort0 = PortA, kPort1 = PortB, kPort2 = PortCL, kPort3 = PortCH,
		Zero = PortA, One = PortB, Two = PortCL, Three = PortCH
	}
}
