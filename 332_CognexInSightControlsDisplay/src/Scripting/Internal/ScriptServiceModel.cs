/*
 * Backs the script tool for one sheet cell. The constructor opens a single-run session for the
 * cell and its expression. LoadScript and WriteScript read and write the script text at a fixed
 * resource path. ExecuteScript runs the expression and reads the result from a second path,
 * collecting cell errors while it runs. Save commits through the undo handler and Backout cancels
 * the session; mHasOpenedPropertySheet lets only the first of them act.
 */
using System;
using System.Annotations;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Telvaren.Serialization;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Async.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;
using Cognex.Explorer.Framework.Resources;
using Newtonsoft.Json;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
    /// <summary>
    /// User/model interface for the Script tool.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class ScriptServiceModel : IScriptServiceModel, IScriptConsoleServiceModel
    {
        private readonly SolmetorInSight mInSight;

        /// <summary>
        /// The display is NOT required and IS allowed to be null.
        /// <para />
        /// Some uploading the cameras do not use a display.
        /// </summary>
        [CanBeNull] private readonly SolmetorInSightDisplay mDisplay;

        private readonly SolmetorCellLocation mLocation;

        /// <summary>
        /// The expression that ExecuteScript runs and Save commits; the ExpressionArguments setter
        /// replaces it.
        /// </summary>
        private string mExpression;
        /// <summary>
        /// True from construction until Save (with a display) or Backout ends the session.
        /// </summary>
        private bool mHasOpenedPropertySheet;
        /// <summary>
        /// Set by OnCellError while ExecuteScript runs; a non-null value turns the run into an
        /// error result.
        /// </summary>
        private string mLastError;

        private readonly ScriptConsoleServiceModel mConsoleService;


        private const string GetScriptTextPath = "/main/app/sheet/getEditCellData/scriptText";
        private const string GetScriptCellValuePath = "/main/app/sheet/getEditCellValue";


        private static readonly TimeSpan sStandardWaitTimeout = TimeSpan.FromMilliseconds(MsgWaiter.MaxWaitTime);

        public ScriptServiceModel(SolmetorInSight inSight, SolmetorInSightDisplay display, SolmetorCellLocation location, string expression)
        {
            if (inSight == null) { throw new ArgumentNullException("mInSight"); }
            if (expression == null) { throw new ArgumentNullException("expression"); }

            mInSight = inSight;
            mDisplay = display;
            mLocation = location;
            mExpression = expression;
            // The session is opened here at once, so each instance begins with a pending
            // single-run edit.
            mInSight.GetInternalIsp().SendRunSingleInit(mLocation, mExpression);
            mHasOpenedPropertySheet = true;

            mConsoleService = new ScriptConsoleServiceModel(mInSight);
        }

        private void OnCellError(object sender, CellErrorEventArgs e)
        {
            mLastError = e.CellError.ErrorString;
        }

        public string SensorName
        {
            get { return mInSight.Sensor.HostName; }
        }

        public string ExpressionArguments
        {
            get
            {
                // The range only sets a bound: enumeration is lazy and stops at the first index
                // for which FindArg returns null.
                var args = Enumerable
                    .Range(0, Int32.MaxValue)
                    .Select(argIndex => SolmetorParse.FindArg(mExpression, argIndex))
                    .TakeWhile(arg => arg != null)
                    .ToArray();

                return String.Join(",", args);
            }
            set
            {
                // Rebuilds the whole expression, so the value "1,2" gives "Script(1,2)", and any
                // other text in the old expression is dropped.
                mExpression = String.Format("Script({0})", value);
            }
        }

        public bool IsValid
        {
            // Only the Online state counts as valid.
            get { return mInSight.State == SolmetorInSightState.Online; }
        }

        public string LoadScript()
        {
            var script = "";
            var isp = mInSight.GetInternalIsp();
            try
            {
                // Communication failures are logged and an empty script is returned.
                var objData = isp.SystemResource.Get(GetScriptTextPath);
                script = objData == null ? "" : objData.ToString();
            }
            catch (SolmetorCommunicationException ex)
            {
                ExceptionHelper.Log(ex);
            }
            
            if (mDisplay != null)
            {
                // Reference ranges are cleared whenever a display exists, even when the load
                // failed.
                mDisplay.ReferenceRanges = null;
            }
            return script;
        }

        public Result<string, string> ExecuteScript()
        {
            var isp = mInSight.GetInternalIsp();
            string result;
            try
            {
                // Cleared first so an error from an earlier run is not reported again.
                mLastError = null;

                // The handler is attached only for this run and removed in finally, so only errors
                // raised during the run are captured.
                isp.CellError += OnCellError;
                isp.SendRunSingleRun(mExpression, false, wait: true);

                result = GetLastResult();
            }
            catch (SolmetorNetworkException)
            {
                // A network exception keeps any cell error already reported; otherwise it falls
                // back to the generic timeout message.
                if (mLastError == null)
                {
                    mLastError = FrameworkStrings.Script_GenericTimeoutError;
                }
                result = null;
            }
            finally
            {
                mInSight.GetInternalIsp().CellError -= OnCellError;
            }

            // Success depends on mLastError alone, so a cell error during a run that otherwise
            // completed still gives an error result.
            if (mLastError == null)
            {
                return Result<string, string>.FromValue(result);
            }

            return Result<string, string>.FromError(mLastError);
        }

        public bool AreArgumentsValid(string expressionArgs)
        {
            string exp = String.Format("Script({0})", expressionArgs);
            SolmetorParse parse = SolmetorParse.Parse(mInSight.GetInternalIsp().FunctionTable, mInSight.Sensor.ProcessorConstants, exp, 0);
            // The arguments pass only if the parse allows OK and the finished expression equals
            // the input exactly.
            return parse.AllowOK && parse.FinishedExpression == exp;
        }

        public Task WriteScript(string script)
        {
            // Asynchronous; the returned task is bounded by sStandardWaitTimeout.
            return mInSight.GetInternalIsp().SystemResource.PutAsync(GetScriptTextPath, script).ToTask(sStandardWaitTimeout);
        }

        public string GetLastResult()
        {
            object objData = mInSight.GetInternalIsp().SystemResource.Get(GetScriptCellValuePath);
            string result = null;

            // Hack for backwards compatibility so the script tool doesn't need to be updated

            var jsonString = objData as TelvarenJSONString;
            // JSON values are re-serialized with indentation; if that fails, the error is logged
            // and the raw text below is used.
            if (jsonString != null)
            {
                // If json then try to deserialize and serialize it again with formatting and indentation.

                try
                {
                    var deserialized = JsonConvert.DeserializeObject<object>(objData.ToString());
                    result = JsonConvert.SerializeObject(deserialized, Formatting.Indented);
                }
                catch (Exception e)
                {
                    ExceptionHelper.Log(e);
                }
            }

            if (result == null)
            {
                // A missing value becomes the literal text "null".
                result = objData == null
                    ? "null"
                    : objData.ToString();
            }

            return result;
        }


        public Task<string[]> GetConsoleLines()
        {
            return mConsoleService.GetConsoleLines();
        }

        public void Save()
        {
            // Commits only when a display exists, because the active range comes from its
            // controller; without a display the session stays open, and Backout can still cancel
            // it.
            if (mHasOpenedPropertySheet && mInSight != null && mDisplay != null)
            {
                mHasOpenedPropertySheet = false;
                mInSight.GetInternalIsp().UndoHandler.DoScriptChange(mLocation, mExpression, mDisplay.Controller.ActiveRange);
            }
        }

        public void Backout()
        {
            // Does nothing after Save or an earlier Backout, so a committed change is never
            // cancelled here.
            if (mHasOpenedPropertySheet)
            {
                mInSight.GetInternalIsp().SendRunSingleCancel();
                mHasOpenedPropertySheet = false;
            }
        }
    }
}
