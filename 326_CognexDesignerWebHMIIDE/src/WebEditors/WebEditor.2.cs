/*
 * Drives a page editor shown in a browser-hosted view. The adapter supplies the native control and
 * raises NativeViewInitialized, after which Init fetches the CogSocket server. Most methods then
 * send a named command, its arguments and the page GUID through server.Post. Setters and actions
 * ignore what Post returns, while queries cast it to Task<object[]>, block on Result and convert
 * element 0, falling back to a default on failure. The Page setter and Add/RemoveEventHandlers
 * keep the editor subscribed to every element of the current page, including group children, and
 * each change is forwarded as SetControlPropertyJSON.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors.UIAutomation;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Utils;
using Cognex.Designer.Remote.Interfaces;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
  public class WebEditor : UserControl, IWebEditor, IDisposable
  {
    #region Constructors

    /// <summary>
    /// In design mode the constructor returns before anything is created, so every field stays
    /// null. Otherwise it creates the adapter and keeps its control for SetContent. Init waits
    /// until the adapter raises NativeViewInitialized, because the connector and server are fetched
    /// only then.
    /// </summary>
    public WebEditor()
    {
      if ( DesignerProperties.GetIsInDesignMode( this ) )
      {
        return;
      }

      _weakEventFactory = Cognex.ServiceLocator.Locator.Current.GetInstance<IWeakEventFactory>();

      _adapter = new IEAdapter();

      _adapter.ConsoleMessage += OnWebEditorConsoleMessage;

      _control = _adapter.Control;

      // When the adapter's control is the automation element, that element gets the adapter here,
      // the server in Init and the page ID in the Page setter. Its automation peer is built from
      // these three values.
      if ( _control is CustomAutomationUIElement automationUIElement )
      {
        _automationUIElement = automationUIElement;
        _automationUIElement.Adapter = _adapter;
      }

      _adapter.NativeViewInitialized += Init;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Runs on NativeViewInitialized and returns early once Dispose has cleared the adapter. The
    /// connector's Started event is relayed as StartupCompleted. If no server is registered, an
    /// error is logged and _server stays null; that null is also handed to the automation element.
    /// </summary>
    private void Init( object sender, EventArgs e )
    {
      if ( _adapter == null )
      {
        return;
      }

      var documentManager = Cognex.ServiceLocator.Locator.Current.GetInstance<IDocumentManager>();

      _editorToJsConnector = new EditorToJSConnector( this, documentManager, null );
      _editorToJsConnector.Started += OnStartupCompleted;

      _server = Cognex.ServiceLocator.Locator.Current.GetInstance<ICogSocketServer>();

      if ( _server == null )
      {
        _logger.Error( "CogSocket server not available for WebHMI <-> GUI communication (editor)." );
      }

      if ( _automationUIElement != null )
      {
        _automationUIElement.Server = _server;
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Every Post carries this as its last argument; it is null while no page is set.
    /// </summary>
    private string PageId => _page?.GUID;

    //
    //   Summary:
    //     Property for the editor-to-js connector which facilitates the exchange of data
    //     for this editor.
    public EditorToJSConnector EditorToJsConnector => _editorToJsConnector;

    public Uri Source
    {
      get => _adapter.Source;
      set => _adapter.Source = value;
    }

    /// <summary>
    /// Handlers move from the old page's elements to the new page's, so only elements of the
    /// current page push changes into this editor. Setting null, as Dispose does, only
    /// unsubscribes. The automation element's page ID is refreshed afterwards in every case.
    /// </summary>
    public WebPage Page
    {
      get => _page;
      set
      {
        if ( _page != null )
        {
          foreach ( var webElement in _page.WebElements )
          {
            RemoveEventHandlers( webElement );
          }
        }

        _page = value;

        if ( _page != null )
        {
          foreach ( var webElement in _page.WebElements )
          {
            AddEventHandlers( webElement );
          }
        }

        if ( _automationUIElement != null )
        {
          _automationUIElement.PageID = PageId;
        }
      }
    }

    /// <summary>
    /// Removes both subscriptions made by AddEventHandlers, then recurses into the IWebElement
    /// children of a container, so nested groups are unhooked at any depth. The two methods must
    /// stay symmetric.
    /// </summary>
    public void RemoveEventHandlers( IWebElement webElement )
    {
      _weakEventFactory.RemoveHandler<INotifyPropertyChanged, PropertyChangedEventArgs>(
        webElement, nameof( webElement.PropertyChanged ), OnElementPropertyChanged );
      _weakEventFactory.RemoveHandler<Handle, NameChangedEventArgs>( webElement.Handle,
                                                                     nameof( Handle.NameChanged ), OnElementNameChanged );

      // For group child controls stop listening on name change

      if ( !( webElement is ProjectComponentContainer parent ) )
      {
        return;
      }

      foreach ( var child in parent.ChildComponents.OfType<IWebElement>() )
      {
        RemoveEventHandlers( child );
      }
    }

    /// <summary>
    /// Subscribes the element's PropertyChanged and its Handle's NameChanged, then recurses into
    /// IWebElement children of containers. CreateControl, LoadControls and the Page setter call it;
    /// DeleteControls and the Page setter undo it.
    /// </summary>
    public void AddEventHandlers( IWebElement webElement )
    {
      _weakEventFactory.AddHandler<INotifyPropertyChanged, PropertyChangedEventArgs>( webElement,
                                                                                      nameof( webElement.PropertyChanged ), OnElementPropertyChanged );
      _weakEventFactory.AddHandler<Handle, NameChangedEventArgs>( webElement.Handle,
                                                                  nameof( Handle.NameChanged ), OnElementNameChanged );

      // For group child controls start listening on name change

      if ( !( webElement is ProjectComponentContainer parent ) )
      {
        return;
      }

      foreach ( var child in parent.ChildComponents.OfType<IWebElement>() )
      {
        AddEventHandlers( child );
      }
    }

    public IWebEditorAdapter Adapter => _adapter;

    /// <summary>
    /// Write-only: the value is only sent to the page, never read back.
    /// </summary>
    public bool Enabled
    {
      set
      {
        try
        {
          _server.Post( "SetEditorEnabled", new object[] { value }, PageId );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to enable editor in WebHMI editor." );
        }
      }
    }

    public bool ShowGrid
    {
      get
      {
        try
        {
          // Result blocks the caller until the page answers, and element 0 of the answer is the
          // value. Any failure, including a result of another type, is logged and yields false.
          return Convert.ToBoolean( ( (Task<object[]>)_server.Post( "GetGridVisible", new object[0], PageId ) ).Result[0] );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to query grid visibility in WebHMI editor." );
          return false;
        }
      }
      set
      {
        try
        {
          _server.Post( "SetGridVisible", new object[] { value }, PageId );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to change grid visibility in WebHMI editor." );
        }
      }
    }

    private int GridSize
    {
      get
      {
        // Callers get 5 when the query fails.
        var size = 5;

        try
        {
          // Unlike ShowGrid, this query passes null instead of an empty argument array.
          size = Convert.ToInt32( ( (Task<object[]>)_server.Post( "GetGridSize", null, PageId ) ).Result[0] );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to get grid size in WebHMI editor." );
        }

        return size;
      }
      set
      {
        try
        {
          _server.Post( "SetGridSize", new object[] { value }, PageId );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to set grid size in WebHMI editor." );
        }
      }
    }

    private bool ContextMenuVisible
    {
      get
      {
        // False is the fallback when the query fails.
        var isVisible = false;
        try
        {
          isVisible = Convert.ToBoolean( ( (Task<object[]>)_server.Post( "GetContextMenuVisible", null, PageId ) ).Result[0] );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to query context menu visibility in WebHMI editor." );
        }

        return isVisible;
      }
      set
      {
        try
        {
          _server.Post( "SetContextMenuVisible", new object[] { value }, PageId );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to set context menu visibility in WebHMI editor." );
        }
      }
    }

    private bool RenameBoxVisible
    {
      // Read-only; false when the query fails.
      get
      {
        var renameBoxVisible = false;
        try
        {
          renameBoxVisible = Convert.ToBoolean( ( (Task<object[]>)_server.Post( "GetRenameBoxVisible", null, PageId ) ).Result[0] );
        }
        catch ( Exception )
        {
          _logger.Info( "Unable to get Rename Box visibility in WebHMI editor." );
        }

        return renameBoxVisible;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Assigns the adapter's control only when it is not already the content, so repeated calls
    /// leave Content untouched.
    /// </summary>
    public void SetContent()
    {
      if ( !ReferenceEquals( Content, _control ) )
      {
        Content = _control;
      }
    }

    /// <summary>
    /// Sends GUID, short name, TypeName attribute value, location cast to int and parent GUID. The
    /// cast truncates, so X 10.7 is sent as 10. Handlers are attached and WebElementAdded is raised
    /// only if Post does not throw.
    /// </summary>
    public void CreateControl( IWebElement element, Point location, string parentGuid )
    {
      try
      {
        _server.Post( "CreateControl", new object[]
        {
          element.GUID,
          element.Handle.ShortName,
          GetTypeName( element.GetType() ),
          (int)location.X,
          (int)location.Y,
          parentGuid
        }, PageId );
        AddEventHandlers( element );
        WebElementAdded?.Invoke( this, new WebElementAddedEventArgs( element ) );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to create control in WebHMI editor." );
      }
    }

    public void LoadControl( WebElement webElement, Point offset )
    {
      LoadControls( new IWebElement[] { webElement }, offset );
    }

    /// <summary>
    /// Each element is unlocked only for the Move call and then gets its previous IsLocked value
    /// back. Move receives the offset's X and Y before the elements are loaded.
    /// </summary>
    public void LoadControls( IWebElement[] webElements, Point offset )
    {
      foreach ( var webElement in webElements )
      {
        var isLocked = webElement.IsLocked;
        webElement.IsLocked = false;
        webElement.Move( offset.X, offset.Y );
        webElement.IsLocked = isLocked;
      }

      LoadControls( webElements );
    }

    public void LoadControl( WebElement element )
    {
      LoadControls( new IWebElement[] { element } );
    }

    public void LoadControls( IWebElement[] elements )
    {
      try
      {
        // Each element becomes serialized project content with CR and LF removed, one string per
        // element.
        var JSONs = elements.Select( element => ObjectSerialization.Serialize( ProjectContentFactories.ToContent( element, null, true ) ).Replace( "\r", "" ).Replace( "\n", "" ) ?? "" ).ToArray();
        // Parallel to JSONs: the parent's GUID when the parent is a web element, otherwise null.
        // For example, a button inside a group and a top-level label give [groupGuid, null].
        var guids = elements.Select( element => ( element.Parent as IWebElement )?.GUID ).ToArray();
        // Both arrays go in a single call, and handlers are attached only if it did not throw.
        _server.Post( "LoadControlsFromJSON", new object[] { JSONs, guids }, PageId );
        foreach ( var element in elements )
        {
          AddEventHandlers( element );
        }
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to load controls in WebHMI editor" );
      }
    }

    public void DeleteControl( IWebElement webElement )
    {
      DeleteControls( new[] { webElement } );
    }

    /// <summary>
    /// Raises WebElementRemoved and drops handlers for every element before the single
    /// DeleteControls Post. Listeners therefore see the removal even if Post then throws.
    /// Exceptions from Post reach the caller.
    /// </summary>
    public void DeleteControls( IWebElement[] webElements )
    {
      foreach ( var element in webElements )
      {
        OnWebElementRemoved( element );
        RemoveEventHandlers( element );
      }

      var guids = webElements.Select( webElement => webElement.GUID ).ToArray();
      _server.Post( "DeleteControls", new object[] { guids }, PageId );
    }

    public void ChangeControlParent( string guid, string newParentGuid )
    {
      try
      {
        _server.Post( "ChangeControlParent", new object[] { guid, newParentGuid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to change control's parent in WebHMI editor." );
      }
    }

    public void SetControlProperty( string guid, string propertyName, object value )
    {
      try
      {
        // The value goes through SerializeToJSON, so the page receives escaped JSON text. Failures
        // are logged with the property name.
        _server.Post( "SetControlPropertyJSON", new object[] { guid, propertyName, SerializeToJSON( value ) }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to set control property in WebHMI: " + propertyName );
      }
    }

    public void RefreshEmbeddedPages()
    {
      try
      {
        _server.Post( "RefreshEmbeddedPages", null, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to refresh embedded pages in WebHMI editor." );
      }
    }

    public object GetControlProperty( string guid, PropertyInfo prop )
    {
      // GetControlPropertyInternal returns an empty string, not null, on failure, so the check
      // below treats an empty string as a failed call.
      var serializedJSON = GetControlPropertyInternal( guid, prop.Name );

      if ( string.IsNullOrEmpty( serializedJSON ) )
      {
        return null;
      }

      // DeserializeObject yields an untyped value. For enum properties it is replaced by
      // StringUtil.FirstCharToUpper applied to its string form, so callers receive a string, not
      // an enum instance.
      var property = _serializer.DeserializeObject( serializedJSON );
      if ( prop.PropertyType.IsEnum )
        property = StringUtil.FirstCharToUpper( property.ToString() );

      return property;
    }

    /// <summary>
    /// Deserializes the answer straight into T; exceptions from Deserialize are not caught here,
    /// unlike in GetPageProperty&lt;T&gt;.
    /// </summary>
    public T GetControlProperty<T>( string guid, string propertyName )
    {
      var serializedJSON = GetControlPropertyInternal( guid, propertyName );

      if ( serializedJSON != null )
      {
        return _serializer.Deserialize<T>( serializedJSON);
      }
      else
      {
        return default(T);
      }

    }

    public void SetPageProperty( string propertyName, object value )
    {
      try
      {
        _server.Post( "SetPagePropertyJSON", new object[] { propertyName, SerializeToJSON( value ) }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to set page property in WebHMI editor: " + propertyName );
      }
    }

    /// <summary>
    /// Any failure, including a deserialization error, returns default(T) without logging.
    /// </summary>
    public T GetPageProperty<T>( string propertyName )
    {
      try
      {
        var serializedJSON = Convert.ToString( ( (Task<object[]>)_server.Post( "GetPagePropertyJSON", new object[] { propertyName }, PageId ) ).Result[0] );
        return _serializer.Deserialize<T>( serializedJSON  );
      }
      catch
      {
        return default( T );
      }
    }

    public void GoToElement( string guid )
    {
      try
      {
        // Sends ZoomToControl for the given GUID.
        _server.Post( "ZoomToControl", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to zoom to control in WebHMI editor." );
      }
    }

    public void SelectControl( string guid )
    {
      try
      {
        _server.Post( "AddToSelection", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to select control in WebHMI editor." );
      }
    }

    public void SelectControls( string[] guids )
    {
      try
      {
        // The whole GUID array goes in one call rather than one call per control.
        _server.Post( "AddToSelectionMultiple", new object[] { guids }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to select control in WebHMI editor." );
      }
    }

    public void DeselectControl( string guid )
    {
      try
      {
        _server.Post( "RemoveFromSelection", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to deselect control in WebHMI editor." );
      }
    }

    public void ClearSelection()
    {
      try
      {
        _server.Post( "ClearSelection", null, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to clear selection in WebHMI editor." );
      }
    }

    /// <summary>
    /// A failed query reads as not selected.
    /// </summary>
    public bool IsControlSelected( string guid )
    {
      try
      {
        return Convert.ToBoolean( ( (Task<object[]>)_server.Post( "IsControlSelected", new object[] { guid }, PageId ) ).Result[0] );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to query control selected in WebHMI editor." );
        return false;
      }
    }

    public void ExecuteCopyToClipboard( string guid )
    {
      try
      {
        _server.Post( "CopyControlContent", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to copy to clipboard in WebHMI editor." );
      }
    }

    public void ExecuteCutToClipboard( string guid )
    {
      try
      {
        _server.Post( "CutControlContent", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to cut to clipboard in WebHMI editor." );
      }
    }

    public void ExecutePaste( string guid )
    {
      try
      {
        _server.Post( "PasteControlContent", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to paste from clipboard in WebHMI editor." );
      }
    }

    /// <summary>
    /// Returns 0 when the query fails.
    /// </summary>
    public int GetZIndex( string guid )
    {
      var index = 0;

      try
      {
        index = Convert.ToInt32( ( (Task<object[]>)_server.Post( "GetControlZIndex", new object[] { guid }, PageId ) ).Result[0] );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to get control's Z index in WebHMI editor." );
      }

      return index;
    }

    /// <summary>
    /// Returns false when the query fails.
    /// </summary>
    public bool IsGroupInEditMode( string guid )
    {
      var editMode = false;

      try
      {
        editMode = Convert.ToBoolean( ( (Task<object[]>)_server.Post( "IsGroupInEditMode", new object[] { guid }, PageId ) ).Result[0] );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to retrieve group info in WebHMI editor." );
      }

      return editMode;
    }

    public void SetZIndex( string guid, int index )
    {
      try
      {
        _server.Post( "SetControlZIndex", new object[] { guid, index }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to set control's Z index in WebHMI editor." );
      }
    }

    public void SetZIndices( string[] guids, int[] indices )
    {
      try
      {
        // Both arrays are sent together in one SetControlsZIndex call.
        _server.Post( "SetControlsZIndex", new object[] { guids, indices }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to set control's Z index in WebHMI editor." );
      }
    }

    public void BringForward( string guid )
    {
      try
      {
        _server.Post( "BringControlForward", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to bring control forward in WebHMI editor." );
      }
    }

    public void SendBackward( string guid )
    {
      try
      {
        _server.Post( "SendControlBackward", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to send control backward in WebHMI editor." );
      }
    }

    public void BringToTop( string guid )
    {
      try
      {
        _server.Post( "BringControlToTop", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to bring control to top in WebHMI editor." );
      }
    }

    public void SendToBottom( string guid )
    {
      try
      {
        _server.Post( "SendControlToBottom", new object[] { guid }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to send control to bottom in WebHMI editor." );
      }
    }
    #endregion // Public Methods

    #region Events

    public event EventHandler<WebElementRemovedEventArgs> WebElementRemoved;
    public event EventHandler<WebElementAddedEventArgs> WebElementAdded;
    /// <summary>
    /// Raised by OnStartupCompleted with the connector's sender and arguments.
    /// </summary>
    public event EventHandler StartupCompleted;
    /// <summary>
    /// Raised only through OnZoomChanged, always with a null sender.
    /// </summary>
    public event EventHandler<ZoomChangedEventArgs> ZoomChanged;
    #endregion

    #region Public Methods

    /// <summary>
    /// The connector is unhooked first. Page = null then strips every element handler through the
    /// setter, and Content is cleared. The adapter's events are removed before it is disposed and
    /// set to null.
    /// </summary>
    public void Dispose()
    {
      if ( _editorToJsConnector != null )
      {
        _editorToJsConnector.Started -= OnStartupCompleted;
        _editorToJsConnector = null;
      }

      Page = null;
      Content = null;
      _adapter.NativeViewInitialized -= Init;
      _adapter.ConsoleMessage -= OnWebEditorConsoleMessage;
      _adapter.Dispose();
      _adapter = null;
    }

    #endregion

    #region Methods

    public void ZoomIn()
    {
      try
      {
        _server.Post( "ZoomIn", null, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to zoom in in WebHMI editor." );
      }
    }

    public void ZoomOut()
    {
      try
      {
        _server.Post( "ZoomOut", null, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to zoom out in WebHMI editor." );
      }
    }

    public void ZoomToFit()
    {
      try
      {
        _server.Post( "ZoomToFit", null, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to zoom to fit in WebHMI editor." );
      }
    }

    public void ZoomTo100Percent()
    {
      try
      {
        _server.Post( "ZoomTo100Percent", null, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to zoom to 100% in WebHMI editor." );
      }
    }

    public void SetZoomIndex( int index )
    {
      try
      {
        _server.Post( "SetZoomIndex", new object[] { index }, PageId );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to set zoom index in WebHMI editor." );
      }
    }

    /// <summary>
    /// Returns 1.0 when the query fails.
    /// </summary>
    public double GetZoomValue()
    {
      var level = 1.0;

      try
      {
        level = Convert.ToDouble( ( (Task<object[]>)_server.Post( "GetZoomLevel", null, PageId ) ).Result[0] );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to get zoom level in WebHMI editor." );
      }

      return level;
    }

    /// <summary>
    /// Public entry point for zoom updates, which are raised as ZoomChanged. The sender is null, so
    /// handlers must not rely on it.
    /// </summary>
    public void OnZoomChanged( double level, int index )
    {
      ZoomChanged?.Invoke( null, new ZoomChangedEventArgs( level, index ) );
    }
    #endregion

    #region Private Methods

    private string GetControlPropertyInternal( string guid, string propertyName )
    {
      var serializedJSON = "";

      try
      {
        // Convert.ToString turns a null answer into an empty string as well, so null never comes
        // back from here.
        serializedJSON = Convert.ToString( ( (Task<object[]>)_server.Post( "GetControlPropertyJSON", new object[] { guid, propertyName }, PageId ) ).Result[0] );
      }
      catch ( Exception )
      {
        _logger.Info( "Unable to get control property in WebHMI editor: " + propertyName );
      }

      return serializedJSON;
    }

    /// <summary>
    /// Removes line breaks, then doubles each backslash and puts a backslash before each single
    /// quote. Doubling runs first so the backslashes added before quotes are not doubled again. For
    /// example, it's serializes to "it's" and is sent as "it\'s", while C:\d serializes to "C:\\d"
    /// and is sent as "C:\\\\d".
    /// </summary>
    private string SerializeToJSON( object value )
    {
      return _serializer.SerializeObject( value ).Replace( "\n", "" ).Replace( "\r", "" ).Replace( @"\", @"\\" ).Replace( "'", @"\'" );
    }

    private void OnWebEditorConsoleMessage( object sender, JSMethodArgs e )
    {
    }

    /// <summary>
    /// Attribute.GetCustomAttributes on a type also searches base classes, so an inherited
    /// TypeNameAttribute counts. Without one, an empty string is sent.
    /// </summary>
    private static string GetTypeName( Type type )
    {
      var typeNameAttr = Attribute.GetCustomAttributes( type ).OfType<TypeNameAttribute>().FirstOrDefault();

      if ( typeNameAttr == null )
      {
        return "";
      }

      return typeNameAttr.TypeName;
    }

    /// <summary>
    /// Looks the changed name up among the sender's component-model properties and reads its
    /// current value, so the value sent is the one at handling time. Names without a matching
    /// descriptor are dropped.
    /// </summary>
    private void OnElementPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      var propertyDescriptor = TypeDescriptor.GetProperties( sender )[e.PropertyName];
      if ( propertyDescriptor == null ) return;

      var value = propertyDescriptor.GetValue( sender );
      SetControlProperty( ( (IWebElement)sender ).GUID, e.PropertyName, value );
    }

    private void OnElementNameChanged( object sender, NameChangedEventArgs e )
    {
      // The sender is the element's Handle. Register.GetComponent maps its Ptr back to the element
      // for the GUID, and the handle's ShortName is sent as the Name property.
      SetControlProperty( ( (IWebElement)Register.GetComponent( ( (Handle)sender ).Ptr ) ).GUID, "Name", ( (Handle)sender ).ShortName );
    }

    private void OnWebElementRemoved( IWebElement e )
    {
      WebElementRemoved?.Invoke( null, new WebElementRemovedEventArgs( e ) );
    }

    private void OnStartupCompleted( object sender, EventArgs args )
    {
      StartupCompleted?.Invoke( sender, args );
    }
    #endregion

    #region Private Fields

    /// <summary>
    /// Static, so one serializer is shared by every editor instance.
    /// </summary>
    private static readonly DefaultJsonSerializer _serializer  = new DefaultJsonSerializer();
    private static readonly ILogger _logger = LogManager.GetLogger( typeof( WebEditor ) );

    /// <summary>
    /// Assigned only in the constructor, and left null in design mode.
    /// </summary>
    private readonly IWeakEventFactory _weakEventFactory;

    private WebPage _page;
    private EditorToJSConnector _editorToJsConnector;
    private IWebEditorAdapter _adapter;
    private CustomAutomationUIElement _automationUIElement;
    /// <summary>
    /// Assigned in Init; it stays null when no server is registered.
    /// </summary>
    private ICogSocketServer _server;
    /// <summary>
    /// The adapter's native view, kept from construction so SetContent can place it as Content.
    /// </summary>
    private UIElement _control;
    #endregion
  }
}
