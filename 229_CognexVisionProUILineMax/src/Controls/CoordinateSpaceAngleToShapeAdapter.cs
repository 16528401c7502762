using System;
using MivaNix;
using Cognex.VisionProUI.Implementation.Internal;
using NotSupportedException = System.NotSupportedException;

namespace Cognex.VisionProUI.LineMax.Controls
{
  /// <summary>
  /// Adapts a CoordinateSpaceAngle (an expected line normal) to the IShape that the selected-space-name editor
  /// expects, as the line-max edit's own shape adapter does: the selected space name is the angle's, and a change
  /// of it (state flag 1) is raised as this adapter's change. The geometric members are those of the angle's
  /// graphic shape where one is given; without one they throw NotSupportedException. No part held it: written from
  /// its caller (284's edit view model) on the model of that adapter.
  /// </summary>
  public class CoordinateSpaceAngleToShapeAdapter : IShape
  {
    public const long SfSelectedSpaceName = 1;
    private readonly CoordinateSpaceAngle _csAngle;
    private readonly IShape _shape;
    private readonly ChangedEventImpl _changedImpl = new ChangedEventImpl();

    public CoordinateSpaceAngleToShapeAdapter(CoordinateSpaceAngle csAngle, CompositeShape shape)
    {
      _csAngle = csAngle;
      _shape = shape;
      if (_csAngle != null)
        _csAngle.Changed += CsAngle_Changed;
    }

    public string SelectedSpaceName
    {
      get { return _csAngle != null ? _csAngle.SelectedSpaceName : string.Empty; }
      set
      {
        if (_csAngle != null)
          _csAngle.SelectedSpaceName = value;
      }
    }

    public double DistanceToPoint(double x, double y)
    {
      return Shape.DistanceToPoint(x, y);
    }

    public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
    {
      return Shape.EnclosingRectangle(copyFlags);
    }

    public void FitToBoundingBox(Rectangle boundingRectangle)
    {
      Shape.FitToBoundingBox(boundingRectangle);
    }

    public void FitToImage(IImage image, double xScale, double yScale)
    {
      Shape.FitToImage(image, xScale, yScale);
    }

    public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
    {
      return Shape.Map(transform, copyFlags);
    }

    public event EventHandler<ChangedEventArgs> Changed
    {
      add { _changedImpl.Changed += value; }
      remove { _changedImpl.Changed -= value; }
    }

    public int ChangedEventSuspended => _changedImpl.ChangedEventSuspended;

    public void SuspendChangedEvent()
    {
      _changedImpl.SuspendChangedEvent();
    }

    public void ResumeAndRaiseChangedEvent()
    {
      _changedImpl.ResumeAndRaiseChangedEvent(this);
    }

    private IShape Shape => _shape ?? throw new NotSupportedException();

    private void CsAngle_Changed(object sender, ChangedEventArgs e)
    {
      if ((e.StateFlags & SfSelectedSpaceName) != 0)
        _changedImpl.OnChanged(this, SfSelectedSpaceName);
    }
  }
}
