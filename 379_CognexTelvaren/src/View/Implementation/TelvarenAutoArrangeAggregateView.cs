/*
 * Chooses how many rows and columns to use when tiling an aggregate view's children in a grid. The
 * choice depends on the child count, the client bounds and a tile preference. Setting
 * TileArrangment only invalidates the view when the value changes; it does not recompute the grid.
 * DetermineArrangement is the only member here that writes the counts. NumRows and NumColumns
 * expose its latest result to subclasses and start at 1 by 1 before it first runs.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenAutoArrangeAggregateView : TelvarenAggregateView
    {
        public TelvarenAutoArrangeAggregateView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        public TelvarenTileArrangePreference TileArrangment
        {
            get { return _tileArrangment; }
            set
            {
                if (value != _tileArrangment)
                {
                    _tileArrangment = value;
                    OnInvalidated();
                }
            }
        }


        protected int NumRows
        {
            get { return _numRows; }
        }

        protected int NumColumns
        {
            get { return _numColumns; }
        }

        private TelvarenTileArrangePreference _tileArrangment;
        private int _numRows = 1;
        private int _numColumns = 1;

        /// <summary>
        /// With no children or zero-size bounds the grid falls back to 1 by 1. RectangularOptimized
        /// takes the integer square root as the row count: 5 views give 2 rows and (4/2)+1 = 3
        /// columns.
        /// </summary>
        protected virtual void DetermineArrangement()
        {
            int numViews = GetViews().Length;
            if (numViews == 0 || ClientBounds.IsZeroSize)
                _numRows = _numColumns = 1;
            else
                switch (TileArrangment)
                {
                    case TelvarenTileArrangePreference.RectangularOptimized:
                        _numRows = (int) Math.Sqrt(numViews);
                        _numColumns = (numViews - 1)/_numRows + 1;
                        break;
                    case TelvarenTileArrangePreference.Horizontal:
                        _numRows = 1;
                        _numColumns = numViews;
                        break;
                    case TelvarenTileArrangePreference.Vertical:
                        _numRows = numViews;
                        _numColumns = 1;
                        break;
                    default:
                        // The remaining preferences compare the view's width-to-height ratio with
                        // a target tile ratio. A ratio of at least 1 is grown in whole multiples
                        // until the grid holds every view.
                        float aspect = ClientBounds.SizeX/ClientBounds.SizeY;

                        float viewAspect;
                        switch (TileArrangment)
                        {
                            case TelvarenTileArrangePreference.Square:
                                viewAspect = (float) 1/(float) 1;
                                break;
                            case TelvarenTileArrangePreference.Film:
                                viewAspect = (float) 16/(float) 9;
                                break;
                            default:
                                viewAspect = (float) 4/(float) 3;
                                break;
                        }

                        // Tall case. For example 300x600 bounds give an aspect of 0.5, and Square
                        // gives 2 rows per column. With 5 views the loop grows to 3 columns by 6
                        // rows. 6*2 >= 5 drops it to 2 columns, and the rows become (5+1)/2 = 3.
                        if (viewAspect > aspect)
                        {
                            int numRowsPerColumn = (int) (viewAspect/aspect);
                            _numRows = numRowsPerColumn;
                            _numColumns = 1;
                            while (_numRows*_numColumns < numViews)
                            {
                                _numRows = ++_numColumns*numRowsPerColumn;
                            }
                            if (_numRows*(_numColumns - 1) >= numViews)
                                _numColumns--;
                            _numRows = (numViews + _numColumns - 1)/_numColumns;
                        }
                        else
                        {
                            // Wide case. For example 900x300 bounds give an aspect of 3, and the
                            // default 4:3 tile gives 2 columns per row. With 5 views the loop
                            // reaches 3 rows by 6 columns. 6*2 >= 5 drops it to 2 rows, and the
                            // columns become (5+1)/2 = 3.
                            int numColsPerRow = (int) (aspect/viewAspect);
                            _numRows = 1;
                            _numColumns = numColsPerRow;
                            while (_numRows*_numColumns < numViews)
                            {
                                _numColumns = ++_numRows*numColsPerRow;
                            }
                            if (_numColumns*(_numRows - 1) >= numViews)
                                _numRows--;
                            _numColumns = (numViews + _numRows - 1)/_numRows;
                        }
                        break;
                }
        }
    }
}
