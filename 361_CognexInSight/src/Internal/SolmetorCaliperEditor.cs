/*
 * Reads and writes the caliper scoring methods of one spreadsheet cell on an In-Sight sensor by
 * sending text commands through the sensor's EV message handler. Init, the InSight setter or
 * Detach binds the editor to a sensor and cell location, and every command embeds that location's
 * string form, so a sensor must be bound before any scoring call. Slots are numbered 0 through 9:
 * GetScoringMethods reads slots in order and parses the handler's last response, while
 * SetScoringMethods writes every slot and fills unmatched ones with a blank command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
    [Serializable(), System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorCaliperEditor : MarshalByRefObject, ICaliperEditor
    {
        /// <summary>
        /// Not serialized, so a deserialized editor has a null sensor until Init is called again.
        /// </summary>
        [NonSerialized()]
        private SolmetorInSight mInSight;
        private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
        private static readonly TraceSwitch mSwitch = new TraceSwitch("Caliper", "Trace Level");
        /// <summary>
        /// Placeholder {0} takes the cell location and {1} the slot index; the remaining arguments
        /// are fixed.
        /// </summary>
        private const string BlankMethod = "AddScoringMethod({0},{1},0,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1)";

        public SolmetorCaliperEditor()
            : base()
        {
        }

        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Only the sensor changes here; the current cell location is kept.
                Init(value, mCellLocation);
            }
        }

        public SolmetorCellLocation CellLocation
        {
            get
            {
                return mCellLocation;
            }
        }

        public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation)
        {
            mInSight = insight;
            mCellLocation = celllocation;
        }


        public void Detach()
        {
            // Clears both sensor and location, after which scoring calls fail on the null sensor.
            Init(null, SolmetorCellLocation.Invalid);
        }

        public ReadOnlyCollection<SolmetorCaliperScoringMethod> GetScoringMethods(Int32 regionWidth, Int32 edgeWidth, EdgeMode mode)
        {
            List<SolmetorCaliperScoringMethod> methods = new List<SolmetorCaliperScoringMethod>();

            SolmetorCaliperScoringMethod method = null;

            // The loop stops at the first non-zero result, so with slot 3 failing only slots 0 to
            // 2 are returned.
            for (Int32 i = 0; i < 10; ++i)
            {
                try
                {
                    Int32 result;
                    result = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(String.Format("GetScoringMethod({0},{1})", mCellLocation.ToString(), i));
                    if (result != 0)
                    {
                        // this indicates no more methods. Even if there are more gaps in the sequence
                        // let's break out
                        break;
                    }

                    string payload = mInSight.GetInternalIsp().EvMessageHandler.LastResponse;

                    // An empty payload skips this slot but keeps the loop going.
                    if (!String.IsNullOrEmpty(payload))
                    {
                        // The slot index i becomes the method's id; a null result is dropped.
                        method = SolmetorCaliperScoringMethod.Deserialize(payload, i, regionWidth, edgeWidth, mode);
                        if (method != null)
                        {
                            methods.Add(method);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception, including a null sensor, is logged only at error trace level
                    // and the loop moves on to the next slot.
                    Trace.WriteLineIf(mSwitch.TraceError, "GetScoringMethod Failed Ex:" + e.ToString());
                }
            }

            return new ReadOnlyCollection<SolmetorCaliperScoringMethod>(methods);
        }

        public void SetScoringMethods(ReadOnlyCollection<SolmetorCaliperScoringMethod> methods)
        {
            // Set all scoring Methods upto the capacity. Unset values
            // will have a blank scoring style
            for (Int32 index = 0; index < 10; ++index)
            {
                // look for the required id in our list
                SolmetorCaliperScoringMethod method = null;
                // The first entry whose Id matches wins; entries with ids outside 0 to 9 are never
                // sent.
                foreach (SolmetorCaliperScoringMethod thismethod in methods)
                {
                    if (thismethod.Id == index)
                    {
                        method = thismethod;
                        break;
                    }
                }

                if (method != null)
                {
                    // if found, serialize
                    Int32 result = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(method.Serialize(mCellLocation.ToString()));
                }
                else
                {
                    // For slot 4 with no method this sends AddScoringMethod with the cell
                    // location, 4, then 0 and eleven -1 values.
                    String Command = String.Format(BlankMethod, mCellLocation.ToString(), index);
                    // if not found, send blank cmd
                    Int32 result = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(Command);
                }
            }
        }

        public void SetScoringMethod(SolmetorCaliperScoringMethod method)
        {
            // The command result is ignored, so a rejected write is not reported.
            Int32 result = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand(method.Serialize(mCellLocation.ToString()));
        }

        public void ClearScoringMethods()
        {
            // Send clear methods
            Int32 result = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommand("ClearScoringMethods(" + mCellLocation.ToString() + ")");
        }
    }
}
