/*
 * Wraps one bead inspection defect fix so that it can be shown in a list. It turns the fix id into
 * a localized description, and ToString also returns that text, so a control that lists these
 * objects shows it. Only the update-parameter text has the parameter name filled in.
 */
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class SolmetorBeadInspectDefectFixViewModel
    {
        public SolmetorBeadInspectDefectFixViewModel(SolmetorBeadInspectDefectFix fix)
        {
            Fix = fix;
        }

        public SolmetorBeadInspectDefectFix Fix { get; private set; }

        public override string ToString()
        {
            return Description;
        }

        public string Description
        {
            get
            {
                // Any fix id other than the three handled here shows the None text instead of
                // failing.
                switch (Fix.FixId)
                {
                    case SolmetorBeadInspectDefectFixId.UpdateParameter:
                        return string.Format(InSightDisplay.BeadInspect_Defect_Fix_UpdateParam, ParameterName);
                    case SolmetorBeadInspectDefectFixId.MaskNaturalAlignmentFeatures:
                        return InSightDisplay.BeadInspect_Defect_Fix_Mask;
                    case SolmetorBeadInspectDefectFixId.AllowFillToEdgesOfImage:
                        return InSightDisplay.BeadInspect_Defect_Fix_AllowFillEdges;
                    default:
                        return InSightDisplay.None;
                }
            }
        }

        private string ParameterName
        {
            get
            {
                // A missing fix, a missing parameter or a null name gives an empty string, so the
                // format call in Description still has a value to insert.
                string param = null;
                if (Fix != null && Fix.Parameter != null)
                {
                    param = Fix.Parameter.ParameterName;
                }
                return param ?? string.Empty;
            }
        }
    }
}
