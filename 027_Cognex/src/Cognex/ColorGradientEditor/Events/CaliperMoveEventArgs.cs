namespace Cognex.ColorGradientEditor.Events
{
    /// <summary>
    /// Contains parameters for moving a GradientTick (using the keyboard)
    /// </summary>
    public class CaliperMoveEventArgs
    {
        /// <summary>
        /// Not range-checked, so any double, including negative or zero values, is stored as given.
        /// </summary>
        private double offset;

        /// <summary>
        /// Gets and sets the offset by which to move a GradientTick 
        /// </summary>
        public double Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                this.offset = value;
            }
        }
    }
}
