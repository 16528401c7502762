using Cognex.Telvaren;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// Represents a set of credentials (or permissions) for user validation.
	/// </summary>
	public interface ITelvarenUserCredentials
	{
		/// <summary>
		/// Credentials passed with an image sent for validation; the FTP port and domain travel
		/// with the user name and password.
		/// </summary>
		string UserName { get; }
		string Password { get; }
		int FtpPortNumber { get; }
		string Domain { get; }
	}

	/// <summary>
	/// A service that validates images and results against a vision
	/// validation specification.
	/// </summary>
	public interface ITelvarenVisionValidationService
	{
		/// <summary>
		/// Gets/sets the vision validation specification.
		/// </summary>
		string VisionValidationSpecification { get; set; }

		/// <summary>
		/// Indicates whether a specification is present.
		/// </summary>
		bool HasSpecification { get; }

		/// <summary>
		/// Sends an image file to be validated.
		/// </summary>
		/// <param name="imageFile">The image file to validate.</param>
		/// <param name="userInfo">The credentials of the user.</param>
		/// <param name="wait">Whether to wait for the validation.</param>
		bool SendImageToValidate(string imageFile, ITelvarenUserCredentials userInfo, bool wait);

		/// <summary>
		/// Acquires an image.
		/// </summary>
		bool AcquireImage();

		/// <summary>
		/// Processes the newest results.
		/// </summary>
		void ProcessNewResults();

		/// <summary>
		/// Converts a target value for the tag named by symbolicTag into the form shown to the
		/// user.
		/// </summary>
		object GetDisplayValue(string symbolicTag, object targetValue);

		/// <summary>
		/// Reports failure through error rather than an exception, so check error before using the
		/// returned object.
		/// </summary>
		object GetValue(string symbolicTag, out bool error);

		/// <summary>
		/// Writes a value to the tag named by symbolicTag.
		/// </summary>
		void SetValue(string symbolicTag, object value);

		/// <summary>
		/// Runs the action bound to the tag named by symbolicTag.
		/// </summary>
		void PerformAction(string symbolicTag);

		/// <summary>
		/// Use this to decide whether a tag should be read, written or run as an action.
		/// </summary>
		TelvarenValidationTagType GetTagType(string symbolicTag);

		/// <summary>
		/// Gets the privileges of the current user.
		/// </summary>
		TelvarenVisionValidationPrivileges CurrentPrivileges { get; }

		/// <summary>
		/// Gets the privileges of the specified user.
		/// </summary>
		TelvarenVisionValidationPrivileges GetPrivilegesFor(string userName, string password);

		/// <summary>
		/// Gets the settings of the audit server.
		/// </summary>
		TelvarenValidationAuditServerSettings GetAuditServerSettings();

		/// <summary>
		/// BeginSession and EndSession bracket a run of validation calls and are meant to be called
		/// as a pair.
		/// </summary>
		void BeginSession();

		void EndSession();
	}
}
