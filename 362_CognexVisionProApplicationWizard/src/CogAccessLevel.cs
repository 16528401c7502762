namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// Specifies which level of access the user of the Wizard Configuration tool will have to change the settings of the application parameter.
	/// </summary>
	public enum CogAccessLevel
	{					
		/// <summary>
		/// Operators have access.
		/// </summary>
		Operator          = 0,

		/// <summary>
		/// Only Supervisors and Administrators have access.
		/// </summary>
		Supervisor        = 1,
		
		/// <summary>
		/// Only Administartors have access.
		/// </summary>
		Administrator     = 2,
	}

}
