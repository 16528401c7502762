using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// Interface for Buttons in Cognex.InSight.EZBuilder.
  /// </summary>
  public abstract class EasyBuilderButton : IEasyBuilderControl
  {
    /// <summary>Cleanup the contrl and all of it's children.</summary>
    public abstract void Dispose();

    /// <summary>Gets or sets the control name.</summary>
    /// <value>A <see cref="String"/> containing the control name.</value>
    public abstract string Name { get; set; }

    /// <summary>Gets or sets the location of the upper left-hand corner of the control relative to the upper left-hand corner of its materialized container.</summary>
    /// <value>A Point representing the coordinates of the upper left-hand corner of the control relative to the upper left-hand corner of its materialized container.</value>
    public abstract Point Location { get; set; }

    /// <summary>Gets or sets the width and height of the control.</summary>
    /// <value>A <see cref="T:System.Drawing.Size" /> that represents the width and height of the control in pixels.</value>
    public abstract Size Size { get; set; }

    /// <summary>Gets or sets which edges of the control are anchored to the container\'s edges.</summary>
    /// <value>A bitwise combination of the <see cref="T:System.Windows.Forms.AnchorStyles" /> values.</value>
    public abstract AnchorStyles Anchor { get; set; }

    /// <summary>Gets or sets the object that contains data to associate with the control.</summary>
    /// <value>An <see cref="T:System.Object" /> that contains data about the control.  The default is null.</value>
    public abstract object Tag { get; set; }

    /// <summary>Adds the control to it's parent and ensure's the Dock style and size are adjusted properly.</summary>
    /// <param name="parent">The control's parent.</param>
    public abstract void AddToParent(Control parent);

    /// <summary>Gets the preferred width of the control.</summary>
    /// <returns>The preferred width of the control.</returns>
    public abstract int GetPreferredWidth();

    /// <summary>Gets the root control that represents the entire Button.</summary>
    public abstract Control RootControl { get; }

    /// <summary>Gets or sets a value indicating whether the control can respond to user interaction.</summary>
    /// <value> <c> true </c> if the control can respond to user interaction; otherwise,  <c> false </c> .</value>
    public abstract bool Enabled { get; set; }

    /// <summary>Gets or sets the text associated with this control.</summary>
    /// <value>The text associated with this control.</value>
    public abstract string Text { get; set; }

    /// <summary>Gets or sets which dock direction to use when when parented.</summary>
    /// <value>The dock style to use when parenting the control.</value>
    public abstract DockStyle Dock { get; set; }

    /// <summary>Occurs when the control is clicked.</summary>
    public abstract event EventHandler Click;

    /// <summary>
    /// Sets the text displayed when the mouse hovers over the control.
    /// </summary>
    /// <param name="toolTip">The tool tip control.</param>
    /// <param name="caption">The text to display when the mouse hovers over the control.</param>
    public abstract void SetToolTip(ToolTip toolTip, string caption);

    /// <summary>Gets or sets an image to display on the controll.  The larger of the image or text will be displayed.</summary>
    /// <value>An <see cref="T:System.Drawing.Image" /> to display on the control.  The default is null.</value>
    public abstract System.Drawing.Image Image { get; set; }
  }

  /// <summary>
  /// Interface for CheckBoxes in Cognex.InSight.EZBuilder.
  /// </summary>
  public abstract class EasyBuilderCheckBox : IEasyBuilderControl
  {
    /// <summary>Cleanup the contrl and all of it's children.</summary>
    public abstract void Dispose();

    /// <summary>Gets or sets the control name.</summary>
    /// <value>A <see cref="String"/> containing the control name.</value>
    public abstract string Name { get; set; }

    /// <summary>Gets or sets the location of the upper left-hand corner of the control relative to the upper left-hand corner of its materialized container.</summary>
    /// <value>A Point representing the coordinates of the upper left-hand corner of the control relative to the upper left-hand corner of its materialized container.</value>
    public abstract Point Location { get; set; }

    /// <summary>Gets or sets the width and height of the control.</summary>
    /// <value>A <see cref="T:System.Drawing.Size" /> that represents the width and height of the control in pixels.</value>
    public abstract Size Size { get; set; }

    /// <summary>Gets or sets which edges of the control are anchored to the container\'s edges.</summary>
    /// <value>A bitwise combination of the <see cref="T:System.Windows.Forms.AnchorStyles" /> values.</value>
    public abstract AnchorStyles Anchor { get; set; }

    /// <summary>Gets or sets the object that contains data to associate with the control.</summary>
    /// <value>An <see cref="T:System.Object" /> that contains data about the control.  The default is null.</value>
    public abstract object Tag { get; set; }

    /// <summary>Adds the control to it's parent and ensure's the Dock style and size are adjusted properly.</summary>
    /// <param name="parent">The control's parent.</param>
    public abstract void AddToParent(Control parent);

    /// <summary>Gets the preferred width of the control.</summary>
    /// <returns>The preferred width of the control.</returns>
    public abstract int GetPreferredWidth();

    /// <summary>Gets the root control that represents the entire CheckBox.</summary>
    public abstract Control RootControl { get; }

    /// <summary>Gets or sets a value indicating whether the control can respond to user interaction.</summary>
    /// <value> <c> true </c> if the control can respond to user interaction; otherwise,  <c> false </c> .</value>
    public abstract bool Enabled { get; set; }

    /// <summary>Gets or sets the text associated with this control.</summary>
    /// <value>The text associated with this control.</value>
    public abstract string Text { get; set; }

    /// <summary>Gets or sets which dock direction to use when when parented.</summary>
    /// <value>The dock style to use when parenting the control.</value>
    public abstract DockStyle Dock { get; set; }

    /// <summary>Occurs when the  <see cref="P:Cognex.InSight.EZBuilderView.Controls.EasyBuilderCheckBox.Checked" /> value changes. </summary>
    public abstract event EventHandler CheckedChanged;

    /// <summary>Gets or sets a value indicating whether the control is checked.</summary>
    /// <value> <c> true </c> if the control is checked; otherwise,  <c> false </c> .</value>
    public abstract bool Checked { get; set; }

    /// <summary>
    /// Sets the text displayed when the mouse hovers over the control.
    /// </summary>
    /// <param name="toolTip">The tool tip control.</param>
    /// <param name="caption">The text to display when the mouse hovers over the control.</param>
    public abstract void SetToolTip(ToolTip toolTip, string caption);
  }
}
