/*
 * Keeps a list of generated control proxies and places them as a group: each new control starts at
 * the origin with a fixed 120 by 40 size, and the Margin and AbsoluteLocation setters shift every
 * held control together. Tag bindings go through AddBinding, which drops empty expressions and
 * skips a null control or an empty property name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;
using Cognex.Designer.WebHMI.Controls;
using Cognex.InSight.Cell;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
  public abstract class CjsControlProxyWrapperBase
  {
    protected const double ControlBaseWidth = 120;
    protected const double ControlBaseHeight = 40;
    private readonly List<CjsControlBaseProxy> _controlProxies;
    private double _margin;
    private Point _absoluteLocation;

    /// <summary>
    /// Bounding-box width, from the leftmost X to the furthest right edge; e.g. controls at X=10
    /// and X=50, each 120 wide, give 170-10=160. With no controls, Max throws
    /// InvalidOperationException.
    /// </summary>
    public double Width => _controlProxies.Max(c => c.X + c.Width) - _controlProxies.Min(c => c.X);
    public double Height => _controlProxies.Max(c => c.Y + c.Height) - _controlProxies.Min(c => c.Y);

    public double Margin {
      get => _margin;
      // Undoes the old offset before applying the new one, so changing the margin from 5 to 8
      // moves each control by a net +3 on both axes.
      set {
        AddToLocation(-_margin, -_margin);
        _margin = value;
        AddToLocation(_margin, _margin);
      }
    }

    public Point AbsoluteLocation
    {
      get => _absoluteLocation;
      // Same undo-then-apply shift as Margin. Controls added later start at 0,0 and get no offset
      // until Margin or AbsoluteLocation is set again.
      set {
        AddToLocation(-_absoluteLocation.X, -_absoluteLocation.Y);
        _absoluteLocation = value;
        AddToLocation(_absoluteLocation.X, _absoluteLocation.Y);
      }
    }

    /// <summary>
    /// Returns null and registers nothing when the generator or the cell is null.
    /// </summary>
    protected CjsControlBaseProxy CreateControl(ICjsControlProxyGenerator generator, SolmetorCell cell, WebPage page)
    {
      CjsControlBaseProxy control = null;
      if (generator != null && cell != null)
      {
        control = (CjsControlBaseProxy) generator.GetControl(cell, page);
        SetupControl(control);
      }
      return control;
    }

    /// <summary>
    /// Overwrites any size and position the generator set, then adds the control to the list that
    /// Width, Height and the location shifts work on.
    /// </summary>
    protected void SetupControl(CjsControlBaseProxy control)
    {
      if (control != null)
      {
        control.Height = ControlBaseHeight;
        control.Width = ControlBaseWidth;
        control.X = 0;
        control.Y = 0;
        _controlProxies.Add(control);
      }
    }

    protected void AddBinding(string expression, CjsControlBaseProxy control, string propertyName)
    {
      if (string.IsNullOrEmpty(expression))
      {
        return;
      }

      var expressionData = new ExpressionData {Expression = expression};
      if (control != null && !string.IsNullOrEmpty(propertyName))
      {
        control.AddBinding(propertyName, expressionData);
      }
    }

    /// <summary>
    /// Wraps the tag name in the cell's named-tag prefix format to make the binding expression.
    /// </summary>
    protected virtual void CreateBinding(string tagName, CjsControlBaseProxy control, string propertyName)
    {
      AddBinding(string.Format(SolmetorCell.NamedTagPrefixFormat, tagName), control, propertyName);
    }

    protected CjsControlProxyWrapperBase()
    {
      _controlProxies = new List<CjsControlBaseProxy>();
    }

    private void AddToLocation(double x, double y)
    {
      foreach (var controlProxy in _controlProxies)
      {
        controlProxy.X += x;
        controlProxy.Y += y;
      }
    }
  }

    /// <summary>
    /// A wrapper of one control made by a generator from a cell; binding a tag binds the generator's
    /// binding property of that control.
    /// </summary>
    public abstract class CjsSingleControlProxyWrapperBase : CjsControlProxyWrapperBase
    {
        private readonly ICjsControlProxyGenerator _generator;

        protected CjsSingleControlProxyWrapperBase()
        {
        }

        /// <summary>Makes the control from the cell (none when generator or cell is null).</summary>
        protected CjsSingleControlProxyWrapperBase(ICjsControlProxyGenerator generator, SolmetorCell cell, WebPage page)
        {
            _generator = generator;
            Control = CreateControl(generator, cell, page);
        }

        /// <summary>The wrapped control; null when none was made.</summary>
        protected CjsControlBaseProxy Control { get; set; }

        public void CreateBinding(string tagName)
        {
            // With no generator the property name is null, so AddBinding makes no binding.
            CreateBinding(tagName, Control, _generator?.BindingPropertyName);
        }
    }
}
