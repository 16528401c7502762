using Cognex.Designer.Core.Internal.Attributes;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Represents a single point on a <see cref="SequenceLink"/> polyline.
    /// </summary>
    [Managed]
    [DataContract(Name = "BendPoint")]
    public class BendPoint : ITaskPoint, IPositionAdjustable
    {
        private double _offsetX;
        private double _offsetY;

        /// <exclude/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <exclude/>
        public event EventHandler OffsetXChanged;

        /// <summary>
        /// Offset x from task.
        /// </summary>
        [DataMember]
        public double OffsetX
        {
            get => _offsetX;
            set
            {
                _offsetX = value;
                OnPropertyChanged(nameof(OffsetX));
                // Both events fire on every set, even when the value is unchanged. OffsetY has no
                // matching dedicated event.
                OffsetXChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Offset y from task.
        /// </summary>
        [DataMember]
        public double OffsetY
        {
            get => _offsetY;
            set
            {
                _offsetY = value;
                OnPropertyChanged(nameof(OffsetY));
            }
        }

        /// <exclude/>
        public SequenceLink Parent { get; internal set; }

        /// <summary>
        /// Removes the bend point from the <see cref="Parent"/> <see cref="ISequenceLink"/>'s collection of bend points.
        /// </summary>
        public void Remove()
        {
            // Does nothing when the point has no parent link.
            Parent?.RemoveBendPoint(this);
        }

        /// <summary>
        /// Event raiser for the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <exclude/>
        public void AdjustPosition(double adjustmentX, double adjustmentY)
        {
            _offsetX += adjustmentX;
            _offsetY += adjustmentY;

            // Writes the fields directly, so OffsetXChanged is not raised. An empty property name
            // tells INotifyPropertyChanged listeners that all properties changed. Offsets (10, 5)
            // adjusted by (3, -2) become (13, 3).
            OnPropertyChanged(string.Empty);
        }
    }
}
