/*
 * A settable system message string with a matching changed event.
 */
using System;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Services
{
	public interface ITelvarenSystemMessageService
	{
		string SystemMessage{get;set;}
		event EventHandler SystemMessageChanged;
	}
}
