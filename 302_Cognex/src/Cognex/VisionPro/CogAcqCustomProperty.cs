using System;
using System.Security;
using Cognex.VisionPro;
using Cognex.VisionPro.Internal;
using SD = System.Drawing;

namespace Cognex.VisionPro
{
/// <summary>
/// Global class which represents a single custom property.
/// </summary>
[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Global class which represents a single custom property.")]
public class CogAcqCustomProperty
{
  private String mName;
  private String mValue;
  private CogCustomPropertyTypeConstants mType;

  /// <summary>
  /// Produces one tab-separated line per property, such as "Command\tName\n\r" or
  /// "Write\tName\tValue\n\r". Only TypeCommand omits the value; every other type is written as
  /// Write.
  /// </summary>
  public override String ToString()
  {
    String s;
    if (mType == CogCustomPropertyTypeConstants.TypeCommand)
      s = "Command\t";
    else
      s = "Write\t";

    s += mName;

    if (mType != CogCustomPropertyTypeConstants.TypeCommand)
    {
      s += "\t";
      s += mValue;
    }
    // The line ends with "\n\r" in that order, and any reader of this text must expect it.
    s += "\n\r";

    return s;
  }

  /// <summary>
  /// Constructs a custom property.
  /// </summary>
  [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a custom property.")]
  public CogAcqCustomProperty(String name, String value, CogCustomPropertyTypeConstants type)
  {
    // Arguments are stored as given with no checks, so a null name or value passes through and is
    // concatenated as empty text.
    mName = name;
    mValue = value;
    mType = type;
  }

  /// <summary>
  /// The name of the feature associated with  this property.
  /// </summary>
  [Cognex.VisionPro.Implementation.Internal.CogDocSummary("The name of the feature associated with  this property.")]
  public String Name
  {
    get
    {
      return mName;
    }
    set
    {
      mName = value; 
    }
  }

  /// <summary>
  /// The value to be written to feature associated with  this property.
  /// </summary>
  [Cognex.VisionPro.Implementation.Internal.CogDocSummary("The value to be written to feature associated with  this property.")]
  public String Value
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
  /// The type of the feature associated with  this property.
  /// </summary>
  [Cognex.VisionPro.Implementation.Internal.CogDocSummary("The type of the feature associated with  this property.")]
  public CogCustomPropertyTypeConstants Type
  {
    get
    {
      return mType;
    }
    set
    {
      mType = value; 
    }
  }
};

} // Cognex.VisionPro
