/*
 * Edits the property sheet expression of a connected sensor and reruns it. SetArgumentValue
 * rewrites one argument of the current expression and sends the new text through SendRunSingleRun,
 * while ForceUpdate resends the current expression unchanged. Both do nothing when InSight is null
 * or offline, or when the expression is empty. The constructor's callback is invoked only after a
 * send.
 */
using Cognex.InSight;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.BeadInspect.Views{
    internal class SolmetorBeadInspectPropertySheetExpressionEditor : ISolmetorBeadInspectExpressionEditor{
        /// <summary>
        /// Invoked after every send so the owner can refresh its view; it is called without a null
        /// check, so the constructor argument must not be null.
        /// </summary>
        private readonly Action mRunSingleRunUpdateAction;

        public SolmetorBeadInspectPropertySheetExpressionEditor(Action runSingleRunUpdateAction){
            mRunSingleRunUpdateAction = runSingleRunUpdateAction;
        }


        public SolmetorInSight InSight { get; set; }

        public void SetArgumentValue(int argumentIndex, int argumentValue){
            if (argumentIndex >= 0 && InSight != null && InSight.State != SolmetorInSightState.Offline){
                string currentExpression = CurrentExpression;

                if (!string.IsNullOrEmpty(currentExpression)){
                    string newExpression = SolmetorParse.ReplaceArg(currentExpression, argumentIndex, argumentValue.ToString());

                    // When ReplaceArg returns null or empty, nothing is sent and the callback is
                    // not invoked.
                    if (!string.IsNullOrEmpty(newExpression)){
                        InSight.GetInternalIsp().SendRunSingleRun(newExpression, false, true);
                        mRunSingleRunUpdateAction.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// Triggers runSingleRun
        /// </summary>
        public void ForceUpdate(){
            if (InSight != null && InSight.State != SolmetorInSightState.Offline){
                string currentExpression = CurrentExpression;
                if (!string.IsNullOrEmpty(currentExpression)){
                    InSight.GetInternalIsp().SendRunSingleRun(currentExpression, false, true);
                    mRunSingleRunUpdateAction.Invoke();
                }
            }
        }

        /// <summary>
        /// Read again on every call, so each send uses the property sheet's text as it is at that
        /// moment; null when InSight is null.
        /// </summary>
        private string CurrentExpression => InSight?.GetPropertySheetExpression();
    }
}
