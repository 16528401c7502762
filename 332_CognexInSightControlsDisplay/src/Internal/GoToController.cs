/*
 * Validates text typed into a go-to box as a cell range in the view's sheet context: a parsable
 * range is stored on the view with OK enabled, while any parse exception stores the empty range,
 * shows the not-valid-reference message and disables OK.
 */
using System;

using Cognex.InSight.Internal;

using Cognex.InSight;
using IResource = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

namespace Cognex.InSight.Controls.Display.Internal
{
    class GoToController
    {
        private readonly IGoToView m_View;
        public static string NotAValidCellReference = IResource.GoToControllerNotAValidReference;

        public GoToController(IGoToView view)
        {
            m_View = view;
        }

        public void OnTextChanged(string text)
        {
            try
            {
                SolmetorCellRange range = new SolmetorCellRange(text, m_View.SheetContext);
                m_View.Range = range;
                m_View.ReferenceErrorInfo = "";
                m_View.OKEnabled = true;
            }
            catch (Exception)
            {
                m_View.Range = SolmetorCellRange.Empty;
                m_View.ReferenceErrorInfo = NotAValidCellReference;
                m_View.OKEnabled = false;
            }
        }
    }
}
