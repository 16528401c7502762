/*
 * Lets the user pick a property of an object in a docked property browser and exposes that choice
 * as a path string. Subject is forwarded to the browser, Path converts between the string and the
 * browser's selected member chain through TypeMeta, and each change of the browser's selection is
 * re-raised as PathChanged. Path is resolved against whatever Subject holds at the moment it is
 * set.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using MivaNix.Meta;
using MivaNix.Internal.Serialization.Converter;
using MivaNix.Internal.Serialization;
using MivaNix.Serialization;
using PropertyGrid = Cognex.VisionProUI.Controls.Implementation.Internal.PropertyGrid;

#endregion

namespace Cognex.VisionProUI.Controls.Implementation
{
  /// <summary>
  /// Summary description for PropertyPathSelector.
  /// </summary>
  public class PropertyPathSelector : UserControl
  {
    #region Private data members

    private System.ComponentModel.Container _components = null;

    #endregion

    #region Constructor

    public PropertyPathSelector()
    {
      InitializeComponent();
    }

    #endregion

    #region Destructor

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_components != null)
          _components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Public events

    /// <summary>
    /// The event raised when the value of a cell changes.
    /// </summary>
    public event EventHandler PathChanged;

    #endregion

    #region Protected methods

    /// <summary>
    /// The delegate to raise the PathChange event.
    /// </summary>
    protected virtual void OnPathChanged()
    {
      if (PathChanged != null)
        PathChanged(this, System.EventArgs.Empty);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Forwards the notification without its arguments, so PathChanged subscribers must read Path
    /// to get the new value.
    /// </summary>
    private void _propertyBrowser_SelectedPropertyChanged(object sender, PropertyGrid.SelectedPropertyChangeEventArgs e)
    {
      OnPathChanged();
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Created in InitializeComponent; the private setter keeps callers from replacing the browser
    /// whose selection event is wired to PathChanged.
    /// </summary>
    public PropertyGrid Browser { get; private set; }

    /// <summary>
    /// String representing a property. This property will return an empty
    /// string if the value has not been set.
    /// </summary>
    public string Path
    {
      get
      {
        // Any exception thrown while building the path is swallowed and reported as an empty
        // string.
        try
        {
          return TypeMeta.ConvertMemberMetaCollectionToPath(Browser.SelectedProperty.Path, Browser.Subject);
        }
        catch
        {
          return "";
        }
      }
      set
      {
        try
        {
          // Resolves the string against the subject's type meta and selects the resulting member
          // chain in the browser.
          Browser.SelectedProperty =
            new PropertyGrid.PropertyPath(Browser.Subject,
              TypeMeta.ConvertPathToMemberMetaCollection(Browser.Subject, TypeMeta.GetTypeMetaFromObject(Browser.Subject), value, false, 0)
            );
        }
        catch
        {
          // A string that cannot be resolved resets the selection to an empty member chain on the
          // same subject instead of keeping the previous one.
          Browser.SelectedProperty =
            new PropertyGrid.PropertyPath(Browser.Subject, new MemberMetaCollection());
        }
      }
    }

    public object Subject
    {
      get
      {
        return Browser.Subject;
      }
      set
      {
        Browser.Subject = value;
      }
    }

    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Browser = new PropertyGrid();
      SuspendLayout();
      // 
      // Browser
      // 
      this.Browser.Dock = DockStyle.Fill;
      this.Browser.Location = new System.Drawing.Point(0, 25);
      this.Browser.Name = "Browser";
      this.Browser.Size = new System.Drawing.Size(279, 111);
      this.Browser.Subject = null;
      this.Browser.TabIndex = 0;
      this.Browser.SelectedPropertyChanged += new PropertyGrid.SelectedPropertyChangedEventHandler(_propertyBrowser_SelectedPropertyChanged);
      this.Controls.Add(Browser);
      this.Name = "PropertyPathSelector";
      this.Size = new System.Drawing.Size(279, 136);
      ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
