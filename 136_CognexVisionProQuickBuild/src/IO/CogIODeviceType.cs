namespace Cognex.VisionPro.QuickBuild.IO
{
	///<summary>
	///This enumeration specifies constants that define the types of IO devices.
	///</summary>
	public enum CogIODeviceType
	{
		///<summary>
		///Cognex 8501 E
		///</summary>
		Cognex8501 = 0,
		///<summary>
		///Cognex 8500 Lite
		///</summary>
		Cognex8500Le = 1,
		///<summary>
		///Cognex 8504
		///</summary>
		Cognex8504 = 2,
		///<summary>
		///Cognex 8504 E
		///</summary>
		Cognex8504e = 3,
		///<summary>
		///Cognex 8601
		///</summary>
		Cognex8601 = 4,
		///<summary>
		///Cognex 8602
		///</summary>
		Cognex8602 = 5,
		///<summary>
		///Cognex 8602 E
		///</summary>
		Cognex8602e = 6,
		///<summary>
		///PCI DIO-24.
		///</summary>
		PCIDIO24 = 7,
		///<summary>
		///PCI DIO-24S.
		///</summary>
		PCIDIO24S = 8,
		///<summary>
		///USB-1024LS.
		///</summary>
		USB1024LS = 9,
		///<summary>
		///TCP/IP.
		///</summary>
		TCPIP = 10,
		///<summary>
		///Cognex 8511.
		///</summary>
		Cognex8511 = 11,
		///<summary>
		///Cognex 8511 E.
		///</summary>
		Cognex8511e = 12,
		///<summary>
		///Cognex 8514.
		///</summary>
		Cognex8514 = 13,
		///<summary>
		///Cognex 8514 E.
		///</summary>
		Cognex8514e = 14
	}
}
