namespace Cognex.VisionPro.QuickBuild.IO
{
	///<summary>
	///This enumeration specifies constants that identify the line polarity.
	///</summary>
	public enum CogIOLinePolarity
	{
		///<summary>
		///Line state goes from low to high.
		///</summary>
		LowToHigh,
		///<summary>
		///Line state goes from high to low
		///</summary>
		HighToLow
	}
}
