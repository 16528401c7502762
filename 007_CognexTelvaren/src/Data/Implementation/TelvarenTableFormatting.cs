using System;

using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data.Implementation
{

/// <summary>
/// Represents a Table formatting component
/// </summary>
public class TelvarenTableFormatting : ITelvarenTableFormatting
{
    /// <summary>
    /// Constructs a new TableFormatting with given data and row specifications
    /// </summary>
    /// <param name="columns">The specifications for the columns</param>
    /// <param name="rows">The specifications for the rows</param>
    public TelvarenTableFormatting(ITelvarenTableBandCollection columns, ITelvarenTableBandCollection rows)
    {
        // The band collections are kept as passed, so later changes to them show through this
        // formatting.
        _columns = columns;
        _rows = rows;
    }
    
    /// <summary>
    /// Gets the Column specifications
    /// </summary>
    public virtual ITelvarenTableBandCollection Columns
    {
    	get
    	{
    		return _columns;
    	}
    	protected set
    	{
    		_columns = value;
    	}
    }

    /// <summary>
    /// Gets the Row specifications
    /// </summary>
    public virtual ITelvarenTableBandCollection Rows
    {
    	get
    	{
    		return _rows;
    	}
    	protected set
    	{
    		_rows = value;
    	}
    }

    /// <summary>
    /// Gets the range of cells that have the specified format
    /// </summary>
    public TelvarenTableRangeFormat[] TableRangeFormats
    {
        get
        {
            return _tableRangeFormats;
        }
        set
        {
            if (value != _tableRangeFormats)
            {
                // Null is stored as an empty array, so the getter never returns null.
                _tableRangeFormats = value == null ? new TelvarenTableRangeFormat[0] : value;

                // The event is raised only when a different array is assigned; changing items
                // inside the same array raises nothing.
                if (_eventTableRangeFormatsChanged != null)
                {
                    _eventTableRangeFormatsChanged (this, EventArgs.Empty);
                }
            }
        }
    }
    
    /// <summary>
    /// Occurs when the PropertyChanged value has been changed
    /// </summary>
    public event EventHandler TableRangeFormatsChanged 
	{
		add
		{
			_eventTableRangeFormatsChanged = (EventHandler)Delegate.Combine (_eventTableRangeFormatsChanged, value);
		}
		remove
		{
			_eventTableRangeFormatsChanged = (EventHandler)Delegate.Remove (_eventTableRangeFormatsChanged, value);
		}
	}

    /// <summary>
    /// Gets or Sets the size of a frame which can be useful in some frame reset situations.
    /// </summary>
    public TelvarenRectangleF FrameBounds
    {
        get { return this._frameBounds; }
        set { this._frameBounds = value; }
    }

    #region Private Instance Data

    /// <summary>
    /// The column specifications
    /// </summary>
    private ITelvarenTableBandCollection _columns;

    /// <summary>
    /// The row specifications
    /// </summary>
    private ITelvarenTableBandCollection _rows;

    /// <summary>
    /// The range of formated specifciations
    /// </summary>
    private TelvarenTableRangeFormat[] _tableRangeFormats = new TelvarenTableRangeFormat[0];

    /// <summary>
    /// The size of the frame.
    /// </summary>
    private TelvarenRectangleF _frameBounds;

    /// <summary>
    /// Handlers of the TableRangeFormatsChanged event.
    /// </summary>
    private EventHandler _eventTableRangeFormatsChanged;
    #endregion
}
}
