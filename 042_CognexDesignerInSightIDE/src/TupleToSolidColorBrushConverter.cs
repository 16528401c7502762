/*
 * Turns a name, color and float triple into a brush for WPF bindings, in one direction only. Any
 * color other than the exact Transparent value becomes a solid brush of that color. Transparent
 * becomes a tiled checkerboard instead, so its swatch stays visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Cognex.Designer.InSight.IDE
{
  [ValueConversion(typeof (Tuple<string, Color, float>), typeof (Brush))]
  public class TupleToSolidColorBrushConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A value that is not such a triple throws here.
      Tuple<string, Color, float> tuple = (Tuple<string, Color, float>) value;
      if (tuple.Item2 == Colors.Transparent)
      {
        DrawingBrush drawingBrush = new DrawingBrush();
        // A white 100 by 100 square is the light background of one tile.
        GeometryDrawing drawing1 = new GeometryDrawing((Brush) Brushes.White, (Pen) null, (Geometry) new RectangleGeometry(new Rect(0.0, 0.0, 100.0, 100.0)));
        GeometryGroup geometryGroup = new GeometryGroup();
        // Two dark 50 by 50 squares in opposite corners complete a two-by-two checker.
        geometryGroup.Children.Add((Geometry) new RectangleGeometry(new Rect(0.0, 0.0, 50.0, 50.0)));
        geometryGroup.Children.Add((Geometry) new RectangleGeometry(new Rect(50.0, 50.0, 50.0, 50.0)));
        LinearGradientBrush fill = new LinearGradientBrush()
        {
          GradientStops = {
            new GradientStop(Colors.Black, 0.0)
          }
        };
        ((GradientBrush) fill).GradientStops.Add(new GradientStop(Colors.Gray, 1.0));
        GeometryDrawing drawing2 = new GeometryDrawing((Brush) fill, (Pen) null, (Geometry) geometryGroup);
        DrawingGroup drawingGroup = new DrawingGroup();
        ((DrawingCollection) drawingGroup.Children).Add((Drawing) drawing1);
        ((DrawingCollection) drawingGroup.Children).Add((Drawing) drawing2);
        drawingBrush.Drawing = (Drawing) drawingGroup;
        // A relative viewport of 0.25 repeats the tile four times across and four times down.
        drawingBrush.Viewport = new Rect(0.0, 0.0, 0.25, 0.25);
        drawingBrush.TileMode = TileMode.Tile;
        return (object) drawingBrush;
      }
      return (object) new SolidColorBrush(tuple.Item2);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Brushes cannot be turned back into triples, so only one-way bindings work.
      throw new NotSupportedException();
    }
  }
}
