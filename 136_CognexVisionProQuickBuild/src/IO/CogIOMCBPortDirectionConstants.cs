namespace Cognex.VisionPro.QuickBuild.IO
{
	///<summary>
	///This enumeration specifies constants that define the direction of the MCB Connector ports.
	///</summary>
	public enum CogIOMCBPortDirectionConstants
	{
        ///<summary>
        ///Undefined
        ///</summary>
        Undefined = 0,
        Uninitialized = Undefined,
		///<summary>
		///Output.
		///</summary>
		Output = 1,
		///<summary>
		///Input.
		///</summary>
		Input = 2,
		// The names the quick build's I/O pages (240) use: a port's lines all inputs or all outputs, or paired.
		InputOnly = Input,
		OutputOnly = Output,
		kAllInput = Input,
		kAllOutput = Output,
		InputOutputPair = 3
	}
}
