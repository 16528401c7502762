/*
 * Exposes a zoom scale with its minimum and maximum, a pan offset with its allowed range and an
 * integer-only flag, and a zoom mode chosen from supported modes, with one change event for all of
 * them.
 */
using Cognex.Telvaren.Geometry;
using System;

namespace Cognex.Telvaren.View {
  public interface ITelvarenZoomPanService {
    float Scale { get; set; }
    float ScaleMin { get; }
    float ScaleMax { get; }
    TelvarenVector2F Offset { get; set; }
    TelvarenRectangleF OffsetRange { get; }
    bool OffsetIntegerOnly { get; }
    TelvarenZoomMode ZoomMode { get; set; }
    TelvarenZoomMode ZoomModesSupported { get; }
    event EventHandler ZoomPanChanged;
  }
}
