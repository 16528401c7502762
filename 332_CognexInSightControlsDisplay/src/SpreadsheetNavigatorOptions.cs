/*
 * Holds the navigator's persisted settings, whether tooltips are shown and which view is current,
 * as one lazily loaded shared instance. The first read of Options fetches the XML stored under the
 * key SpreadsheetNavigatorOptions and deserializes it. If nothing is stored or any exception
 * occurs, it falls back to a default instance. Either way, the instance is then registered with
 * SystemOptions under the same key.
 */
using System;
using System.IO;
using System.Linq;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Internal;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display
{
  public class SpreadsheetNavigatorOptions : Options
  {
    // PUBLIC METHODS =========================================================
    // CONSTRUCTOR -------------------------------------------------
    /// <summary>
    /// Default constructor
    /// </summary>
    public SpreadsheetNavigatorOptions()
    {
    }

    public static SpreadsheetNavigatorOptions Options
    {
      get 
      {
        if(sOptions == null)
          sOptions = Read();
        return sOptions;
      }
    }

    /// <summary>
    /// XmlSerializer builds the object with the parameterless constructor, so the member
    /// initializers supply defaults for any element missing from the stored XML.
    /// </summary>
    private static SpreadsheetNavigatorOptions Read()
    {
      SpreadsheetNavigatorOptions options = null;
      try
      {
        // Get serialized object from persistent storage
        string xml = SystemOptions.GetOptions(keyName);
        if(xml != null)
        {
          // Deserialize options XML
          XmlSerializer xmlser = new XmlSerializer(typeof(SpreadsheetNavigatorOptions));
          xmlser.UnknownElement += new XmlElementEventHandler(Cognex.Explorer.Options.Load_UnknownElement);
          StringReader strreader = new StringReader(xml);
          options = (SpreadsheetNavigatorOptions)xmlser.Deserialize(strreader);
          strreader.Close();
        }
      } 
      catch (Exception)
      {
      }

      if(options == null)
        options = new SpreadsheetNavigatorOptions();

      SystemOptions.Add(keyName, options);

      return options;
    }

    public bool ToolTipsEnabled { get; set; } = true;

    public string CurrentViewDisplayNameID
    {
      get { return mCurrentViewDisplayNameID; }
      set { mCurrentViewDisplayNameID = value; }
    }

    // DATA MEMBERS ===========================================================
    private static SpreadsheetNavigatorOptions sOptions = null;
    private const string                       keyName = nameof(SpreadsheetNavigatorOptions);

    /// <summary>
    /// Defaults to the first registered view name, so an empty or unreadable options store opens
    /// the navigator in that view.
    /// </summary>
    private string mCurrentViewDisplayNameID = SpreadsheetNavigatorView.ViewNames.First();
  }
}
