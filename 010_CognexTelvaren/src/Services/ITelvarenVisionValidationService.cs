/*
 * Validation front end keyed by symbolic tag strings. Tag values are read, written, displayed and
 * acted on, and GetTagType reports each tag's flag set. Privileges, audit server settings and a
 * session bracket sit alongside.
 */
using Cognex.Telvaren.Root;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Remoting;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenVisionValidationService
	{
		string VisionValidationSpecification
		{
			get;set;
		}

        /// <summary>
        /// checks if there is a spec loaded. 
        /// </summary>
        bool HasSpecification { get; }

		bool SendImageToValidate(string imageFile, ITelvarenUserCredentials userInfo, bool wait);
		bool AcquireImage(); 
		void ProcessNewResults();

		object GetDisplayValue(string symbolicTag, object targetValue);
		/// <summary>
		/// Errors come back through the out flag, not the return value, so check it before using
		/// the result.
		/// </summary>
		object GetValue(string symbolicTag, out bool error);
		void SetValue(string symbolicTag, object value);
		void PerformAction(string symbolicTag);
		TelvarenValidationTagType GetTagType(string symbolicTag);

		TelvarenVisionValidationPrivileges CurrentPrivileges { get; }
		TelvarenVisionValidationPrivileges GetPrivilegesFor(string userName, string password);

		TelvarenValidationAuditServerSettings GetAuditServerSettings();

		/// <summary>
		/// BeginSession and EndSession form a pair around the work of one session.
		/// </summary>
		void BeginSession();
		void EndSession();
	}
}
