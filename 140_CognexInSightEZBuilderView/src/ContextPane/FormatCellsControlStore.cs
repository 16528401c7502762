/*
 * Maps a cell format property to an editor control for a list of cell locations by dispatching to
 * one static factory. GetCellFormatControl picks the factory method, and the InSight property
 * reads and writes that same factory's InSight value.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.Cell;


namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public class FormatCellsControlStore
    {

        /// <summary>
        /// Static and readonly, so one factory instance serves every call, and an InSight value set
        /// once is seen by every later GetCellFormatControl call.
        /// </summary>
        private static readonly FormatCellsControlFactory Factory = new FormatCellsControlFactory();

        public static SolmetorInSight InSight
        {
            get { return Factory.InSight; }
            set { Factory.InSight = value; }

        }

        public static IEasyBuilderControl GetCellFormatControl(CellFormatProperty property, List<SolmetorCellLocation> cellLocations)
        {
            IEasyBuilderControl control = null;
            switch (property)
            {
                case CellFormatProperty.FontName:
                    control = Factory.CreateFontNameControl(cellLocations);
                    break;
                case CellFormatProperty.FontSize:
                    control = Factory.CreateFontSizeControl(cellLocations);
                    break;
                case CellFormatProperty.FontStyle:
                    control = Factory.CreateFontStyleControl(cellLocations);
                    break;
                case CellFormatProperty.TextScaleMode:
                    control = Factory.CreateTextScaleModeControl(cellLocations);
                    break;
                case CellFormatProperty.LineWidth:
                    control = Factory.CreateLineWidthControl(cellLocations);
                    break;
                // A property with no case here returns null, so callers must check for null.
                default:
                    break;
            }

            return control;
        }
    }
}
