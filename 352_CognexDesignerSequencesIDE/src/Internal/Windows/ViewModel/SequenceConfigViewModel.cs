using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// View model of the sequence pin dialog: the sequence's input and output pins as editable rows (name and type).
    /// <see cref="UpdateModel"/> writes the rows back: pins whose row was deleted are removed (with their links in the
    /// parent sequence), kept pins are renamed and retyped, new rows become new pins, and the row order is the pin order.
    /// </summary>
    public class SequenceConfigViewModel : ViewModelBase<Sequence>
    {
        private readonly ISupportedTypes supportedTypes;
        private readonly Dictionary<PinInfo, Pin> originalPins = new Dictionary<PinInfo, Pin>();
        private bool revalidating;

        public SequenceConfigViewModel(ISupportedTypes supportedTypes)
        {
            this.supportedTypes = supportedTypes;
            this.Inputs = this.NewRows(Resources.Input);
            this.Outputs = this.NewRows(Resources.Output);
        }

        public PinInfoCollection Inputs { get; }

        public PinInfoCollection Outputs { get; }

        /// <summary>The type names a pin can take.</summary>
        public IEnumerable<string> AvailableTypes => this.supportedTypes?.SupportedTypes ?? Enumerable.Empty<string>();

        /// <summary>The type a new row starts with.</summary>
        public Type DefaultType => this.supportedTypes?.DefaultType;

        public override void RefreshFromModel()
        {
            this.originalPins.Clear();
            this.Fill(this.Inputs, this.Model?.Inputs);
            this.Fill(this.Outputs, this.Model?.Outputs);
            this.Revalidate();
        }

        public override Sequence UpdateModel(bool updateOrCreate = true)
        {
            if (this.Model != null)
            {
                this.Apply(this.Model.Inputs, this.Inputs, true);
                this.Apply(this.Model.Outputs, this.Outputs, false);
            }

            return this.Model;
        }

        protected override IEnumerable<string> GetPropertiesToValidate()
        {
            return new[] { nameof(this.Inputs), nameof(this.Outputs) };
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            PinInfoCollection rows = propertyName == nameof(this.Inputs) ? this.Inputs : this.Outputs;
            errorMessage = rows.Any(r => r.IsDuplicateName)
                ? Resources.DuplicateNames
                : rows.Where(r => !r.IsValid).Select(r => r.Error).FirstOrDefault();
            return errorMessage == null;
        }

        private PinInfoCollection NewRows(string name)
        {
            var rows = new PinInfoCollection(name);
            rows.CollectionChanged += this.OnRowsChanged;
            return rows;
        }

        private void Fill(PinInfoCollection rows, PinCollection pins)
        {
            foreach (PinInfo row in rows)
            {
                row.PropertyChanged -= this.OnRowPropertyChanged;
            }

            rows.Clear();
            foreach (Pin pin in pins?.GetOrderedPins() ?? Enumerable.Empty<Pin>())
            {
                var row = new PinInfo(pin.Name, pin.Type);
                this.originalPins[row] = pin;
                rows.Add(row);
            }
        }

        private void Apply(PinCollection pins, PinInfoCollection rows, bool isInput)
        {
            // Pins whose row is gone go first, so a new row may take a removed pin's name.
            var kept = new HashSet<Pin>(rows.Where(this.originalPins.ContainsKey).Select(r => this.originalPins[r]));
            foreach (Pin pin in pins.Values.Where(p => !kept.Contains(p)).ToList())
            {
                (this.Model.Parent as Sequence)?.RemoveLinks(pin);
                pins.Remove(pin.Name);
            }

            // Renamed pins step aside under a free name first, so two pins may swap names.
            var renamed = rows.Where(r => this.originalPins.TryGetValue(r, out Pin p) && p.Name != r.Name).ToList();
            foreach (PinInfo row in renamed)
            {
                Pin pin = this.originalPins[row];
                pins.Rename(pin.Name, Guid.NewGuid().ToString("N"));
            }

            foreach (PinInfo row in renamed)
            {
                Pin pin = this.originalPins[row];
                pins.Rename(pin.Name, row.Name);
            }

            for (int index = 0; index < rows.Count; index++)
            {
                PinInfo row = rows[index];
                if (!this.originalPins.TryGetValue(row, out Pin pin))
                {
                    pin = new SubTaskInOutBlockPin(row.Name, row.Type, this.Model) { IsInput = isInput };
                    pins.Add(row.Name, pin);
                    this.originalPins[row] = pin;
                }

                pin.Type = row.Type;
                pin.Index = index;
            }

            pins.NotifyPinOrderChanged();
        }

        private void OnRowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (PinInfo row in e.OldItems?.OfType<PinInfo>() ?? Enumerable.Empty<PinInfo>())
            {
                row.PropertyChanged -= this.OnRowPropertyChanged;
            }

            foreach (PinInfo row in e.NewItems?.OfType<PinInfo>() ?? Enumerable.Empty<PinInfo>())
            {
                row.PropertyChanged += this.OnRowPropertyChanged;
            }

            this.Revalidate();
        }

        private void OnRowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Revalidate();
        }

        /// <summary>Marks rows whose name another row of the same table has, then validates both tables.</summary>
        private void Revalidate()
        {
            if (this.revalidating)
            {
                return;
            }

            this.revalidating = true;
            try
            {
                foreach (PinInfoCollection rows in new[] { this.Inputs, this.Outputs })
                {
                    if (rows == null)
                    {
                        continue;
                    }

                    var duplicates = new HashSet<string>(rows.GroupBy(r => r.Name).Where(g => g.Count() > 1).Select(g => g.Key));
                    foreach (PinInfo row in rows)
                    {
                        bool isDuplicate = row.Name != null && duplicates.Contains(row.Name);
                        if (row.IsDuplicateName != isDuplicate)
                        {
                            row.IsDuplicateName = isDuplicate;
                        }
                    }
                }

                if (this.Inputs != null && this.Outputs != null)
                {
                    this.Validate(nameof(this.Inputs));
                    this.Validate(nameof(this.Outputs));
                }
            }
            finally
            {
                this.revalidating = false;
            }
        }
    }
}
