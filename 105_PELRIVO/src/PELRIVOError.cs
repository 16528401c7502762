//  CLASS: clcError
//
//  DESCRIPTION: Holds a debug-mode error in the system
//

using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections;


namespace PELRIVO
{
  /// <summary>
  /// Holds a debug-mode error in the system.
  /// </summary>
  [XmlRoot("error")]
  public class clcError
  {
    #region Class Members
    /// <summary>
    /// Backing store for Args, holding clcErrorArg items; because it is public, it must hold only
    /// clcErrorArg items, or copying it into the typed array in the Args getter fails.
    /// </summary>
    public ArrayList listArgs;

    clcErrorCodeConstants mErrorCode;
    #endregion 
    #region Member Functions
    /// <summary>
    /// Creating the list here means every other constructor, the Args setter and AddArg can rely on
    /// listArgs being non-null; XmlSerializer also needs this public parameterless constructor.
    /// </summary>
    public clcError()
    {
      listArgs = new ArrayList();
    }

    public clcError(clcErrorCodeConstants id) : this()
    {
      mErrorCode = id;
    }

    /// <summary>
    /// The call chains through this(id) to this(), so the list already exists when the Args setter
    /// runs.
    /// </summary>
    public clcError( clcErrorCodeConstants id, params clcErrorArg[] args ) : this(id)
    {
      Args = args;
    }

    /// <summary>
    /// Gets or sets an ID of the error in the system
    /// </summary>
    [XmlAttribute("id")]
    public clcErrorCodeConstants ErrorCode
    {
      get
      {
        return mErrorCode;
      }
      set
      {
        mErrorCode = value;
      }
    }

    [XmlElement("args")]
    public clcErrorArg[] Args
    {
      // Each read builds a new array from the list, so changing the returned array's elements does
      // not change the stored arguments.
      get
      {
        clcErrorArg[] retVal = new clcErrorArg[listArgs.Count];
        listArgs.CopyTo(retVal);
        return retVal;
      }

      set
      {
        // A null value leaves the current arguments in place, while an empty array clears them.
        if (value == null)
          return;
        
        clcErrorArg[] args = value;
        
        listArgs.Clear();
        foreach (clcErrorArg arg in args)
          listArgs.Add(arg);
      }
    }

    /// <summary>
    /// Returns the zero-based index that ArrayList.Add gives the new argument, which is its
    /// position in Args.
    /// </summary>
    public int AddArg(clcErrorArg arg)
    {
      return listArgs.Add(arg);
    }

    public override string ToString()
    {
      try
      {
	// The resource text is found by reflection on a non-public static property of the Resources
	// class whose name is exactly the enum member's name; for example,
	// GARNOTEC_SYSTEM_OPENFAILED_1 reads the property GARNOTEC_SYSTEM_OPENFAILED_1.
	System.Reflection.PropertyInfo prop = typeof(PELRIVO.Properties.Resources).GetProperty(ErrorCode.ToString(),
	    System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Static);

	string format = prop.GetValue(
	  typeof(PELRIVO.Properties.Resources),
	  null
	) as string;

	StringBuilder sb = new StringBuilder();
	// For the codes in IgnoreArgsWhenFormatting, the resource text is appended as it is, so braces
	// in it are not read as placeholders and no arguments are needed.
	if (this.IgnoreArgsWhenFormatting())
	  sb.AppendLine(format);
	else
	  sb.AppendLine(string.Format(format, (object[])this.Args));

	// AppendLine leaves a trailing newline on the returned text.
	return sb.ToString();
      }
      catch
      {
	// Any failure in the lookup or formatting, such as no matching property or fewer arguments
	// than the format's placeholders, gives this fixed fallback text instead.
	return PELRIVO.Properties.Resources.ErrorStringRetirevalProblem;
      }
    }


    /// <summary>
    /// True only for the codes listed below, whose resource strings ToString uses without
    /// String.Format.
    /// </summary>
    private bool IgnoreArgsWhenFormatting()
    {
      return this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_ASRACTIVATED_2 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_BACKUP_UNKNOWN_1 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_OPS_INVALIDACTID_3 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_OPS_INVALIDFID_3 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_OPS_ACTIVATIONDENIED_3 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_OPS_REPAIRDENIED_3 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_OPS_RETURNDENIED_3 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_OPS_UNKNOWN_3 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_FAILEDRESPONSE_2 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_ASRACTIVATED_2 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_CONNECTIONFAILED_2 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_ASRNOTFOUND_2 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_OPERATIONFAILED_1 ||
      this.ErrorCode == clcErrorCodeConstants.GARNOTEC_ACT_UNKNOWN_2;
    }

    /// <summary>
    /// Builds label and value line pairs for the listed codes and returns an empty string for any
    /// other code; arguments are read by position, so an error with fewer arguments than its case
    /// reads throws an index exception.
    /// </summary>
    public string GetArgDetails()
    {
      StringBuilder builder = new StringBuilder();
      switch (this.ErrorCode)
      {
        // In each case here, the number of arguments read equals the number at the end of the
        // code's name, as in _1 reads Args[0] only.
        case clcErrorCodeConstants.GARNOTEC_COMMANDLINE_UNKNOWN_OPTION_1:
          {
            builder.AppendLine("cmdline option:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_COMMANDLINE_INVALIDEMERGENCYOP_1:
          {
            builder.AppendLine("cmdline operation:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_COMMANDLINE_INVALIDEMERGENCYDIR_1:
          {
            builder.AppendLine("emergency directory tried:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_BACKUP_NOTSDIR_1:
          {
            builder.AppendLine("TS directory tried:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_BACKUP_UNKNOWN_1:
          {
            builder.AppendLine("english error text:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_SYSTEM_OPENFAILED_1:
          {
            builder.AppendLine("filename:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        // 1 arg ..
        case clcErrorCodeConstants.GARNOTEC_ACTIVATE_INVALIDACTID_1:
        case clcErrorCodeConstants.GARNOTEC_ACTIVATE_ACTIDEXISTS_1:
          {
            builder.AppendLine("act id:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_GENERAL_NOFULFILLID_1:
        case clcErrorCodeConstants.GARNOTEC_REPAIR_NOTNEEDED_1:
          {
            builder.AppendLine("fulfillment id:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }

        // The three arguments are read in this order: error text, ops error code, then internal
        // function name.
        case clcErrorCodeConstants.GARNOTEC_OPS_INVALIDACTID_3:
        case clcErrorCodeConstants.GARNOTEC_OPS_INVALIDFID_3:
        case clcErrorCodeConstants.GARNOTEC_OPS_ACTIVATIONDENIED_3:
        case clcErrorCodeConstants.GARNOTEC_OPS_REPAIRDENIED_3:
        case clcErrorCodeConstants.GARNOTEC_OPS_RETURNDENIED_3:
        case clcErrorCodeConstants.GARNOTEC_OPS_UNKNOWN_3:
          {
            builder.AppendLine("english error text from flexnet:" );
            builder.AppendLine(this.Args[0].ToString());
            builder.AppendLine("ops error code:" );
            builder.AppendLine(this.Args[1].ToString());
            builder.AppendLine("internal function name:" );
            builder.AppendLine(this.Args[2].ToString());
            break;
          }

        // The two arguments are read in this order: error code info, then internal function name.
        case clcErrorCodeConstants.GARNOTEC_ACT_FAILEDRESPONSE_2:
        case clcErrorCodeConstants.GARNOTEC_ACT_ASRACTIVATED_2:
        case clcErrorCodeConstants.GARNOTEC_ACT_CONNECTIONFAILED_2:
        case clcErrorCodeConstants.GARNOTEC_ACT_ASRNOTFOUND_2:
        case clcErrorCodeConstants.GARNOTEC_ACT_UNKNOWN_2:
          {
            builder.AppendLine("error code info:" );
            builder.AppendLine(this.Args[0].ToString());
            builder.AppendLine("internal function name:" );
            builder.AppendLine(this.Args[1].ToString());
            break;
          }

        case clcErrorCodeConstants.GARNOTEC_ACT_OPERATIONFAILED_1:
          {
            builder.AppendLine("internal function name:" );
            builder.AppendLine(this.Args[0].ToString());
            break;
          }
      }
      return builder.ToString();
    }
    #endregion
  }

  /// <summary>
  /// Wraps one string argument of a clcError, serialized as the "value" XML attribute.
  /// </summary>
  public class clcErrorArg
  {
    string mValue;
    #region Member Functions
    /// <summary>
    /// Leaves mValue null, so Value and ToString return null until it is set.
    /// </summary>
    public clcErrorArg()
    {
      
    }

    public clcErrorArg(string Message) : this()
    {
      mValue = Message;
    }

    /// <summary>
    /// Gets or sets value of the argument
    /// </summary>
    [XmlAttribute("value")]
    public string Value
    {
      get
      {
        return mValue;
      }
      set
      {
        mValue = value;
      }
    }

    /// <summary>
    /// A null value formats as empty text in String.Format and as an empty line in AppendLine.
    /// </summary>
    public override string ToString()
    {
      return mValue;
    }
    #endregion
  }

  /// <summary>
  /// Adds no members of its own and only passes the message on to System.Exception.
  /// </summary>
  public class clcException : System.Exception
  {
    #region Member Functions
    public clcException(string message) : base(message)
    {
    }
    #endregion
  }
}
