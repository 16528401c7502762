/*
 * Holds the choice made in the insert or delete shift-cells dialog. It fills an IShiftCellsView
 * from a ShiftCellsMode, a starting ShiftCells value and the selected range, then tracks which of
 * the four options the view reports as checked. Init must be called before the view's option
 * events reach this controller. After that, the ShiftCells property gives the latest choice.
 */
using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class ShiftCellsController
    {
        readonly IShiftCellsView m_View;
        ShiftCells m_ShiftCells;

        public ShiftCellsController(IShiftCellsView view)
        {
            m_View = view;
        }

        public void Init(ShiftCellsMode mode, ShiftCells shift, SolmetorCellRange selectedRange, string sensorName)
        {
            string dialogTitlePrefix = "";
            if (!sensorName.Equals(""))
            {
                dialogTitlePrefix = sensorName + " - ";
            }

            // Any mode other than Insert gets the delete title and the left and up wording.
            if (mode == ShiftCellsMode.Insert)
            {
                m_View.Title = dialogTitlePrefix + InSightDisplay.ShiftCellsInsert;
                m_View.ShiftHorizontalText = InSightDisplay.ShiftCellsRight;
                m_View.ShiftVerticalText = InSightDisplay.ShiftCellsDown;
            }
            else
            {
                m_View.Title = dialogTitlePrefix + InSightDisplay.ShiftCellsDelete;
                m_View.ShiftHorizontalText = InSightDisplay.ShiftCellsLeft;
                m_View.ShiftVerticalText = InSightDisplay.ShiftCellsUp;
            }
            m_ShiftCells = shift;

            // At most one option is checked; a value outside the four leaves all unchecked but is
            // still returned by ShiftCells. Setting these may raise the view's change callbacks,
            // which call the handlers below with the value already stored.
            m_View.ShiftHorizontalChecked = (m_ShiftCells == ShiftCells.Horizontally);
            m_View.ShiftVerticalChecked = (m_ShiftCells == ShiftCells.Vertically);
            m_View.EntireRowChecked = (m_ShiftCells == ShiftCells.EntireRow);
            m_View.EntireColumnChecked = (m_ShiftCells == ShiftCells.EntireColumn);

            // The entire row and entire column options are disabled when the range's Row or Column
            // is zero or below.
            m_View.EntireRowEnabled = (selectedRange.Row > 0);
            m_View.EntireColumnEnabled = (selectedRange.Column > 0);
        }

        public ShiftCells ShiftCells
        {
            get { return m_ShiftCells; }
        }

        public void OnShiftHorizontallyChecked(bool check)
        {
            // Only a check is acted on; the false notification from the option being cleared is
            // ignored, so the order in which the two notifications arrive does not matter.
            if (check)
            {
                m_ShiftCells = ShiftCells.Horizontally;
            }
        }

        public void OnShiftVerticallyChecked(bool check)
        {
            if (check)
            {
                m_ShiftCells = ShiftCells.Vertically;
            }
        }

        public void OnEntireRowChecked(bool check)
        {
            if (check)
            {
                m_ShiftCells = ShiftCells.EntireRow;
            }
        }

        public void OnEntireColumnChecked(bool check)
        {
            if (check)
            {
                m_ShiftCells = ShiftCells.EntireColumn;
            }
        }
    }
}
