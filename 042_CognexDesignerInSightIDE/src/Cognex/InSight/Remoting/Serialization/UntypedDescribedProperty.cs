namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// A sensor property described for editing without its type fixed at compile time: its name, its value boxed,
    /// and whether every change of it is sent to the sensor at once.
    /// </summary>
    public class UntypedDescribedProperty
    {
        public UntypedDescribedProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }

        public object Value { get; set; }

        public bool ShouldAlwaysUpdate { get; set; }

        /// <summary>The smallest value the property takes; null when the sensor gives no limit.</summary>
        public double? Minimum { get; set; }

        /// <summary>The largest value the property takes; null when the sensor gives no limit.</summary>
        public double? Maximum { get; set; }

        /// <summary>The image area a region property (focus or white-balance region) may be edited within; null for other properties.</summary>
        public SolmetorCogRegion Bounds { get; set; }
    }
}
