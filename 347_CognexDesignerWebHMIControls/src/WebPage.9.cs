/*
 * Defines a web HMI page component that persists its layout, colour, title and script settings,
 * builds the file URI used to open the page, and hands script work to a script collection. The
 * static constructor changes the shared HTTP URI parser once, when the type is first used. Child
 * components are treated as web elements for lookup and listing. Running a script first stamps the
 * page's handle as the owner on the collection, which is also done when registration completes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using System;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Core.Project;
using System.Reflection;

namespace Cognex.Designer.WebHMI.Controls
{
  [TypeName("WebPage")]
  public class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IApplicationComponent
  {
    static WebPage()
    {
      // Ensure that the web controller will load pages with names that contain a plus sign.
      var webpageType = typeof(System.UriParser);
      // Reads the private static HTTP parser instance by reflection; if the field is not found,
      // the whole change is skipped without error.
      var httpFlds = webpageType.GetField("HttpSyntax", BindingFlags.NonPublic | BindingFlags.Static);

      if (httpFlds != null)
      {
        var httpUpri = (UriParser)httpFlds.GetValue(null);
        var httpovr = webpageType.GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);

        if (httpovr != null)
        {
          var httpflgs = (int)httpovr.GetValue(httpUpri);
          // Sets this bit on the shared parser instance, so the change holds for every HTTP URI
          // parsed in the process, not only for this page.
          httpflgs = httpflgs | 0x20;
          httpovr.SetValue(httpUpri, httpflgs);
        }
      }
    }

    public Uri URI
    {
      get
      {
        // The page is served from a Web/Stream folder beside the assembly, with the page name as
        // the last path segment and no escaping of the name.
        var exePath = System.IO.Path.GetDirectoryName(AssemblyReference.Get.Location);

        var uri = "file:///" + exePath + "/Web/Stream/" + Name;

        var webUIService = Parent as WebUIService;

        if (webUIService != null)
        {
          // For example, a page named Main under a service whose port is 8080 gives
          // ".../Web/Stream/Main?port=8080"; any other parent gives no query string.
          uri = uri + "?port=" + webUIService.CogSocketPort;
        }

        return new Uri(uri);
      }
    }

    [Saved]
    public string[] LocalTags
    {
      get {
        // Whenever the page is accessed, this property will be loaded.
        // Use this to update the web page with the tags contained in
        // its parent removing the ones not present in the parent.
        return Host.Tags.Tags.Where(IsLocalTag).Select(t => t.Handle.Name).ToArray();
      }
      // The setter ignores the loaded value, so the list is always rebuilt from the host's current
      // tags and never from saved data.
      set { }
    }

    [Saved]
    public int Width
    {
      get { return _width; }
      set { _width = value; }
    }

    [Saved]
    public int Height
    {
      get { return _height; }
      set { _height = value; }
    }

    [Saved]
    public bool IsDefault
    {
      get { return _isDefault; }
      set { _isDefault = value; }
    }

    [Saved]
    public PageMode Mode
    {
      get { return _mode; }
      set { _mode = value; }
    }

    [Saved]
    public string InternalTitle
    {
      get { return _title; }
      set { _title = value; }
    }

    [Saved]
    public CjsColor BackgroundColor
    {
      get { return _backgroundColor; }
      set { _backgroundColor = value; }
    }

    [Saved]
    public CjsColor BorderColor
    {
      get { return _borderColor; }
      set { _borderColor = value; }
    }

    [Saved]
    public int? BorderSize
    {
      get { return _borderSize; }
      set { _borderSize = value; }
    }

    [Saved]
    public string Path
    {
      get { return _path; }
      set { _path = value; }
    }

    [Saved]
    public bool FitToScreen
    {
      get { return _fitToScreen; }
      set { _fitToScreen = value; }
    }

    [Saved]
    public string DisplayFolder
    { 
      get { return _displayFolder; }
      set { _displayFolder = value; }
    }

    public string Title
    {
      get { return InternalTitle; }
    }
        
    public void SetTitle(string newTitle)
    {
      InternalTitle = newTitle;
      // Title has no setter, so this method is the way to change it and have bindings on Title
      // refresh; setting InternalTitle alone raises no notification.
      OnPropertyChanged(nameof(Title));
    }

    public WebElement GetElement(string guid)
    {
      // Returns null when no child has the GUID, or when the match is not a WebElement.
      return ChildComponents.FirstOrDefault(component => (component as IWebElement).GUID == guid) as WebElement;
    }

    public IWebElement[] WebElements
    {
      get
      {
        // Every child component must implement IWebElement, or Cast throws an InvalidCastException
        // while the array is built.
        return ChildComponents.Cast<IWebElement>().ToArray();
      }
    }

    public virtual bool CanExport()
    {
      return true;
    }

    public virtual ProjectContent Export()
    {
      return ProjectContentFactories.ToContent(this, null, true);
    }

    public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

    private ScriptObjectCollection ScriptsProperty
    {
      get { return _scripts; }
    }

    /// <summary>
    /// Re-raises the collection's event with the page as the sender, so listeners see the page and
    /// not the collection.
    /// </summary>
    private void _scripts_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
      if (ScriptsModified != null)
      {
        ScriptsModified(this, e);
      }
    }

    #region saved script properties
    [Saved]
    public ScriptablePoint[] ScriptPoints
    {
      get { return _scriptPoints; }
      set { _scriptPoints = value; }
    }
        

    #endregion

    #region script methods

    public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
    {
      ScriptsProperty.AttachScript(scriptName, script, scriptDefinition);
    }

    public void DetachScript(string scriptName)
    {
      ScriptsProperty.DetachScript(scriptName);
    }

    public IScriptObject GetScript(string scriptName)
    {
      return ScriptsProperty.GetScript(scriptName);
    }

    public IScriptDefinition GetDefinition(string scriptName)
    {
      return ScriptsProperty.GetDefinition(scriptName);
    }

    public object RunScript(string scriptName, params object[] args)
    {
      // The log category is the handle's short name, or empty when the page has no handle yet.
      string category = string.Empty;

      if (Handle != null)
      {
        category = Handle.ShortName;
      }

      if (null != ScriptsProperty)
      {
        // The owner handle is set again before each run, so the script always sees this page's
        // current handle.
        ScriptsProperty.ScriptOwnerHandle = this.Handle;
        return ScriptsProperty.RunScriptWithLogging(scriptName, args, category);
      }

      // Returns null when there is no script collection, without running anything.
      return null;
    }
    #endregion

    protected override void OnRegisterComplete()
    {
      base.OnRegisterComplete();
      // Handle is expected to be valid only after base registration, so the owner is assigned
      // after the base call.
      _scripts.ScriptOwnerHandle = Handle;
    }

    private bool IsLocalTag(ITag tag)
    {
      // A tag counts as local to this page only if it is in the Local category and this page's
      // handle is among its handle's ancestors; tags in other categories are always excluded.
      if (tag.Category == TagCategory.Local)
      {
        return tag.Handle.Ancestors().Contains(Handle);
      }
      else
      {
        return false;
      }
    }

    #region data members
    private int _width;
    private int _height;
    private bool _isDefault;
    private PageMode _mode;
    private string _title;
    private CjsColor _backgroundColor;
    private CjsColor _borderColor;
    private int? _borderSize;
    private string _path;
    private bool _fitToScreen;
    private string _displayFolder;
    /// <summary>
    /// Collection that every script method on this page delegates to.
    /// </summary>
    private ScriptObjectCollection _scripts;
    private ScriptablePoint[] _scriptPoints;
    #endregion
  }
}
