namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// Specifies which programming language to use in generated source files.
	/// </summary>
	public enum CogSourceLanguage
	{
		/// <summary>
		/// No source to be generated yet. Can be selected later.
		/// </summary>
		NoSource          = 0,
		/// <summary>
		/// Generate CSharp source files.
		/// </summary>
		CSharp            = 3,
		/// <summary>
		/// Generate Visual Basic source files.
		/// </summary>
		VB                = 4,
		/// <summary>
		/// Generate CSharp source files.
		/// </summary>
		NewCSharp         = 5,
		/// <summary>
		/// Generate Visual Basic source files.
		/// </summary>
		NewVB             = 6,
		/// <summary>
		/// The language that stands in for NoSource (the template's first language).
		/// </summary>
		Default           = -1, // value not in the sources
	}

}
