namespace Cognex.Designer.InSight
{
  using System.Runtime.Serialization;

  /// <summary>
  /// The s h e e t_ c o n f i g_ d a t a
  /// </summary>
  [DataContract(Name = "SheetConfig")]
  public class SpreadsheetConfig : Remote.ISharedResource
  {
    /// <summary>
    /// The s e c u r i t y_ k e y
    /// </summary>
    private string _securityKey;

    /// <summary>
    /// The i s_ e n c r y p t e d
    /// </summary>
    private bool _isEncrypted;

    /// <summary>
    /// The s p r e a d s h e e t_ d a t a
    /// </summary>
    private string _spreadsheetData;

    /// <summary>
    /// The n a m e d_ c e l l s
    /// </summary>
    private NamedCell[] _namedCells;

    /// <summary>
    /// Initializes a new instance of the SpreadsheetConfig class.
    /// </summary>
    public SpreadsheetConfig()
    {
    }

    /// <summary>
    /// Gets or sets the security key.
    /// </summary>
    [DataMember]
    public string SecurityKey
    {
      // Serialized as a data member, so the key travels with the sheet when it is shared; it is
      // stored exactly as given, with no checking.
      get
      {
        return _securityKey;
      }
      set
      {
        _securityKey = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the spreadsheet data is encrypted.
    /// </summary>
    [DataMember]
    public bool IsEncrypted
    {
      get
      {
        return _isEncrypted;
      }
      // Only a flag: setting it does not encrypt or decrypt SpreadsheetData, so the caller keeps
      // the two in step.
      set
      {
        _isEncrypted = value;
      }
    }

    /// <summary>
    /// Gets or sets the spreadsheet data.
    /// </summary>
    [DataMember]
    public string SpreadsheetData
    {
      get
      {
        return _spreadsheetData;
      }
      // Kept as one string; when IsEncrypted is true this holds the encrypted form.
      set
      {
        _spreadsheetData = value;
      }
    }

    /// <summary>
    /// Gets or sets the named cells.
    /// </summary>
    [DataMember]
    public NamedCell[] NamedCells
    {
      get
      {
        return _namedCells;
      }
      // The array is stored by reference, so later changes to its elements show through this
      // instance; null is allowed.
      set
      {
        _namedCells = value;
      }
    }

    /// <summary>
    /// Gets or sets the IDs of the external data (deep-learning workspaces) that the sheet's
    /// cells need; null when the sheet names none.
    /// </summary>
    [DataMember(IsRequired = false)]
    public string[] ExternalDataIDs { get; set; }
  }
}
