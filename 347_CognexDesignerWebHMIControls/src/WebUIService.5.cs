/*
 * Holds the Web HMI project state: child page components, saved settings, and published values
 * describing the current user and page. When a new project starts, it resets the settings,
 * rebuilds the bundled HTML resources, adds the data-change scripts component if it is missing,
 * and creates a first page. Applying saved project content also rebuilds the resources. A rebuild
 * first removes every existing WebHMIResourceComponent, then adds one hidden resource for each
 * HTML file under the assembly's WebHMI\html folder, skipping two default templates.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using System;
  using System.Collections.Generic;
  using System.Composition;
  using System.Diagnostics.CodeAnalysis;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Windows.Media;

  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Core.Project;
  using Cognex.Designer.Core.Tags;
  using Cognex.Designer.Resources;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;
  using Cognex.Designer.Core.Tags.Internal;

#pragma warning disable CS0419
  /// <summary>
  /// The Service where we store the changes for publishing.
  /// </summary>
  [AutoImport]
  [Layer(ApplicationLayer.Service, -500000)]
  [ComponentZone("Web")]
  [TypeName("WebHMI")]
  public class WebUIService : ProjectComponentContainerService, IProjectSettingHost
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(WebUIService));

    [Published]
    public string CurrentUsername { get; private set; }

    [Published]
    public int CurrentAccessLevel { get; private set; }

    [Published]
    public string CurrentPageName { get; private set; }

    [Published]
    public string CurrentPageTitle { get; private set; }

    [Published]
    public int CurrentPageHeight { get; private set; }

    [Published]
    public int CurrentPageWidth { get; private set; }

    [Published]
    public int CurrentPageBorderWidth { get; private set; }

    [Published]
    public CjsColor CurrentPageBackgroundColor { get; private set; }

    [Published]
    public CjsColor CurrentPageBorderColor { get; private set; }

    /// <summary>
    /// Resolves the service through Locator on every call and yields only the children that are
    /// WebPage instances.
    /// </summary>
    public static IEnumerable<WebPage> Pages => Locator.Current.GetInstance<WebUIService>().ChildComponents.OfType<WebPage>();

    #region Settings

    [Saved]
    public WebUiServiceSettings Settings { get; set; } = new WebUiServiceSettings();

    [Saved]
    public bool RequiresAuthentication
    {
      // Delegates to Settings, so replacing the Settings object, as OnNewProjectStarted does,
      // changes what this returns.
      get { return Settings.RequiresAuthentication; }
      set { this.Settings.RequiresAuthentication = value; }
    }

    /// <summary>
    /// Has no Saved attribute, so its value persists only through the saved Settings object.
    /// </summary>
    public int UITimeout
    {
      get { return Settings.UITimeout; }
      set { this.Settings.UITimeout = value; }
    }

    [Saved]
    public string[] LocalTags
    {
      get
      {
        // Returns the names of source-category tags whose handle parent is this service. The
        // setter discards its input, so loading a project restores nothing through this property.
        return Host.Tags.Tags
          .Where(t => t.Category == TagCategory.Source && t.Handle.Parent == this.Handle)
          .Select(t => t.Handle.Name).ToArray();
      }
      set { /*for serialization*/ }
    }

    #endregion

    public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
    {
      base.Apply(content, largeObjects);

      // Runs after base.Apply, so the bundled HTML resources are rebuilt once the project content
      // has been loaded.
      this.UpdateResources();
    }

    /// <summary>
    /// Create a new page, add it to this service and return it.
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object added to WebUIService")]
    public WebPage CreateNewPage(string pathToFolder)
    {
      var page = Cognex.Designer.Core.ObjectModel.ProjectComponent.CreateComponent<WebPage>(null, this);
      page.Width = 1024;
      page.Height = 768;

      // The check runs before AddChild, so when there are no pages yet this page is the first one
      // and becomes the default.
      if (!this.ChildComponents.OfType<WebPage>().Any())
      {
        page.IsDefault = true;
      }

      page.BackgroundColor = (CjsColor)Colors.DimGray;
      page.BorderColor = (CjsColor)Colors.Black;
      page.BorderSize = 2;
      page.DisplayFolder = pathToFolder;

      this.AddChild(page);

      return page;
    }


    protected override string GetServiceName()
    {
      return "WebHMI";
    }


    protected override void OnNewProjectStarted()
    { 
      // Fresh settings replace any values carried over from the previous project.
      this.Settings = new WebUiServiceSettings();

      this.UpdateResources();
      EnsureDataChangedScripts();

      //create the Start_page
      this.CreateNewPage(null);
    }

    private void UpdateResources()
    {
      // Checks a "Resources" directory relative to the current working directory, while the HTML
      // files are searched next to the executing assembly. When that directory is absent, the
      // existing resources are left untouched.
      if (!Directory.Exists("Resources"))
      {
        return;
      }

      //Search for resources
      List<string> files = 
        Directory.EnumerateFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\WebHMI\html", "*.html", SearchOption.AllDirectories).Where(file => 
        (!file.ToLower().EndsWith("\\templates\\navigation\\default.html") && !file.ToLower().EndsWith("\\templates\\templates\\view\\default.html"))).ToList();

      // ToList snapshots the children first, so removing them by name does not alter the sequence
      // being enumerated.
      foreach (var webHMIResourceComponent in Host.Resources.ChildComponents.Reverse().OfType<WebHMIResourceComponent>().ToList())
      {
        Host.Resources.RemoveChild(webHMIResourceComponent.Name);
      }

      foreach (var file in files)
      {
        ResourceComponent resourceComponent = new WebHMIResourceComponent();

        // The +8 skips "\WebHMI\" and keeps the "html" part in the resource name, so
        // "...\WebHMI\html\a\b.html" becomes "html/a/b.html".
        var name = file.Substring(file.IndexOf(@"\WebHMI\html\") + 8).Replace(@"\", "/");

        resourceComponent.Name = name;
        resourceComponent.ResourceType = "";
        resourceComponent.LoadData(file);
        resourceComponent.IsHidden = true;

        // On a name clash, any existing resource, including one that is not a WebHMI resource, is
        // replaced by the new one.
        if (Host.Resources.ContainsChild(resourceComponent.Name))
        {
          Host.Resources.RemoveChild(resourceComponent.Name);
        }

        Host.Resources.AddChild(resourceComponent);
      }
    }

    private void EnsureDataChangedScripts()
    {
      // Does nothing when the host has no scripting container. The name check keeps the scripts
      // component from being added twice.
      if (Host.Scripting != null && !Host.Scripting.ContainsChild("__WebHMIDataChangeScripts"))
      {
        Host.Scripting.AddChild(new Cognex.Designer.WebHMI.Controls.Scripts.WebHMIDataChangeScripts());
      }
    }

    /// <summary>
    /// Returns the live Settings instance itself, so changes made through it affect this service
    /// directly.
    /// </summary>
    public IProjectSetting GetSetting()
    {
      return this.Settings;
    }
  }
#pragma warning restore CS0419
}
