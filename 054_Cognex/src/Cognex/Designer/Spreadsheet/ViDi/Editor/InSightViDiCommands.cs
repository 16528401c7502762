using System.Windows.Input;
using Cognex.Designer.Spreadsheet.ViDi.Editor.Properties;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// The routed commands only declare identity and text; whatever handles them must register
    /// command bindings on an element along the routing path.
    /// </summary>
    public class InSightViDiCommands
    {
        /// <summary>
        /// Fixture all images.
        /// </summary>
        public static readonly RoutedUICommand FixtureAll = new RoutedUICommand(Resources.FixtureAll, "FixtureAll", typeof(InSightViDiCommands));

        /// <summary>
        /// Fixture just the missing images.
        /// </summary>
        public static readonly RoutedUICommand FixtureMissing = new RoutedUICommand(Resources.FixtureMissing, "FixtureMissing", typeof(InSightViDiCommands));
    }
}
