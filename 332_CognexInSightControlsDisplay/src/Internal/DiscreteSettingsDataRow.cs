/*
 * Describes one discrete I/O line as a property bag. It has a fixed Index, one cell per column for
 * the input side and one per column for the output side, and flags saying which sides and the
 * details button apply. The constructor creates every cell once, and the private setters stop them
 * from being replaced. Settings items that subscribe to a cell's events therefore stay attached to
 * the cell the row keeps. Each property is stored through GetField and SetField under a key equal
 * to its name. GetCells lets callers walk all cells without naming each column.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DiscreteSettingsDataRow : BasePropertyBag
    {
        #region CONSTRUCION AND DESTRUCTION
        //=============================================================================
        //=============================================================================
        public DiscreteSettingsDataRow(int index)
        {
            // Index is set only here. The table uses it as the key, and the settings items pass it
            // to their services.
            Index = index;
            Direction = new DirectionCell(this);
            InputLabel = new TextCell(this);
            InputName = new TextCell(this);
            InputType = new InputTypeCell(this);
            InputSignal = new InputSignalCell(this);
            InputForce = new IOForceCell(this);
            OutputLabel = new TextCell(this);
            OutputName = new TextCell(this);
            OutputType = new OutputTypeCell(this);
            OutputJobResult = new FormatElementCell(this);
            OutputForce = new IOForceCell(this);

            // The labels will be the same as the index
            InputLabel.Value = index.ToString(CultureInfo.CurrentCulture);
            // These assignments raise ValueChanged, but the cells were just created, so no handler
            // is attached yet. Index 3 gives "3" in both labels.
            OutputLabel.Value = index.ToString(CultureInfo.CurrentCulture);
        }
        #endregion // CONSTRUCION AND DESTRUCTION
        #region PUBLIC METHODS
        //=============================================================================
        //=============================================================================
        public int Index { get; private set; }

        public bool IsInput
        {
            // Stored under the "IsInput" key; every property below uses its own name as its key in
            // the same way.
            get { return GetField<bool>("IsInput", true); }
            set { SetField(value, true, "IsInput"); }
        }

        public bool IsOutput
        {
            get { return GetField<bool>("IsOutput", true); }
            set { SetField(value, true, "IsOutput"); }
        }

        public DirectionCell Direction
        {
            get { return GetField<DirectionCell>("Direction", true); } 
            // Private setter: the constructor assigns each cell once, and nothing outside the row
            // can swap it.
            private set { SetField(value, true, "Direction"); } 
        }

        public TextCell InputLabel
        {
            get { return GetField<TextCell>("InputLabel", true); }
            private set { SetField(value, true, "InputLabel"); }
        }

        public TextCell InputName
        {
            get { return GetField<TextCell>("InputName", true); }
            private set { SetField(value, true, "InputName"); }
        }

        public InputTypeCell InputType
        {
            get { return GetField<InputTypeCell>("InputType", true); }
            private set { SetField(value, true, "InputType"); }
        }

        public InputSignalCell InputSignal
        {
            get { return GetField<InputSignalCell>("InputSignal", true); }
            private set { SetField(value, true, "InputSignal"); }
        }

        public IOForceCell InputForce
        {
            get { return GetField<IOForceCell>("InputForce", true); }
            private set { SetField(value, true, "InputForce"); }
        }

        public TextCell OutputLabel
        {
            get { return GetField<TextCell>("OutputLabel", true); }
            private set { SetField(value, true, "OutputLabel"); }
        }

        public TextCell OutputName
        {
            get { return GetField<TextCell>("OutputName", true); }
            private set { SetField(value, true, "OutputName"); }
        }

        public OutputTypeCell OutputType
        {
            get { return GetField<OutputTypeCell>("OutputType", true); }
            private set { SetField(value, true, "OutputType"); }
        }

        public FormatElementCell OutputJobResult
        {
            get { return GetField<FormatElementCell>("OutputJobResult", true); }
            private set { SetField(value, true, "OutputJobResult"); }
        }

        public IOForceCell OutputForce
        {
            get { return GetField<IOForceCell>("OutputForce", true); }
            private set { SetField(value, true, "OutputForce"); }
        }

        /// <summary>
        /// The output settings item reads this to enable its details button.
        /// </summary>
        public bool OutputDetailsEnabled
        {
            get { return GetField<bool>("OutputDetailsEnabled", true); }
            set { SetField(value, true, "OutputDetailsEnabled"); }
        }

        public IEnumerable<IDiscreteSettingsDataCell> GetCells()
        {
            // Keeps only the bag entries that are cells, so the three boolean entries are left
            // out.
            return GetFields().OfType<IDiscreteSettingsDataCell>();
        }
        #endregion // PUBLIC METHODS
    }
}
