using System;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ToolGroup.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogSampleCodeCtl.
	/// This control loads a XML file listing the sample code entries, groups these entries
  /// by category/group and displays them in the tree view. Double-Clicking an entry raises
  /// the OnSampleSelection event with the full path of the corresponding sample file.
	/// </summary>
	public class CogSampleCodeCtl : CogGenericBrowserCtl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
    private CogLocalizer Localizer;

    public delegate void SampleSelectionHandler(object o, CogSampleCodeCtlEventArgs e);
    public event SampleSelectionHandler OnSampleSelection;

    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public CogSampleCodeCtl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Messages loaded here act as defaults until Initialize supplies others.
      Localizer = new CogLocalizer(this.GetType());

      UnknownTopic = Localizer.GetString("RkSampleCodeBrowserUnknownTopic");
      DefaultDescription = Localizer.GetString("RkSampleCodeBrowserDefaultDescription");
      CategoryDescription = Localizer.GetString("RkSampleCodeBrowserCategoryDescription");
      BadFile = Localizer.GetString("RkSampleCodeBrowserBadFile");
      
      // Turns a double-clicked entry into OnSampleSelection with a full path.
      OnSelect += new CogGenericBrowserCtl.SelectionHandler(CogSampleCodeCtl_OnSelect);
    }  // public CogSampleCodeCtl()

    //-------------------------------------------------------------
    // Function to Initialize the Control with Messages
    //-------------------------------------------------------------
    internal void Initialize(string unknown, string description, string category, string badfile)
    {      
      // These messages replace the ones the constructor loaded.
      UnknownTopic = unknown;
      DefaultDescription = description;
      CategoryDescription = category;
      BadFile = badfile;

      CultureInfo ci = CultureInfo.CurrentUICulture;
      string TwoLetterISOlangname = ci.TwoLetterISOLanguageName;

      String currentSampleFile = String.Empty;
      // Only these four UI languages have a localized index; all others end up with
      // quickbuildsamples.xml through the check below.
      if (TwoLetterISOlangname == "ja")
      {
        currentSampleFile = @"quickbuildsamples.ja.xml";
      }
      else if (TwoLetterISOlangname == "de")
      {
        currentSampleFile = @"quickbuildsamples.de.xml";
      }
      else if (TwoLetterISOlangname == "ko")
      {
        currentSampleFile = @"quickbuildsamples.ko.xml";
      }
      else if (TwoLetterISOlangname == "zh")
      {
        // Every Chinese culture maps to the Simplified file.
        currentSampleFile = @"quickbuildsamples.zh-Hans.xml";
      }

      // Make sure the XML file exist
      MainDirectory = Cognex.VisionPro.Implementation.CogStaticUtilities.GetVisionProRootPath() + @"\Samples\QuickBuild";
      String sFile = MainDirectory + @"\" + currentSampleFile;
      // A localized file that is absent falls back to the default name, and the default itself is
      // not checked.
      if (!File.Exists (sFile))
      {
        currentSampleFile = @"quickbuildsamples.xml";
      }
      XMLFile = currentSampleFile;
      // Without the samples directory the tree stays empty and nothing is thrown. A missing or bad
      // file inside an existing directory still throws.
      if ( Directory.Exists ( MainDirectory ))
      {
        LoadGenericBrowserCtl();
      }
    }  // internal void Initialize(...)
    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
		

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      // 
      // CogSampleCodeCtl
      // 
      this.Name = "CogSampleCodeCtl";
      this.Resize += new System.EventHandler(this.CogSampleCodeCtl_Resize);
    }  // InitializeComponent()
    #endregion

    //-------------------------------------------------------------
    // Function is Called when an item is double-Clicked in the tree view
    //-------------------------------------------------------------
    private void CogSampleCodeCtl_OnSelect(object o, CogGenericBrowserEventArgs e)
    {
      // topicPage is relative to the samples directory; e.g. a LINKNAME of a\b.xml becomes
      // MainDirectory\a\b.xml.
      String fileToLoad = e.directory + "\\" + e.topicPage;

      CogSampleCodeCtlEventArgs args = new CogSampleCodeCtlEventArgs (fileToLoad);
      OnSampleSelection.Invoke(o, args);  // Raise Event
    }  //  private void CogSampleCodeCtl_OnSelect(...)

    private void CogSampleCodeCtl_Resize(object sender, EventArgs e)
    {
      // The base handler also runs on the control's own resize; running it again gives the
      // same layout.
      CogGenericBrowserCtl_Resize(sender, e);
    }
	}  // public class CogSampleCodeCtl : CogGenericBrowserCtl

  //-----------------------------------------------------------------
  // CogSampleCodeCtlEventArgs Class
  //-----------------------------------------------------------------
  /// <summary>
  /// Summary description for CogSampleCodeCtlEventArgs.
  /// Arguments of the CogSampleCodeCtl.OnSampleSelection event.
  /// </summary>
  public class CogSampleCodeCtlEventArgs : EventArgs 
  {
    public readonly string sampleFileName;

    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public CogSampleCodeCtlEventArgs(string sampleFileName)
    {
      this.sampleFileName = sampleFileName;
    }  // public CogSampleCodeCtlEventArgs(...)
  }  // public class CogSampleCodeCtlEventArgs : EventArgs
}  // namespace Cognex.VisionPro.ToolGroup.Implementation.Internal
