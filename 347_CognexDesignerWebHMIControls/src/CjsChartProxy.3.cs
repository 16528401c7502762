/*
 * Abstract base for chart controls that holds the shared chart settings: the visible columns, the
 * DataSet content, the legend flag and the font color. Every property follows the same pattern. It
 * stores the value in a private field, compares the new value with the old one, and calls
 * NotifyChange with the property name only when they differ. Content is also published as a tag
 * reference. FontColor is virtual, so subclasses can replace its behaviour.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls;
// base class for chart proxy
[Category("parse_error")]
[DisplayName("parse_error")]
[Description(typeof(ControlResources), nameof(ControlResources.CjsChartProxy_Description))]
[TypeName("CjsChart")]
public abstract class CjsChartProxy : CjsControlBaseProxy
{
   private string _columnsToDisplay;
   private DataSet _content;
   private bool _showLegend;
   private CjsColor _FontColor;

   // Constructor
   protected CjsChartProxy() : base()
   {}

   #region Public Properties

   [Category(typeof(ControlResources), nameof(ControlResources.CjsChartProxy_Props_VisibleColumns_Category))]
   [DisplayName("Visible Columns")]
   [Editable(false)]
   [Bindable]
   [Saved]
   public string VisibleColumns
   {
      get { return _columnsToDisplay; }
      set
      {
         // String != is an ordinal content comparison, so assigning the same column list again
         // causes no notification.
         if (value != _columnsToDisplay)
         {
            _columnsToDisplay = value;
            NotifyChange(nameof(VisibleColumns));
         }
      }
   }

   [Category(typeof(ControlResources), nameof(ControlResources.CjsChartProxy_Props_Content_Category))]
   [DisplayName("Content")]
   [TypeEditor("webhmi_disabled")]
   [Editable(false)]
   [Published(TagCreationOption.Reference)]
   [Bindable]
   [Saved]
   public DataSet Content
   {
      get { return _content; }
      set
      {
         // Static Equals handles null on either side and otherwise defers to DataSet's own Equals.
         // Whether an equal but distinct DataSet skips the notification therefore depends on that
         // method.
         if (!Equals(value, _content))
         {
            _content = value;
            NotifyChange(nameof(Content));
         }
      }
   }

   [Category(typeof(ControlResources), nameof(ControlResources.CjsChartProxy_Props_ShowLegend_Category))]
   [DisplayName("Show Legends")]
   [Editable(false)]
   [Saved]
   [Bindable]
   public bool ShowLegend
   {
      get { return _showLegend; }
      set
      {
         if (value != _showLegend)
         {
            _showLegend = value;
            NotifyChange(nameof(ShowLegend));
         }
      }
   }

   [Category(typeof(ControlResources), nameof(ControlResources.CjsChartProxy_Props_FontColor_Category))]
   [DisplayName("Font Color")]
   [Editable(false)]
   [Saved]
   [Bindable]
   public virtual CjsColor FontColor
   {
      get { return _FontColor; }
      set
      {
         // A subclass that overrides FontColor skips this check and notification unless it calls
         // the base setter.
         if (!Equals(value, _FontColor))
         {
            _FontColor = value;
            NotifyChange(nameof(FontColor));
         }
      }
   }
   #endregion
}
