/*
 * Builds a two-level tree browser from an index XML file. Populate_Categories reads each
 * INDEXENTRY, and AddEntryToCategory files it into a Hashtable of GenericEntry and GenericCategory
 * objects keyed by display name; UpdateTree then turns that table into TreeView nodes. When a node
 * is selected, GetSelectionInfo looks its text up in the same table to fill the description box,
 * and double-clicking an entry raises OnSelect with the main directory and link page.
 * MainDirectory and XMLFile must be set before LoadGenericBrowserCtl is called, and each load
 * rebuilds the table and the tree from scratch. Load and structure failures surface as
 * CogGenericBrowserException carrying the BadFile text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.ToolGroup.Implementation.Internal
{
  //-----------------------------------------------------------------
  // CogGenericBrowserCtl -----------------------------------------
  //
  //-----------------------------------------------------------------
	/// <summary>
	/// Summary description for CogGenericBrowserCtl.
	/// </summary>
  public class CogGenericBrowserCtl : System.Windows.Forms.UserControl
  {
    // Required designer variable.
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// These are element names expected inside each INDEXENTRY. The switch in Populate_Categories
    /// compares them with XmlNode.Name, so matching is case-sensitive.
    /// </summary>
    private const string sEntryTag		= "INDEXENTRY";
    private const string sEntryNameTag	= "INDEXNAME";
    private const string sGroupNameTag	= "GROUPNAME";
    private const string sLinkNameTag	= "LINKNAME";
    private const string sSynopsisTag	= "SYNOPSIS";
    private const string sNewTag		= "ISNEW";
    /// <summary>
    /// A GROUPNAME equal to this value puts the entry at the top level instead of in a category.
    /// UpdateTree also uses this value as the ParentNode for the root.
    /// </summary>
    private const string sTopLevelGroup		= "MAIN";

    /// <summary>
    /// Values are GenericEntry for top-level entries and GenericCategory for groups, both keyed by
    /// name. A top-level entry and a category with the same name therefore overwrite each other.
    /// </summary>
    private Hashtable MenuEntries = new Hashtable();
    private string sXMLInitFile = "";
    private string sMainDirectory = "";
    private string sUnknownTopic = "";
    private string sDefaultDescription = "";
    /// <summary>
    /// This caption is not displayed by the control; it is only passed through in
    /// CogGenericBrowserEventArgs.
    /// </summary>
    private string sBrowserCaption = "";
    private string sCategoryDescription = "";
    /// <summary>
    /// Used as the message of every CogGenericBrowserException thrown while loading or building the
    /// tree.
    /// </summary>
    private string sBadFileMsg = "";
    private TextBox DescriptionText;
    private TreeView GenericTreeCtl;

    public delegate void SelectionHandler(object o, CogGenericBrowserEventArgs e);
    /// <summary>
    /// Raised only by a double-click on an entry node, never on a category node.
    /// </summary>
    public event SelectionHandler OnSelect;

    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public CogGenericBrowserCtl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }  // public CogGenericBrowserCtl()

    //-------------------------------------------------------------
    // AccessorsBadFile 
    //-------------------------------------------------------------
    public string BadFile
    {
      get { return sBadFileMsg; }
      set { sBadFileMsg = value; }
    }  // public string BadFile

    //-------------------------------------------------------------
    // AccessorsCategoryDescription 
    //-------------------------------------------------------------
    public string CategoryDescription
    {
      get { return sCategoryDescription; }
      set { sCategoryDescription = value; }
    }  // public string CategoryDescription

    //-------------------------------------------------------------
    // AccessorsBrowserCaption 
    //-------------------------------------------------------------
    public string BrowserCaption
    {
      get { return sBrowserCaption; }
      set { sBrowserCaption = value; }
    }  // public string BrowserCaption

    //-------------------------------------------------------------
    // AccessorsDefaultDescription 
    //-------------------------------------------------------------
    public string DefaultDescription
    {
      get { return sDefaultDescription; }
      set { sDefaultDescription = value; }
    }  // public string DefaultDescription

    //-------------------------------------------------------------
    // AccessorsUnknownTopic 
    //-------------------------------------------------------------
    public string UnknownTopic
    {
      get { return sUnknownTopic; }
      set { sUnknownTopic = value; }
    }  // public string UnknownTopic

    //-------------------------------------------------------------
    // AccessorsMainDirectory 
    //-------------------------------------------------------------
    public string MainDirectory
    {
      // MainDirectory and XMLFile are joined with a backslash to form the index path. That path is
      // read by LoadGenericBrowserCtl and read again on each category selection.
      get { return sMainDirectory; }
      set { sMainDirectory = value; }
    }  // public string MainDirectory

    //-------------------------------------------------------------
    // XMLFile  Accessors
    //-------------------------------------------------------------
    public string XMLFile
    {
      get { return sXMLInitFile; }
      set { sXMLInitFile =  value; }
    }  // public string XMLFile

   
    //-------------------------------------------------------------
    // Function to find the current node in the Collection 
    //-------------------------------------------------------------
    bool GetSelectionInfo(TreeNode currentNode, System.Collections.Hashtable entryCollection, 
      ref string toolTip, ref bool isEntry, ref string topicPage)
    {
      // A null node means nothing is selected. The double-click handler then does nothing, and the
      // after-select handler shows UnknownTopic.
      if (currentNode == null)
      {
        return false;
      }

      // Hashtable enumeration order is unspecified and matching uses only the node text, not its
      // position in the tree. If an entry name appears in two groups, whichever is met first in
      // this order supplies the result.
      System.Collections.IDictionaryEnumerator eEntryCollection = entryCollection.GetEnumerator();      
      while (eEntryCollection.MoveNext())
      {
        Object o = eEntryCollection.Value;

        GenericEntry ge = o as GenericEntry;
        if (ge != null)
        {
          if (ge.Name == currentNode.Text)
          {
            // On an entry match, the tooltip and link page are filled in and isEntry marks the
            // node as selectable for OnSelect.
            toolTip = ge.ToolTip;
            topicPage = ge.TopicPage;
            isEntry = true;
            return true;
          }
        }
        else
        {          
          GenericCategory gc = (GenericCategory) o;
          if (gc.Name == currentNode.Text)
          {
            // The default category text combines CategoryDescription and the category name through
            // a localized format string.
            toolTip = String.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkGenericBrowserCtlDescAndCat"), sCategoryDescription, gc.Name);

            //  if there is a DESC element for a category, use that instead
            try
            {
              // The whole index file is reread on every category selection to look for a
              // GROUPDESC. Any failure here, such as an unreadable file or a GROUPDESC with no
              // name attribute, is swallowed, and the formatted default text stays.
              XmlTextReader myXmlReader = new XmlTextReader(MainDirectory + "\\" + XMLFile);
              // With a null resolver, external resources referenced by the document are not
              // fetched while it is parsed.
              myXmlReader.XmlResolver = null;

              XmlDocument myXmlDocument = new XmlDocument();
              try
              {
                myXmlDocument.Load(myXmlReader);
              }
              finally
              {
                // Closing in finally releases the file even when Load throws; the outer catch then
                // swallows that exception.
                myXmlReader.Close();
              }

              XmlNodeList GroupDescList = myXmlDocument.GetElementsByTagName("GROUPDESC");
              foreach (XmlElement groupDescElem in GroupDescList)
              {
                // If several GROUPDESC elements share the category name, the last one in document
                // order wins.
                if (groupDescElem.Attributes["name"].Value == gc.Name)
                {
                  toolTip = groupDescElem.InnerText;
                }
              }
            }
            catch
            {
            }

            // topicPage is left unchanged for categories; the isEntry flag set to false keeps it
            // from being used.
            isEntry = false;
            return true;
          }
          else
          {
            // Check for the selected node in the Category Entries...
            if (GetSelectionInfo(currentNode, gc.Entries, ref toolTip, ref isEntry, ref topicPage))
            {
              // Categories hold only entries, so this recursion descends one level at most. When
              // nothing matches inside, the loop moves on to the next top-level item.
              return true;
            }
          }
        }
      }
      // Not found in this table. At the top level, this makes the caller show UnknownTopic or
      // ignore the double-click.
      return false; 
    }  // bool GetSelectionInfo(...)

    //-------------------------------------------------------------
    // Function is Called when user Double-Click on tree view 
    //-------------------------------------------------------------
    private void GenericTreeCtl_DoubleClick(object sender, System.EventArgs e)
    {
      TreeNode currentNode = GenericTreeCtl.SelectedNode;
      // These single-space placeholders are overwritten whenever GetSelectionInfo succeeds.
      String toolTip = " ";
      bool isEntry=false;
      string topicPage = " ";

      bool success = GetSelectionInfo(currentNode, MenuEntries, ref toolTip, ref isEntry, ref topicPage);
      if (success)
      {
        DescriptionText.Text = toolTip;

        // A double-click on a category only refreshes the description text.
        if (isEntry)
        {
          // The directory passed is MainDirectory, not a full file path; subscribers join it with
          // topicPage themselves, as CogSampleCodeCtl does with a backslash.
          CogGenericBrowserEventArgs args = new CogGenericBrowserEventArgs(toolTip, sBrowserCaption, 
            currentNode.Text, sMainDirectory, topicPage);
          if (OnSelect != null)
          {
            OnSelect.Invoke(this, args);  // Raise Event
          }
        }
      }
    }  //  private void GenericTreeCtl_DoubleClick(...)

    //-------------------------------------------------------------
    // Function is Called when user Click on tree view 
    //-------------------------------------------------------------
    private void GenericTreeCtl_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      String toolTip = " ";
      string topicPage = " ";
      bool isEntry=false;
      TreeNode currentNode = GenericTreeCtl.SelectedNode;

      bool success = GetSelectionInfo(currentNode, MenuEntries, ref toolTip, ref isEntry, ref topicPage);
      if (success)
      {
        DescriptionText.Text = toolTip;
      }
      else
      {
        // This covers both a null selection and a node text missing from the table.
        DescriptionText.Text = sUnknownTopic;
      }
    }  // private void GenericTreeCtl_AfterSelect(...)
    	
    //-------------------------------------------------------------
    // Function to Add Entry to Category
    //-------------------------------------------------------------
    void AddEntryToCategory(string CategoryName, string EntryName, string ToolTip, string TopicPage, 
      bool IsNew)
    {
      // MAIN entries go straight into MenuEntries and are never copied to Recently Added, because
      // that copy happens only in the else branch.
      if (CategoryName == sTopLevelGroup)
      {
        // add to global category
        AddEntryToList(MenuEntries, EntryName, ToolTip, TopicPage, IsNew);
      }
      else
      {
        // check to see if category exists
        if (MenuEntries.ContainsKey(CategoryName))
        {
          GenericCategory gc = (GenericCategory)MenuEntries[CategoryName];
          AddEntryToList(gc.Entries, EntryName, ToolTip, TopicPage, IsNew);
        }
        else
        {
          // A category is created the first time an entry names it, so the file needs no separate
          // group declarations.
          GenericCategory gc = new GenericCategory();
          gc.Name = CategoryName;
          AddEntryToList(gc.Entries, EntryName, ToolTip, TopicPage, IsNew);
          AddCategoryToList(MenuEntries, gc);
        }

        // Add to recently added Category
        if (IsNew)
        {
          // An ISNEW entry is stored twice, and the category name here is a fixed string rather
          // than a resource. Example: an entry "Blob" with ISNEW in group "Tools" appears both as
          // Tools/Blob and as Recently Added/Blob, and the new category shows as an ordinary
          // top-level node.
          CategoryName = "Recently Added";
          // check to see if category exists
          if (MenuEntries.ContainsKey(CategoryName))
          {
            GenericCategory gc = (GenericCategory)MenuEntries[CategoryName];
            AddEntryToList(gc.Entries, EntryName, ToolTip, TopicPage, IsNew);
          }
          else
          {
            GenericCategory gc = new GenericCategory();
            gc.Name = CategoryName;
            AddEntryToList(gc.Entries, EntryName, ToolTip, TopicPage, IsNew);
            AddCategoryToList(MenuEntries, gc);
          }
        }
      }
    }  // void AddEntryToCategory(...)
	  
    //-------------------------------------------------------------
    // Function to Add Entry to List
    //-------------------------------------------------------------
    void AddEntryToList(System.Collections.Hashtable entryList, string Name, 
      string ToolTip, string TopicPage, bool IsNew)
    {
      GenericEntry ge = new GenericEntry(Name, ToolTip, TopicPage, IsNew);
      
      // Assigning through the indexer replaces any entry already stored under the same name
      // instead of throwing. When INDEXNAMEs repeat within a group, only the last one read is
      // kept.
      entryList[Name] = ge;
    }  // void AddEntryToList(...)
	  
    //-------------------------------------------------------------
    // Function to Add Category to List
    //-------------------------------------------------------------
    void AddCategoryToList(Hashtable entryList, GenericCategory newCategory)
    {
      // A category stored under an existing key replaces that key's value in the same way.
      entryList[newCategory.Name] = newCategory;
    }  // void AddCategoryToList(...)

    //-------------------------------------------------------------
    // Function to get Node Index
    //-------------------------------------------------------------
    int GetNodeIndex(string nodeName)
    {
      // Compares nodeName with the text of each top-level node in order and returns the first
      // matching position. Nested nodes are not searched, so children can only be placed under
      // top-level categories.
      int i = -1;
      while(i < GenericTreeCtl.Nodes.Count)
      {
        i++;
        if (GenericTreeCtl.Nodes[i].Text == nodeName)
        {
          return i;
        }
      }
      return -1;
    }  // int GetNodeIndex(...)

    //-------------------------------------------------------------
    // Function to Update Tree
    //-------------------------------------------------------------
    private void UpdateTree(System.Collections.Hashtable EntryCollection, string ParentNode)
    {
      // Nodes are added in table order, but the TreeView's Sorted property is set, so the tree
      // displays them alphabetically.
      System.Collections.IDictionaryEnumerator eEntryCollection = EntryCollection.GetEnumerator();
      while (eEntryCollection.MoveNext())
      {
        Object o = eEntryCollection.Value;

        GenericEntry ge = o as GenericEntry;
        if (ge != null)
        {
          if (ParentNode == sTopLevelGroup)
          {
            GenericTreeCtl.Nodes.Add(ge.Name);
          }
          else
          {
            // A non-root parent is found by name among the top-level nodes. Its node must already
            // exist, which the add-then-recurse order in the category branch ensures.
            int index;
            if ((index=GetNodeIndex(ParentNode)) >= 0)
            {
              GenericTreeCtl.Nodes[index].Nodes.Add(ge.Name);
            } 
            else
            {
              // Thrown when the parent lookup yields a negative index. The BadFile text is the
              // message.
              throw new CogGenericBrowserException(sBadFileMsg);
            }
          }
        }
        else
        {
          GenericCategory gc = (GenericCategory) o;
          if (ParentNode == sTopLevelGroup)
          {
            GenericTreeCtl.Nodes.Add(gc.Name);
          }
          else
          {
            int index;
            if ((index=GetNodeIndex(ParentNode)) >= 0)
            {
              GenericTreeCtl.Nodes[index].Nodes.Add(gc.Name);
            } 
            else
            {
              throw new CogGenericBrowserException(sBadFileMsg);
            }
          }

          // Recursion comes after the category node is added, so the lookup above can find it. Its
          // entries become the node's children.
          UpdateTree(gc.Entries, gc.Name);
        }
      }
    }  // private void UpdateTree(...)
  	  
    //-------------------------------------------------------------
    // Function to Populate Categories
    //-------------------------------------------------------------
    void Populate_Categories()
    {
      // These are declared outside the loop. An INDEXENTRY that lacks one of these children
      // therefore reuses the value read for the previous entry, while isNew is reset for each
      // entry.
      string EntryName = "";
      string ToolTip = "";
      string TopicPage = "";
      string GroupName = "";
      // A fresh table for each load keeps repeated loads from accumulating entries.
      MenuEntries = new System.Collections.Hashtable ();

      // Load XMl File
      String XMLFileNamePath = sMainDirectory + "\\" + sXMLInitFile;
      XmlTextReader myXmlReader = null;
      XmlDocument myXmlDocument = new XmlDocument();
      try 
      {
        // The reader is built inside the try, so any failure while opening or parsing is reported
        // the same way.
        myXmlReader = new XmlTextReader(XMLFileNamePath);
        myXmlReader.XmlResolver = null;
        myXmlDocument.Load(myXmlReader);
      } 
      catch 
      {
        // The message is the index path followed by the BadFile text in parentheses. The original
        // exception is not attached.
        throw new CogGenericBrowserException(XMLFileNamePath + ": (" + sBadFileMsg + ")");
      }
      finally
      {
        if (myXmlReader != null)
        {
          myXmlReader.Close();
        }
      }

      // GetElementsByTagName on the root finds INDEXENTRY elements at any depth, not only direct
      // children.
      XmlElement myRootElement = myXmlDocument.DocumentElement;      

      // <INDEXENTRY> Elements
      XmlNodeList IndexEntryList = myRootElement.GetElementsByTagName(sEntryTag);
    
      // Iterate Nodes
      for(int j=0; j<IndexEntryList.Count; j++) 
      {
        bool isNew = false;
          
        XmlNode myIndexEntryNode = IndexEntryList[j];

        XmlNodeList indexElems = myIndexEntryNode.ChildNodes;
        foreach (XmlNode ieChildNode in indexElems)
        {
          // Child elements with any other name are ignored.
          switch (ieChildNode.Name)
          {
            case sEntryNameTag:
              EntryName = ieChildNode.InnerText;
              break;
              
            case sGroupNameTag:
              GroupName = ieChildNode.InnerText;
              break;
              
            case sLinkNameTag:
              TopicPage = ieChildNode.InnerText;
              break;
              
            case sSynopsisTag:
              ToolTip = ieChildNode.InnerText;
              break;
              
            case sNewTag:
              // The element's presence alone sets the flag; its text is never read.
              isNew = true;
              break;

            default:
              break;
          }  // switch
        }    // foreach (XmlNode ieChildNode in indexElems)
        
        // Add entry to category
        AddEntryToCategory(GroupName, EntryName, ToolTip, TopicPage, isNew); 
      }      // for
      
      GenericTreeCtl.Nodes.Clear();
      // The description box starts with the default text until a node is selected.
      DescriptionText.Text = sDefaultDescription;
      
      UpdateTree(MenuEntries, sTopLevelGroup);      
    }  // void Populate_Categories()

    //-------------------------------------------------------------
    // Load GenericBrowser with Data 
    //-------------------------------------------------------------
    public void LoadGenericBrowserCtl()
    {
      // Exceptions thrown by Populate_Categories and UpdateTree propagate to the caller.
      Populate_Categories();
    }  // public void LoadGenericBrowserCtl()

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
      this.GenericTreeCtl = new System.Windows.Forms.TreeView();
      this.DescriptionText = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      this.GenericTreeCtl.Indent = 19;
      this.GenericTreeCtl.ItemHeight = 16;
      this.GenericTreeCtl.Location = new System.Drawing.Point(0, 0);
      this.GenericTreeCtl.Name = "GenericTreeCtl";
      this.GenericTreeCtl.Size = new System.Drawing.Size(200, 240);
      this.GenericTreeCtl.Sorted = true;
      this.GenericTreeCtl.TabIndex = 1;
      this.Resize += new System.EventHandler(this.CogGenericBrowserCtl_Resize);
      this.GenericTreeCtl.DoubleClick += new System.EventHandler(this.GenericTreeCtl_DoubleClick);
      this.GenericTreeCtl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.GenericTreeCtl_AfterSelect);
      this.DescriptionText.Location = new System.Drawing.Point(0, 240);
      this.DescriptionText.Multiline = true;
      this.DescriptionText.Name = "DescriptionText";
      this.DescriptionText.ReadOnly = true;
      this.DescriptionText.Size = new System.Drawing.Size(200, 80);
      this.DescriptionText.TabIndex = 2;
      this.Controls.Add(this.DescriptionText);
      this.Controls.Add(this.GenericTreeCtl);
      this.Name = "CogGenericBrowserCtl";
      this.Size = new System.Drawing.Size(208, 328);
      this.ResumeLayout(false);
      this.PerformLayout();

    }  // InitializeComponent()
    #endregion
    
    //-------------------------------------------------------------
    // Function is Called when user Resize the Genric Browser
    //-------------------------------------------------------------
    protected void CogGenericBrowserCtl_Resize(object sender, EventArgs e)
    {
      // The tree takes all height not used by the description box. Example: for a 328-pixel
      // control with an 80-pixel box, the tree is 248 pixels high.
      GenericTreeCtl.Height = this.Height - DescriptionText.Height;
      GenericTreeCtl.Width  = this.Width;
      
      DescriptionText.Width  = this.Width;
      // Setting Top to the tree height places the description box directly below the tree. With
      // the example sizes, its top edge is at 248.
      DescriptionText.Top = GenericTreeCtl.Height;
    }  // protected void CogGenericBrowserCtl_Resize(...)
  
  }  // public class CogGenericBrowserCtl : System.Windows.Forms.UserControl

  //-----------------------------------------------------------------
  // GenericCategory Class
  //-----------------------------------------------------------------
  /// <summary>
  /// Summary description for GenericCategory.
  /// </summary>
  public class GenericCategory
  {
    /// <summary>
    /// The name serves both as the key in MenuEntries and as the node text. Entries holds only
    /// GenericEntry values, keyed by entry name.
    /// </summary>
    public string Name;
    public System.Collections.Hashtable	Entries = new System.Collections.Hashtable ();
  }  // public class GenericCategory

  //-----------------------------------------------------------------
  // GenericEntry Class
  //-----------------------------------------------------------------
  /// <summary>
  /// Summary description for GenericEntry.
  /// </summary>
  public class GenericEntry
  {
    /// <summary>
    /// Name is the node text and lookup key. ToolTip comes from SYNOPSIS, TopicPage from LINKNAME,
    /// and IsNew from the presence of ISNEW.
    /// </summary>
    public string Name;		
    public string ToolTip;	
    public string TopicPage;
    public bool IsNew;	

    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public GenericEntry(string vName, string vToolTip, string vTopicPage, bool vIsNew)
    {
      Name = vName;
      ToolTip = vToolTip;
      TopicPage = vTopicPage;
      IsNew = vIsNew;
    }  // public GenericEntry(...)
  }  // public class GenericEntry

  //-----------------------------------------------------------------
  // CogGenericBrowserException Class
  //-----------------------------------------------------------------
  /// <summary>
  /// Summary description for CogGenericBrowserException.
  /// </summary>
  public class CogGenericBrowserException : CogException
  {
    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public CogGenericBrowserException()
    {
    }  // public CogGenericBrowserException()
	
    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public CogGenericBrowserException(string msg) : base(msg)
    {
    }  // public CogGenericBrowserException(...)
  }  // public class CogGenericBrowserException : CogException

  //-----------------------------------------------------------------
  // CogGenericBrowserEventArgs Class
  //-----------------------------------------------------------------
  /// <summary>
  /// Summary description for CogGenericBrowserEventArgs.
  /// Arguments of the CogGenericBrowserCtl.OnSelect event.
  /// </summary>
  public class CogGenericBrowserEventArgs : EventArgs
  {
    public readonly string toolTip;
    public readonly string browserCaption;
    public readonly string nodeText;
    /// <summary>
    /// directory is the browser's MainDirectory and topicPage the LINKNAME text; joining them gives
    /// the selected file's location.
    /// </summary>
    public readonly string directory;
    public readonly string topicPage;
    
    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public CogGenericBrowserEventArgs(string toolTip, string browserCaption, string nodeText, 
      string directory, string topicPage)
    {
      this.toolTip = toolTip;
      this.browserCaption = browserCaption;
      this.nodeText = nodeText;
      this.directory = directory;
      this.topicPage = topicPage;
    }  // public CogGenericBrowserEventArgs(...)
  }  // public class CogGenericBrowserEventArgs : EventArgs
}  // namespace Cognex.VisionPro.ToolGroup.Implementation.Internal
