using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Holds data used to render the scoring method control.
  /// </summary>
  public class ScoringMethodViewData
  {
    /// <summary>
    /// Instruction for use of editor
    /// </summary>
    public string ScoringMethodInstruction;

    /// <summary>
    /// Do we show the edit window
    /// </summary>
    public bool ShowScoringMethodEditor;

    /// <summary>
    /// X Range Minimum
    /// </summary>
    public float XRangeMin;

    /// <summary>
    /// X range maximum
    /// </summary>
    public float XRangeMax;

    /// <summary>
    /// X Grid Size
    /// </summary>
    public float XGridSize;

    /// <summary>
    /// X Axis Cut Off Regions
    /// </summary>
    public List<KeyValuePair<float, float>> InvalidXRegions;

    /// <summary>
    /// label of the X Axis
    /// </summary>
    public string XAxisLabel;

    /// <summary>
    /// Y Range minimum value
    /// </summary>
    public float YRangeMin;

    /// <summary>
    /// Y range maximum value
    /// </summary>
    public float YRangeMax;

    /// <summary>
    /// Y Label gridsize
    /// </summary>
    public float YGridSize;

    /// <summary>
    /// Y-Axis label
    /// </summary>
    public string YAxisLabel;

    /// <summary>
    /// Image to display left of cut off region for x.
    /// </summary>
    public Image LeftCutOffImage;

    /// <summary>
    /// Text to display left of cut off region 
    /// </summary>
    public string LeftCutOffText;

    /// <summary>
    /// Image to display right of cut off region for x.
    /// </summary>
    public Image RightCutOffImage;

    /// <summary>
    /// Text to display right of cut off region 
    /// </summary>
    public string RightCutOffText;

    /// <summary>
    /// Left cut off region alignment
    /// </summary>
    public ContentAlignment LeftAlignment;

    /// <summary>
    /// Right cut off region alignment
    /// </summary>
    public ContentAlignment RightAlignment;

    /// <summary>
    /// Indicates whether the direction is low or high.
    /// </summary>
    public bool ScoringMethodDirectionIsLow;

    /// <summary>
    /// Value for dividing line
    /// </summary>
    public float DividingLine;

    /// <summary>
    /// Label for dividing line
    /// </summary>
    public string DividingLineLabel;

    /// <summary>
    /// Does the option button 1 exist
    /// </summary>
    public bool MethodOptionAvailable;

    /// <summary>
    /// Is the option button pressed
    /// </summary>
    public bool MethodOptionActive;

    /// <summary>
    /// Is Method option button enabled
    /// </summary>
    public bool MethodOptionEnable;

    /// <summary>
    /// Text to display for option button
    /// </summary>
    public string MethodOptionText;

    /// <summary>
    /// Does the option button 2 exist
    /// </summary>
    public bool MethodOption2Available;

    /// <summary>
    /// Is the option button 2 pressed
    /// </summary>
    public bool MethodOption2Active;

    /// <summary>
    /// Is Method option button 2 enabled
    /// </summary>
    public bool MethodOption2Enable;

    /// <summary>
    /// Text to display for option button 2
    /// </summary>
    public string MethodOption2Text;

    /// <summary>
    /// Collection of points for the graph.
    /// </summary>
    public List<PointF> GraphPoints;

    /// <summary>
    /// List of points for the guide lines.
    /// </summary>
    public List<PointF> GuideLinePoints;

    /// <summary>
    /// List of positions for the horizontal (x-position)
    /// </summary>
    public List<IScoringPositionSlider> HorizontalSliders;

    /// <summary>
    /// List of position for the left vertical sliders (y-position)
    /// </summary>
    public List<IScoringPositionSlider> LeftVerticalSliders;

    /// <summary>
    /// List of positions for the right vertical sliders (y-positions)
    /// </summary>
    public List<IScoringPositionSlider> RightVerticalSliders;
  }
}
