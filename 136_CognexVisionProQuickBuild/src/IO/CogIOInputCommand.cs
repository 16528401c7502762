namespace Cognex.VisionPro.QuickBuild.IO
{
	///<summary>
	///This enumeration specifies constants that identify the type of IO command.
	///</summary>
	public enum CogIOInputCommand
	{
        ///<summary>
        /// Undefined
        ///</summary>
        None,
		///<summary>
		///Clear to send.
		///</summary>
		ClearToSend,
		///<summary>
		///Run job once.
		///</summary>
		RunJobOnce,
		///<summary>
		///Stop job.
		///</summary>
		StopJob
	}
}
