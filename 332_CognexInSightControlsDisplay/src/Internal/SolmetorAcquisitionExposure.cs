/*
 * Reads and writes the camera exposure time through one of two backends picked in the constructor.
 * With an EasyBuilder system present, exposure lives in the acquisition's exposure-time float
 * cell. Otherwise it is the argument with help ID 970 of the function in cell A0, changed by
 * rewriting that cell's expression. The outer class only forwards to the chosen backend and widens
 * its float limits to decimal. Exceptions caught inside the Try methods come back as a false
 * return.
 */
using Cognex.InSight.Extensions;
using System;
using System.Globalization;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal
{
    class SolmetorAcquisitionExposure
    {
        private readonly BaseImageExposure mExposure;

        /// <summary>
        /// The backend is chosen once here, so if CurrentEasyBuilderSystem changes later, this
        /// instance keeps using the backend it started with.
        /// </summary>
        public SolmetorAcquisitionExposure(SolmetorInSightDisplay display)
        {
            if (display.CurrentEasyBuilderSystem != null)
                this.mExposure = new AcquireSnippetExposure(display.CurrentEasyBuilderSystem);
            else
                this.mExposure = new AcquireImageExposure(display.InSightInternal);
        }

        /// <summary>
        /// The explicit float-to-decimal conversion throws OverflowException for NaN, infinity or
        /// values outside the decimal range.
        /// </summary>
        public decimal Minimum => (decimal)this.mExposure.Minimum;

        public decimal Maximum => (decimal)this.mExposure.Maximum;

        public bool IsEditable => this.mExposure.IsEditable;

        public bool TrySet(float value) => this.mExposure.TrySet(value);
        public bool TryGet(out float value) => this.mExposure.TryGet(out value);

        private abstract class BaseImageExposure
        {
            public abstract bool IsEditable { get; }
            public abstract float Minimum { get; }
            public abstract float Maximum { get; }

            public abstract bool TrySet(float value);

            public abstract bool TryGet(out float value);
        }

        private class AcquireImageExposure : BaseImageExposure
        {
            private readonly SolmetorInSight inSight;
            private readonly Cognex.InSight.Internal.SolmetorIspClient isp;
            private readonly Cognex.InSight.Internal.SolmetorFunction function;
            private readonly Cognex.InSight.Internal.SolmetorFunctionArg arg;

            /// <summary>
            /// The function and its exposure argument are resolved once and cached. Single throws
            /// if no argument, or more than one, carries help ID 970, so construction fails instead
            /// of producing a backend with no exposure argument.
            /// </summary>
            public AcquireImageExposure(SolmetorInSight inSight)
            {
                this.inSight = inSight;

                this.isp = inSight.GetInternalIsp();
                var acquire = inSight.Results.Cells["A0"];
                this.function = this.isp.FunctionTable.FindFunction(acquire.GetExpression());
                this.arg = Enumerable.Range(0, this.function.NumberOfArgs)
                    .Select(i => this.function.GetArg(i))
                    .Single(a => a.HelpID == 970); // 970 is the ID of the InSight Exposure Timer
            }

            public override float Minimum => arg.MinVal;
            public override float Maximum => arg.MaxVal;

            /// <summary>
            /// The A0 expression is re-read on every call, so editability tracks the cell's current
            /// text. It is true only when the exposure argument parses as a number.
            /// </summary>
            public override bool IsEditable
            {  get
                {
                    Cell.SolmetorCell c = this.inSight.Results.Cells["A0"];
                    var e = Cognex.InSight.Internal.SolmetorParse.FindArg(c.GetExpression(), this.arg.Index);

                    return e.TryParseInvariant(out float exp);
                }
            }

            /// <summary>
            /// Only the exposure argument is replaced and the rest of the current expression is
            /// kept. InvariantCulture formats 12.5 as "12.5" even under a culture whose decimal
            /// separator is a comma.
            /// </summary>
            public override bool TrySet(float value)
            {
                bool retVal = false;

                if (IsEditable)
                {
                    try
                    {
                        Cell.SolmetorCell c = this.inSight.Results.Cells["A0"];
                        string e = c.GetExpression();
                        e = Cognex.InSight.Internal.SolmetorParse.ReplaceArg(e, this.arg.Index, value.ToString(CultureInfo.InvariantCulture));
                        this.isp.SetExpression(c.Location, e, true);
                        retVal = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Parsing uses the invariant culture to match how TrySet writes the value. On any
            /// failure, value is 0 and the result is false.
            /// </summary>
            public override bool TryGet(out float value)
            {
                value = 0;

                try
                {
                    Cell.SolmetorCell c = this.inSight.Results.Cells["A0"];
                    string e = c.GetExpression();
                    string exp = Cognex.InSight.Internal.SolmetorParse.FindArg(e, this.arg.Index);
                    return float.TryParse(exp, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        private class AcquireSnippetExposure : BaseImageExposure
        {
            private readonly EZBuilder.EasyBuilderSystem easyBuilder;

            public AcquireSnippetExposure(EZBuilder.EasyBuilderSystem easyBuilder)
            {
                this.easyBuilder = easyBuilder;
            }

            /// <summary>
            /// Falls back to 0 when the exposure cell cannot be fetched.
            /// </summary>
            public override float Minimum
            {
                get
                {
                    var exposureTimeCell = this.GetCell();
                    return exposureTimeCell?.MinValue ?? 0f;
                }
            }

            /// <summary>
            /// Falls back to 100 when the exposure cell cannot be fetched, so a missing cell gives
            /// the range 0 to 100.
            /// </summary>
            public override float Maximum
            {
                get
                {
                    var exposureTimeCell = this.GetCell();
                    return exposureTimeCell?.MaxValue ?? 100f;
                }
            }

            /// <summary>
            /// A null Acquisition means no exposure cell exists, so the value is reported as not
            /// editable rather than throwing.
            /// </summary>
            public override bool IsEditable => this.easyBuilder.Acquisition != null
                ? this.easyBuilder.Acquisition.ExposureTimeLocation.IsValid
                : false;

            public override bool TrySet(float value)
            {
                var retVal = false;

                if (this.IsEditable)
                {
                    try
                    {
                        SolmetorCellLocation exposureTimeLocation = this.easyBuilder.Acquisition.ExposureTimeLocation;
                        this.easyBuilder.SetCellEditFloat(exposureTimeLocation, value);
                        retVal = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                return retVal;
            }

            /// <summary>
            /// Reports the cell's current value whenever the cell can be fetched, even when
            /// IsEditable is false.
            /// </summary>
            public override bool TryGet(out float value)
            {
                value = 0;

                var exposureTimeCell = GetCell();
                // Casting to object forces a plain reference check, bypassing any == overload the
                // cell type may define.
                if ((object)exposureTimeCell != null)
                {
                    value = exposureTimeCell.Value;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Any failure is caught and turned into null, including a null Acquisition or a
            /// location that does not hold a float edit cell. Callers treat null as "no exposure
            /// cell".
            /// </summary>
            private Cell.SolmetorCellEditFloat GetCell()
            {
                try
                {
                    SolmetorCellLocation exposureTimeLocation = this.easyBuilder.Acquisition.ExposureTimeLocation;
                    var exposureTimeCell = this.easyBuilder.InSight.GetCell<Cell.SolmetorCellEditFloat>(exposureTimeLocation);
                    return exposureTimeCell;
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
