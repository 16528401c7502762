using System.Windows.Media;

namespace Cognex.Designer.Themes.DarkStyle
{
    /// <summary>
    /// The theme's colours and brushes that the sequence editor's blocks, adorners and charts and the rename box
    /// paint with. The Simple* brushes are the named colours; the block colours are mid-dark tones that keep white
    /// text readable.
    /// </summary>
    public static class ColorConstants
    {
        public static SolidColorBrush SimpleAliceBlue { get; } = Frozen(Colors.AliceBlue);
        public static SolidColorBrush SimpleBlack { get; } = Frozen(Colors.Black);
        public static SolidColorBrush SimpleLightBlue { get; } = Frozen(Colors.LightBlue);
        public static SolidColorBrush SimpleLightCoral { get; } = Frozen(Colors.LightCoral);
        public static SolidColorBrush SimpleLightGray { get; } = Frozen(Colors.LightGray);
        public static SolidColorBrush SimpleWhite { get; } = Frozen(Colors.White);

        public static Color CameraBlockColoredBackgroundColor { get; } = Color.FromRgb(0x2E, 0x6B, 0x9E);
        public static Color CommunicationBlockColoredBackgroundColor { get; } = Color.FromRgb(0x7A, 0x4E, 0x9C);
        public static Color DataManipulationBlockColoredBackgroundColor { get; } = Color.FromRgb(0x3C, 0x8A, 0x6E);
        public static Color DataStorageBlockColoredBackgroundColor { get; } = Color.FromRgb(0x9C, 0x6B, 0x2E);
        public static Color NoteblockColoredBakcgroundColor { get; } = Color.FromRgb(0xE8, 0xD9, 0x8A);
        public static Color NumericAndLogicBlockBackgroundColor { get; } = Color.FromRgb(0x5A, 0x5A, 0x8C);
        public static Color ScriptBlockBackgroundColor { get; } = Color.FromRgb(0x8C, 0x3C, 0x3C);
        public static Color SubTaskBlockBackgroundColor { get; } = Color.FromRgb(0x4A, 0x7A, 0x3A);
        public static Color ToolblockViewModelBackgroundColor { get; } = Color.FromRgb(0x2E, 0x7E, 0x8C);
        public static Color ParallelBlockBorderColor { get; } = Color.FromRgb(0xFF, 0xA5, 0x00);

        public static Brush RegionSelectAdornerFillBrush { get; } = Frozen(Color.FromArgb(0x40, 0x33, 0x99, 0xFF));
        public static Brush TagNameBoxEditingBrush { get; } = Frozen(Colors.White);
        public static Brush TagNameBoxEditingWithErrorBrush { get; } = Frozen(Colors.MistyRose);

        public static Color BlockTimeVisualizerBackgroundColor { get; } = Color.FromRgb(0x2D, 0x2D, 0x30);
        public static Color BlockTimeVisualizerIdleColor { get; } = Colors.Gray;
        public static Color BlockTimeVisualizerWaitingColor { get; } = Colors.Goldenrod;
        public static Color BlockTimeVisualizerBusyColor { get; } = Colors.ForestGreen;
        public static Color BlockTimeVisualizerAnotherTaskColor { get; } = Colors.SteelBlue;
        public static Color BlockTimeVisualizerErrorIndicatorColor { get; } = Colors.Red;

        private static SolidColorBrush Frozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
