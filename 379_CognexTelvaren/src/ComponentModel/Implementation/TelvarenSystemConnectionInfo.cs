/*
 * Holds one system's connection settings plus a display name and model, and lets that record
 * appear as a list item. CreateView builds a list item view whose text is the display name and
 * whose icon comes from the system type that the application's system manager resolves for this
 * record. The same lookup runs again whenever the view's client bounds change, and SystemType
 * performs it on demand. GetService answers only for types this object itself implements.
 */
using System;
using System.Xml.Serialization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Serialization.Xml;
using Cognex.Telvaren.Serialization.Telvaren;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
  public class TelvarenSystemConnectionInfo : TelvarenConnectionParameters, ITelvarenServiceProvider, ITelvarenViewService
  {
    public TelvarenSystemConnectionInfo()
    {
      // Clear blanks every string, so ToString's Length checks start from empty strings rather
      // than null.
      Clear();
    }

    public TelvarenSystemConnectionInfo(
      string displayName,
      string address,
      string username,
      string password,
      string model) : base(address, username, password)
    {
      DisplayName = displayName;
      Model = model;
    }


    public TelvarenSystemConnectionInfo(TelvarenSystemConnectionInfo other)
    {
      CopyFrom(other);
    }

    /// <summary>
    /// Prefers the display name, then the address, and falls back to "&lt;&gt;" when both are
    /// empty.
    /// </summary>
    public override string ToString()
    {
      if (DisplayName.Length > 0)
        return DisplayName;
      if (Address.Length > 0)
        return Address;
      return "<>";
    }

    public void Clear()
    {
      Address = "";
      DisplayName = "";
      Username = "";
      Password = "";
      Model = "";
    }

    public void CopyFrom(TelvarenSystemConnectionInfo other)
    {
      DisplayName = other.DisplayName;
      Address = other.Address;
      Username = other.Username;
      Password = other.Password;
      Model = other.Model;
    }

    // The display name for this system
    private string _displayName;
    public string DisplayName
    {
      get { return _displayName; }
      // Null is stored as an empty string, which keeps ToString's DisplayName.Length check from
      // failing.
      set { _displayName = value == null ? "" : value; }
    }

    // The model of the system; null is forced to ""
    private string _model;
    public string Model
    {
      get { return _model; }
      set { _model = value == null ? "" : value; }
    }

    [TelvarenNonSerialized, XmlIgnore]
    public ITelvarenNamedItem[] AvailableViews
    {
      get
      {
        // A new array holding the single list view name is built on each read.
        return new ITelvarenNamedItem[] { new TelvarenNamedItem("SystemViewForList", null, null) };
      }
    }

    [TelvarenNonSerialized, XmlIgnore]
    public ITelvarenSystemTypeInformation SystemType
    {
      get
      {
        ITelvarenSystemTypeInformation systemType = null;
        // A system manager is obtained and disposed on every read; the result may be null, as the
        // null check in CreateView allows.
        using (ITelvarenSystemManager systemManager = TelvarenApplication.GetSystemManager())
        {
          systemType = systemManager.GetSystemType(this);
        }
        return systemType;
      }
    }

    public ITelvarenView CreateView(string browseName)
    {
      TelvarenListItemView view = new TelvarenListItemView(null);
      view.Text = DisplayName;
      using (ITelvarenSystemManager systemManager = TelvarenApplication.GetSystemManager())
      {
        TelvarenPixelFormat desiredPixelFormat = TelvarenPixelFormat.BGRA8;
        ITelvarenSystemTypeInformation systemType = systemManager.GetSystemType(this);
        if (systemType != null)
        {
          // The icon is requested at size (0,0) in BGRA8; when no system type is found, the view
          // gets no icon.
          view.Icon = systemType.GetSystemIcon(new TelvarenVector2F(0, 0), desiredPixelFormat);
        }
      }
      view.Content = this;
      // The subscription keeps the icon refreshed for the view's lifetime; the handler repeats the
      // same lookup.
      view.ClientBoundsChanged += new EventHandler(this.ViewSizeChanged);
      return view;
    }

    private void ViewSizeChanged(object sender, EventArgs e)
    {
      TelvarenListItemView view = sender as TelvarenListItemView;
      if (view != null)
      {
        using (ITelvarenSystemManager systemManager = TelvarenApplication.GetSystemManager())
        {
          TelvarenPixelFormat desiredPixelFormat = TelvarenPixelFormat.BGRA8;
          ITelvarenSystemTypeInformation systemType = systemManager.GetSystemType(this);
          if (systemType != null)
          {
            view.Icon = systemType.GetSystemIcon(new TelvarenVector2F(0, 0), desiredPixelFormat);
          }
        }
      }
    }

    public event EventHandler AvailableViewsChanged;
    protected void OnAvailableViewsChanged()
    {
      if (AvailableViewsChanged != null)
      {
        AvailableViewsChanged(this, EventArgs.Empty);
      }
    }

    public virtual object GetService(Type serviceType)
    {
      // Returns this object for any requested type it can be assigned to, such as
      // ITelvarenViewService or a base class, and null for every other type.
      if (serviceType.IsAssignableFrom(this.GetType()))
      {
        return this;
      }
      return null;
    }

    public event EventHandler ServicesChanged;
    protected void OnServicesChanged()
    {
      if (ServicesChanged != null)
      {
        ServicesChanged(this, EventArgs.Empty);
      }
    }
  }
}
