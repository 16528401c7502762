/*
 * Chooses which result statuses qualify an image through settable flags with a change event, and
 * tests one status.
 */
using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenImageQualifyService
	{
	    TelvarenQualifiedImageTypes QualifiedImageTypes
	    {
	        get; set;
	    }

	    event EventHandler QualifiedImageTypesChanged;

		bool QualifyImage(TelvarenStatusLevel status);

	}
}
