using System;
using System.Windows.Forms;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Graphable everything.
    /// </summary>
    public class TelvarenGraphData : ITelvarenGraphData
    {
        /// <summary>
        /// The array is stored as passed, not copied, so later changes by the caller show up in
        /// Values.
        /// </summary>
        private readonly float[] _values;
        /// <summary>
        /// Never checked against values.Length; the caller must keep the two consistent.
        /// </summary>
        private readonly int _maxSamples;
        /// <summary>
        /// Stored as given; it is not computed from the values, so a wrong bound passes through to
        /// the graph unchanged.
        /// </summary>
        private readonly float _maxValue;
        private readonly float _minValue;
        private readonly string _title;
      
        /// <summary>
        /// Construct a graphable struct.  These parameters are used to construct a TelvarenGraph object
        /// in the driver and display the appropriate info.
        /// </summary>
        /// <param name="values">Float Array of resulst</param>
        /// <param name="maxSamples">This should be the number of samples, that's usually just the length of the array passed</param>
        /// <param name="maxValue">The maximum value of the array of results</param>
        /// <param name="minValue">The minimum value of the array of results</param>
        /// <param name="title">The title that shows up at the top of the graph</param>
        public TelvarenGraphData(float[] values, int maxSamples, float maxValue, float minValue, string title)
        {
            _values = values;
            _maxSamples = maxSamples;
            _minValue = minValue;
            _maxValue = maxValue;
            _title = title;
        }

        /// <summary>
        /// Float array of values in time series order that will be graphed
        /// </summary>
        public float[] Values
        {
            get { return _values; }
        }

        /// <summary>
        /// This should equal the length of the the array passed in to the constructor
        /// </summary>
        public int MaxSamples
        {
            get { return _maxSamples; }
        }

        /// <summary>
        /// The maximum value of the float array
        /// </summary>
        public float MaxValue
        {
            get { return _maxValue; }
        }

        /// <summary>
        /// The minimum value in the float array
        /// </summary>
        public float MinValue
        {
            get { return _minValue; }
        }

        /// <summary>
        /// Title of the graph
        /// </summary>
        public string Title
        {
            get { return _title; }
        }
    }
}
