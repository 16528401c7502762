using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using System.Diagnostics;

namespace Cognex.FieldCalibrationApplication.Core
{
    ///<summary>This class provides a simplified wrapper around the Cognex.VisionPro.Comm.CogPrio class. Its purpose is to describe how to setup the
    ///functionality for our application, including handling edge cases that can arise when the class is used properly. This class is meant to be specific to our
    ///application and not be generalized so much that it becomes useless for our purposes.</summary>
    public class VisionControllerCommCardHandler
    {
        private CogPrio mPrio;
        private bool mTriggerLineSet;
        private int mInputBankLineNumber;

        ///<summary>Returns true if a valid comm card was detected and assigned. Otherwise returns false.</summary>
        public bool Selected
        {
            get { return mPrio != null; }
        }
#pragma warning disable CS1574 // XML comment has cref attribute that could not be resolved
        ///<summary>The number of lines in the comm card's input bank. Throws an exception if no comm card was selected.
        ///This is exposed to public to the end user so they can understand the range of the user-specified input bank line, particularly for an AVC unit
        ///with inputs from multiple DS1000 sensors.</summary>
#pragma warning restore CS1574 // XML comment has cref attribute that could not be resolved
        public int NumInputBankLines
        {
            get 
            {
                if(mPrio == null)
                {
                    throw new VisionControllerCommCardHandlerNotSelectedException();
                }
                return mPrio.GetNumLines(CogPrioBankConstants.Input);
            }
        }

        ///<summary>Returns true if a trigger line is set. Otherwise returns false.</summary>
        public bool IsTriggerLineSet
        {
            get { return mTriggerLineSet; }
        }

        ///<summary>The input bank line number that the output bank trigger line is set to. Throws an exception if no line is set.</summary>
        public int TriggerLineInputBankLineNumber
        {
            get
            {
                if(!mTriggerLineSet)
                {
                    throw new VisionControllerCommCardHandlerTriggerLineNotSetException();
                }
                return mInputBankLineNumber;
            }
        }

        ///<summary>Static helper method that returns a valid comm card or null if none was detected.</summary>
        ///<param name="commCard">The comm card to query</param>
        ///<returns>The comm card's CogPrio object or null if none was detected.</returns>
        public static CogPrio GetPRIO(CogCommCard commCard)
        {
            if(commCard == null)
            {
                throw new ArgumentNullException("commCard");
            }

            // A card with no discrete I/O access is reported as incompatible rather than as an
            // error, so FindCommCards can skip it.
            if(commCard.DiscreteIOAccess == null)
            {
                return null;
            }

            // Reuses the precision I/O object that is already active on the card, and creates one
            // only when none is active.
            CogPrio prio = commCard.DiscreteIOAccess.GetActivePrecisionIO();
            if(prio == null)
            {
                prio = commCard.DiscreteIOAccess.CreatePrecisionIO();
            }

            // Cards without the Reserved2 bank are treated as incompatible, because the trigger
            // and strobe responses are written to lines 2 and 3 of that bank.
            if(!prio.IsBankSupported(CogPrioBankConstants.Reserved2))
            {
                return null;
            }

            return prio;
        }

        ///<summary>Finds comm cards attached to the computer that will work with the present application.</summary>
        ///<returns>An enumerable collection of comm cards.</returns>
        public static List<CogCommCard> FindCommCards()
        {
            Trace.WriteLine("Searching for compatible comm cards...");

            List<CogCommCard> validCommCards = new List<CogCommCard>();

            // Every card is tested with GetPRIO, which may create a precision I/O object on any
            // card that has discrete I/O access.
            foreach(CogCommCard commCard in new CogCommCards())
            {
                if(GetPRIO(commCard) != null)
                {
                    Trace.WriteLine("\tdiscovered compatible comm card (name " + commCard.Name + ")");
                    validCommCards.Add(commCard);
                }
            }

            return validCommCards;
        }

        ///<summary>Assigns the comm card handler a comm card and clears all of its trigger events. Throws an exception if a trigger line is already set
        ///for a previously assigned comm card.</summary>
        ///<param name="commCard">The comm card to receive.</param>
        ///<returns>True if the comm card is valid. Otherwise false.</returns>
        public bool SelectCommCard(CogCommCard commCard)
        {
            Trace.WriteLine("Selecting comm card");

            // Replacing the card while a trigger line is routed would leave the old card's event
            // live with no handler tracking it, so the caller must clear the trigger line first.
            // Reselecting with no line set is allowed.
            if(mPrio != null && mTriggerLineSet)
            {
                throw new VisionControllerCommCardHandlerTriggerLineAlreadySetException();
            }

            CogPrio prio = GetPRIO(commCard);
            if(prio == null)
            {
                return false;
            }

            Trace.WriteLine("\tclearing existing trigger events");
            // Assigned before clearing because ClearPrioTriggerLine does nothing while mPrio is
            // null. A newly selected card therefore starts with no events, whatever was configured
            // on it before.
            mPrio = prio;
            ClearPrioTriggerLine();

            return true;
        }

        ///<summary>If necessary, searches for a valid comm card and if one is found, assigns the comm card handler with it.</summary>
        ///<returns>True if a valid comm card was detected or was already selected. Otherwise false.</returns>
        public bool SelectCommCard()
        {
            if(mPrio == null)
            {
                List<CogCommCard> commCards = FindCommCards();

                if(commCards.Count == 0)
                {
                    Trace.WriteLine("No compatible comm card found");
                    return false;
                }

                Trace.WriteLine("Selecting first compatible comm card");
                // The bool result is ignored, since GetPRIO already accepted every card in the
                // list. If a trigger line is set, this call cannot throw, because this branch only
                // runs while mPrio is null.
                SelectCommCard(commCards.First());
            }

            return true;
        }

        ///<summary>Trigger event description for a single input bank line. When the line is low and transitions high, the trigger signal to the sensors is
        ///enabled. The output bank lines trigger and trigger strobe are set high.</summary>
        ///<param name="inputBankLineNumber">The input line number to setup the trigger event for.</param>
        ///<returns>The trigger event.</returns>
        private static CogPrioEvent MakeCogPrioEvent(int inputBankLineNumber)
        {
            // Only a rising edge on the chosen input line fires the event, so holding the line
            // high produces one trigger, not repeated ones.
            CogPrioEventCauseLine line = new CogPrioEventCauseLine
            {
                LineBank = CogPrioBankConstants.Input,
                LineNumber = inputBankLineNumber,
                LineTransition = CogPrioLineTransitionConstants.LowToHigh
            };

            //trigger line - DS1000 comm cards support OutputLine02 as the trigger line
            CogPrioEventResponseLine triggerLine = new CogPrioEventResponseLine
            {
                OutputLineBank = CogPrioBankConstants.Reserved2,
                OutputLineNumber = 2,
                OutputLineValue = CogPrioOutputLineValueConstants.OneOrHigh,
                PulseDuration = 10,
                DelayType = CogPrioDelayTypeConstants.None,
                DelayValue = 0
            };

            //trigger strobe line - DS1000 comm cards support OutputLine03 as the trigger strobe line
            CogPrioEventResponseLine triggerStrobeLine = new CogPrioEventResponseLine
            {
                OutputLineBank = CogPrioBankConstants.Reserved2,
                OutputLineNumber = 3,
                OutputLineValue = CogPrioOutputLineValueConstants.OneOrHigh,
                PulseDuration = 10,
                DelayType = CogPrioDelayTypeConstants.None,
                DelayValue = 0
            };

            // A single event drives both output lines, so the trigger and the strobe always pulse
            // together with the same 10 duration and no delay.
            return new CogPrioEvent
            {
                Name = "TriggerDS1000",
                CausesLine = new CogPrioEventCauseLineCollection { line },
                ResponsesLine = new CogPrioEventResponseLineCollection { triggerLine, triggerStrobeLine }
            };
        }

        ///<summary>Clears all event triggers from the comm card and resets the input bank line trigger.</summary>
        public void ClearPrioTriggerLine()
        {
            if(mPrio == null)
            {
                //comm card was never selected, nothing to clear
                return;
            }
            mPrio.Events.Clear();
            mTriggerLineSet = false;
            // -1 marks that no line is set. TriggerLineInputBankLineNumber relies on
            // mTriggerLineSet, not on this value.
            mInputBankLineNumber = -1;
        }

        ///<summary>Clears all event triggers from the comm card and resets the input bank line trigger.</summary>
        ///<param name="acqFifos">AcqFifos being used for acquisition. The comm card disables DS1000 trigger signals so they can be re-enabled if the
        ///clearing is done while trigger is enabled to the sensors (call also makes sure acqFifos agree with supplied sensorList).</param>
        ///<param name="sensorList">List of sensors (call also makes sure acqFifos agree with supplied sensorList).</param>
        public void ClearTriggerLine(List<ICogAcqFifo> acqFifos, SensorList sensorList)
        {
            Trace.WriteLine("Clearing trigger line");

            AcqFifoHandler.Check(acqFifos, sensorList, checkNotRunning:false);
            // The family of the first acq fifo stands for the whole list, so the list is expected
            // to hold one sensor family only.
            SensorFamily sensorFamily = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifos.First()));

            //disable all DS1000 trigger signals, remembering what their trigger enable state was
            List<bool> acqFifoTriggerStates = new List<bool>();
            if(sensorFamily == SensorFamily.DS1000)
            {
                Trace.WriteLine("\tdisabling trigger");
                foreach(ICogAcqFifo acqFifo in acqFifos)
                {
                    // The states are stored by index so the restore loop below can pair each fifo
                    // with its own earlier state. This depends on the list not changing between
                    // the two loops.
                    acqFifoTriggerStates.Add(acqFifo.OwnedTriggerParams.TriggerEnabled);
                    acqFifo.OwnedTriggerParams.TriggerEnabled = false;
                }
            }

            Trace.WriteLine("\tclearing existing trigger events");
            ClearPrioTriggerLine();

            //re-enable all DS1000 trigger signals to previous state
            if(sensorFamily == SensorFamily.DS1000)
            {
                Trace.WriteLine("\tsetting trigger signal to Opto type and restoring trigger");
                for(int acqFifoIndex=0; acqFifoIndex < acqFifos.Count; acqFifoIndex++)
                {
                    // Clearing the event takes away the card's output pulses, so the sensors are
                    // switched back to the opto-isolated signal before their trigger is restored.
                    acqFifos[acqFifoIndex].OwnedProfileCameraParams.TriggerSignal = CogProfileCameraTriggerSignalConstants.OptoIsolated;
                    acqFifos[acqFifoIndex].OwnedTriggerParams.TriggerEnabled = acqFifoTriggerStates[acqFifoIndex];
                }
            }
        }

        /// <summary>Sets the comm card's trigger line to the specified input bank line and sets the comm card's output bank trigger and trigger strobe lines high
        ///in response.</summary>
        ///<param name="inputBankLineNumber">The lin to set.</param>
        ///<param name="acqFifos">AcqFifos being used for acquisition. The comm card disables DS1000 trigger signals when setting the trigger line and re-enables
        ///the trigger signals so that they are triggered off of the comm card's output bank trigger lines (call also makes sure acqFifos agree with supplied sensorList).</param>
        ///<param name="sensorList">List of sensors (call also makes sure acqFifos agree with supplied sensorList).</param>
        public void SetTriggerLine(int inputBankLineNumber, List<ICogAcqFifo> acqFifos, SensorList sensorList)
        {
            Trace.WriteLine("Setting DS1000 output bank trigger line to input bank line number " + inputBankLineNumber);

            if(mPrio == null)
            {
                throw new VisionControllerCommCardHandlerNotSelectedException();
            }
            // Valid lines run from 0 to NumInputBankLines - 1. For example, a bank of 8 lines
            // accepts 0 through 7.
            if(inputBankLineNumber < 0 || inputBankLineNumber >= NumInputBankLines)
            {
                throw new VisionControllerCommCardHandlerInvalidLineNumberException();
            }

            AcqFifoHandler.Check(acqFifos, sensorList, checkNotRunning:false);
            // Unlike ClearTriggerLine, this call refuses non-DS1000 sensors instead of skipping
            // them, because the event only drives the DS1000 output lines.
            if(SensorHandler.GetSensorFamilyFromString(sensorList,AcqFifoHandler.GetAcqFifoName(acqFifos.First())) != SensorFamily.DS1000)
            {
                throw new VisionControllerCommCardHandlerInvalidSensorModelException();
            }

            //disable all DS1000 trigger signals since clearing trigger lines changes output lines
            Trace.WriteLine("\tdisabling trigger");
            // Trigger is turned off before the events change, so the sensors do not react to
            // output-line changes while the event is being replaced.
            foreach(ICogAcqFifo acqFifo in acqFifos)
            {
                acqFifo.OwnedTriggerParams.TriggerEnabled = false;
            }

            Trace.WriteLine("\tclearing existing trigger events and adding new event");
            ClearPrioTriggerLine();
            mPrio.Events.Add(MakeCogPrioEvent(inputBankLineNumber));

            // If the event is rejected, the method throws with triggers still disabled and the
            // state left cleared, so IsTriggerLineSet stays false.
            if(!mPrio.Valid)
            {
                throw new VisionControllerCommCardHandlerInvalidEventException();
            }
            mTriggerLineSet = true;
            mInputBankLineNumber = inputBankLineNumber;

            //re-enable all DS1000 trigger signals, which in turn enables trigger signal to comm card and sets it to Differential
            Trace.WriteLine("\tsetting trigger signal to Differential type and enabling trigger");
            foreach(ICogAcqFifo acqFifo in acqFifos)
            {
                // Only fifos whose camera reports the DS1000 family take the differential signal
                // from the card's outputs. The others stay on opto-isolated.
                acqFifo.OwnedProfileCameraParams.TriggerSignal = acqFifo.OwnedProfileCameraParams.CameraFamily == CogProfileCameraFamilyConstants.DS1000
                    ? CogProfileCameraTriggerSignalConstants.Differential : CogProfileCameraTriggerSignalConstants.OptoIsolated;
                // Trigger is enabled unconditionally, so any fifo whose trigger was off before
                // this call will now be enabled.
                acqFifo.OwnedTriggerParams.TriggerEnabled = true;
            }
        }
    }
}
