/*Title:  TelvarenGraphData
*Purpose:    To hold information needed to generate a graph in the dialog.
*/

namespace Cognex.Telvaren.Data.Implementation
{
/// <summary>
/// Defines the Graph Data
/// </summary>
public class TelvarenGraphData : ITelvarenGraphData
{
    /// <summary>
    /// Instantiates a new instance of Graph Data with the parameters given.
    /// </summary>
    /// <param name="values">A array of float values</param>
    /// <param name="maxSamples">The maximum number of samples allowed</param>
    /// <param name="maxValue">The maximum value</param>
    /// <param name="minValue">The minimum value</param>
    /// <param name="title">The title of the graph data</param>
    public TelvarenGraphData(float[] values, int maxSamples, float maxValue, float minValue, string title)
    {
        // The array is kept as passed, so later changes made by the caller show through Values.
        _values = values;
        // The count and the limits are stored without checks, so MinValue may be greater than
        // MaxValue and MaxSamples may differ from the array length.
        _maxSamples = maxSamples;
        _minValue = minValue;
        _maxValue = maxValue;
        _title = title;            
    }

    /// <summary>
    /// Gets the float values for the Data
    /// </summary>
    public float[] Values
    {
        get
        {
            return _values;
        }
    }
    
    /// <summary>
    /// Gets the maximum number of samples to represent on the graph
    /// </summary>
    public int MaxSamples
    {
        get
        {
            return _maxSamples;
        }
    }

    /// <summary>
    /// Gets the maximum value of the graph
    /// </summary>
    public float MaxValue
    {
        get
        {
            return _maxValue;
        }
    }
    
    /// <summary>
    /// Gets the minimum value of the graph
    /// </summary>
    public float MinValue
    {
        get
        {
            return _minValue;
        }
    }

    /// <summary>
    /// Gets the graph title
    /// </summary>
    public string Title
    {
        get
        {
            return _title;
        }
    }

    #region Private Instance Data

    /// <summary>
    /// The Values
    /// </summary>
    private readonly float[] _values;
    
    /// <summary>
    /// The maximum number of samples to display on the graph
    /// </summary>
    private readonly int _maxSamples;

    /// <summary>
    /// The maximum value of the graph
    /// </summary>
    private readonly float _maxValue;

    /// <summary>
    /// The minimum value of the graph
    /// </summary>
    private readonly float _minValue;

    /// <summary>
    /// The label of the graph
    /// </summary>
    private readonly string _title;
    #endregion
}
}
