#region Using Directives


using System;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

#endregion Using Directives

namespace Cognex.VisionPro.Exceptions
{
#region Class CogException

/// <summary>
/// CogException is the root of the exception hierarchy that VisionPro 
/// defines.  CogException extends ApplicationException to provide more
/// localization and documentation support than is available in the base
/// class.  It also extends ApplicationException to provide serialization support.
/// </summary>
[Serializable]
public class CogException : System.ApplicationException, ISerializable
{
	private string _msg;

	///<summary>
	///This API supports the Cognex VisionPro infrastructure and is not intended 
	///to be used directly from your code.
	///</summary>
	protected CogException()
	{
		Type t = GetType();
		// The resource key comes from the runtime type's name, so each subclass gets its own
		// message; a subclass named Foo looks up "RkFoo".
		string rk = "Rk" + t.Name;

		try
		{
			_msg = CogLocalizer.GetString(t, rk);
			SetHelpLink(CogLocalizer.GetHelpFile(t));
		}
		catch
		{
			// A localized message that was found before the help-file lookup failed is kept; the
			// fallback text is used only when no message was read.
			if (_msg == null)
				_msg = "Non-localized application error.";

			// never want to throw an exception in handler
			HelpLink = "";
		}
	}

	///<summary>
	///This API supports the Cognex VisionPro infrastructure and is not intended 
	///to be used directly from your code.
	///</summary>
	protected CogException(string message) : base(message)
	{
		_msg = message;

		try
		{
			SetHelpLink("");
		}
		catch
		{
			// never want to throw an exception in handler
			HelpLink = "";
		}
	}

	///<summary>
	///This API supports the Cognex VisionPro infrastructure and is not intended 
	///to be used directly from your code.
	///</summary>
	protected CogException(string message, Exception innerException) : base(message, innerException)
	{
		_msg = message;

		try
		{
			SetHelpLink("");
		}
		catch
		{
			// never want to throw an exception in handler
			HelpLink = "";
		}
	}

	///<summary>CogException Constructor</summary>
	protected CogException(SerializationInfo info, StreamingContext context) : base(info, context)
	{
		CogSerializationSurrogate.SetObjectData(this, info, context, typeof(ApplicationException));

		// If the stored data restored no message, fall back to the base message so Message still
		// has text.
		if (_msg == null)
			_msg = base.Message;
	}

	///<summary>CogException Message</summary>
	public override string Message
	{
		get { return _msg; }
	}

	
	///<summary>This API supports the Cognex VisionPro infrastructure and is not intended 
	///to be used directly from your code.
	///</summary>
	protected void SetHelpLink(string helpFileName)
	{
		// A null or empty file name leaves HelpLink unchanged.
		if (helpFileName != null && helpFileName.Length > 0)
		{
			string path = System.Environment.GetEnvironmentVariable("VPRO_ROOT");

			// fall back to the alternate root variable
			if (path == null)
				path = System.Environment.GetEnvironmentVariable("ROOT_VX");

			if (path != null)
			{
				// Add a separator only when missing, so "C:\Root" and "C:\Root\" both give
				// "C:\Root\file.chm".
				if (path[path.Length - 1] != '\\')
					path += "\\";
			}
			else
				path = "";
			
			HelpLink = path + helpFileName;
		}
	}

	///<summary>CogException Serialization</summary>
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// The constructor taking SerializationInfo reads these values back the same way.
		CogSerializationSurrogate.GetObjectData(this, info, context, typeof(ApplicationException));
		base.GetObjectData(info, context);
	}
}

#endregion CogException
}
