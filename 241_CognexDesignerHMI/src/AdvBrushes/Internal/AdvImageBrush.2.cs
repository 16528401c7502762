using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Resources;

using System;
using System.Runtime.Serialization;
using System.Windows.Media;

using Binding = System.Windows.Data.Binding;
using BindingMode = System.Windows.Data.BindingMode;

using PResources = Cognex.Designer.HMI.Properties.Resources;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
  /// <summary>
  /// Editable image fill whose settings are kept in plain fields for saving and pushed to a private
  /// copy of a display brush.
  /// </summary>
  [DataContract( Name = "AdvImageBrush" )]
  public class AdvImageBrush : BrushBase
  {
    private readonly ImageBrush brush;
    private AlignmentX alignmentX;
    private AlignmentY alignmentY;
    private string image;
    private double opacity;
    private Stretch stretch;
    private TileMode tileMode;

    public AdvImageBrush() :
      this( null )
    {
    }

    public AdvImageBrush( ImageBrush brush )
    {
      // The passed brush is cloned so later edits never change the caller's brush; without one, a
      // default image brush is used.
      this.brush = brush?.Clone() ?? new ImageBrush();

      // The fields start from the brush's values so the first setter call with an equal value
      // pushes nothing. The image path is not read back from the brush, so it starts empty.
      this.alignmentX = this.brush.AlignmentX;
      this.alignmentY = this.brush.AlignmentY;
      this.stretch = this.brush.Stretch;
      this.opacity = this.brush.Opacity;
      this.tileMode = this.brush.TileMode;
    }

    [Editable(false), Bindable, DataMember(), Category(typeof(PResources), "Appearance"), DisplayName(typeof(PResources), "AlignmentX")]
    public AlignmentX AlignmentX
    {
      get => this.alignmentX;
      set
      {
        if( this.SetBackingField( ref this.alignmentX, value ) )
        {
          // The value is copied to a local so the queued update applies the value set now, not a
          // later one.
          var alignX = this.alignmentX;
          // Setting the Dependency Property needs to be done in the UI thread.
          this.brush.Dispatcher.BeginInvoke( new Action( () => this.brush.AlignmentX = alignX ) );
        }
      }
    }

    [Editable(false), Bindable, DataMember(), Category(typeof(PResources), "Appearance"), DisplayName(typeof(PResources), "AlignmentY")]
    public AlignmentY AlignmentY
    {
      get => this.alignmentY;
      set
      {
        if( this.SetBackingField( ref this.alignmentY, value ) )
        {
          var alignY = this.alignmentY;
          // Setting the Dependency Property needs to be done in the UI thread.
          this.brush.Dispatcher.BeginInvoke( new Action( () => this.brush.AlignmentY = alignY ) );
        }
      }
    }

    [DataMember, Category( typeof( PResources ), "Appearance" ), Bindable]
    [DisplayName( typeof( PResources ), "ImageSource" ), Editable( false )]
    [TypeEditor( "Default", "Resource", typeof( ImageResourceComponent ) )]
    public string Image
    {
      get => this.image;
      set
      {
        if( this.SetBackingField( ref this.image, value ) )
        {
          this.image = value;
          // The image is loaded on the calling thread; only the assignment to the brush is queued.
          var imageSource = ImageCache.LoadImage( this.image );

          // Setting the Dependency Property needs to be done in the UI thread.
          this.brush.Dispatcher.BeginInvoke( new Action( () => this.brush.ImageSource = imageSource ) );
        }
      }
    }

    [Editable(false), Bindable, DataMember(), Category(typeof(PResources), "Appearance"), DisplayName(typeof(PResources), "Opacity")]
    public double Opacity
    {
      get => this.opacity;
      set
      {
        if( this.SetBackingField( ref this.opacity, value ) )
        {
          var opacity = this.opacity;

          // Setting the Dependency Property needs to be done in the UI thread.
          this.brush.Dispatcher.BeginInvoke( new Action( () => this.brush.Opacity = opacity ) );
        }
      }
    }

    [Editable(false), Bindable, DataMember(), Category(typeof(PResources), "Appearance"), DisplayName(typeof(PResources), "Stretch")]
    public Stretch Stretch
    {
      get => this.stretch;
      set
      {
        if( this.SetBackingField( ref this.stretch, value ) )
        {
          var stretch = this.stretch;

          // Setting the Dependency Property needs to be done in the UI thread.
          this.brush.Dispatcher.BeginInvoke( new Action( () => this.brush.Stretch = stretch ) );
        }
      }
    }

    [Editable(false), Bindable, DataMember(), Category(typeof(PResources), "Appearance"), DisplayName(typeof(PResources), "TileMode")]
    public TileMode TileMode
    {
      get => this.tileMode;
      set
      {
        if( this.SetBackingField( ref this.tileMode, value ) )
        {
          var tileMode = this.tileMode;

          // Setting the Dependency Property needs to be done in the UI thread.
          this.brush.Dispatcher.BeginInvoke( new Action( () => this.brush.TileMode = tileMode ) );
        }
      }
    }

    /// <summary>
    /// The clone copies the display brush, which may still be waiting on queued updates, and then
    /// sets the fields and the image path, which reloads the image from the cache.
    /// </summary>
    protected override BrushBase CreateClone() => new AdvImageBrush( this.brush ) { AlignmentX = this.alignmentX, AlignmentY = this.alignmentY, Image = this.image, Opacity = this.opacity, Stretch = this.stretch, TileMode = this.tileMode };
    protected override string GetName() => PResources.ImageBrush;
    protected override Brush GetInternalBrush() => this.brush;
  }
}
