using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.OCVMax
{
    /// <summary>This class holds data provided by the CharacterRemoved event. The CharacterRemoved event fires in addition to the standard Changed event after one or more characters in the arrangement have been removed.</summary>
    public class CogOCVMaxPatternCharacterRemovedEventArgs : System.EventArgs
    {
        /// <summary>
        /// All fields are set only in the constructor and have no setters, so each instance keeps
        /// the values it was raised with.
        /// </summary>
        private int paragraphPosition;
        private int linePosition;
        private int characterPosition;
        private int numCharacters;

        /// <summary>Construct the CogOCVMaxPatternCharacterRemovedEventArgs object with the supplied paragraph index, line index, character index, and count of removed characters.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="iL">The System::Int32 line index.</param>
        /// <param name="iC">The System::Int32 character index.</param>
        /// <param name="nC">The System::Int32 count of removed characters.</param>
        public CogOCVMaxPatternCharacterRemovedEventArgs(int iP, int iL, int iC, int nC)
        {
            paragraphPosition = iP;
            linePosition = iL;
            characterPosition = iC;
            // The removed range runs from iC to iC + nC - 1 within one line; for example iC 2 and
            // nC 3 covers characters 2, 3 and 4. No count is checked, so zero or negative values
            // pass through unchanged.
            numCharacters = nC;
        }

        /// <summary>The zero-based paragraph index of the removed character(s).</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The zero-based line index of the removed character(s).</summary>
        public int LinePosition
        {
            get { return linePosition; }
        }

        /// <summary>The zero-based character index of the first of the removed character(s).</summary>
        public int CharacterPosition
        {
            get { return characterPosition; }
        }

        /// <summary>The number of characters that were removed.</summary>
        public int NumCharacters
        {
            get { return numCharacters; }
        }
    }

    /// <summary>This class holds data provided by the CharacterChanged event. The CharacterChanged event fires in addition to the standard Changed event after some aspect of a character in the arrangement has been changed.</summary>
    public class CogOCVMaxPatternCharacterChangedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int linePosition;
        private int characterPosition;
        private bool positionValid;

        /// <summary>Construct the CogOCVMaxPatternCharacterChangedEventArgs object with the supplied paragraph index, line index, character index, and position valid value.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="iL">The System::Int32 line index.</param>
        /// <param name="iC">The System::Int32 character index.</param>
        /// <param name="posValid">Whether or not the position reported by this event is valid.</param>
        public CogOCVMaxPatternCharacterChangedEventArgs(int iP, int iL, int iC, bool posValid)
        {
            paragraphPosition = iP;
            linePosition = iL;
            characterPosition = iC;
            // When posValid is false the three indices are stored anyway, and a listener must not
            // use them to look up the character.
            positionValid = posValid;
        }

        /// <summary>The zero-based paragraph index of the changed character.</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The zero-based line index of the changed character.</summary>
        public int LinePosition
        {
            get { return linePosition; }
        }

        /// <summary>The zero-based character index of the changed character.</summary>
        public int CharacterPosition
        {
            get { return characterPosition; }
        }

        /// <summary>Whether or not the position reported by this event is valid.</summary>
        public bool PositionValid
        {
            get { return positionValid; }
        }
    }

    /// <summary>This class holds data provided by the CharacterAdded event. The CharacterAdded event fires in addition to the standard Changed event after one or more characters are added to the arrangement.</summary>
    public class CogOCVMaxPatternCharacterAddedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int linePosition;
        private int characterPosition;
        private int numCharacters;

        /// <summary>Construct the CogOCVMaxPatternCharacterAddedEventArgs object with the supplied paragraph index, line index, character index, and count of added characters.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="iL">The System::Int32 line index.</param>
        /// <param name="iC">The System::Int32 character index.</param>
        /// <param name="nC">The System::Int32 count of added characters.</param>
        public CogOCVMaxPatternCharacterAddedEventArgs(int iP, int iL, int iC, int nC)
        {
            paragraphPosition = iP;
            linePosition = iL;
            characterPosition = iC;
            // The added characters occupy iC to iC + nC - 1 in the line after the insertion; for
            // example iC 0 and nC 4 means characters 0 to 3 are new.
            numCharacters = nC;
        }

        /// <summary>The zero-based paragraph index of the added character(s).</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The zero-based line index of the added character(s).</summary>
        public int LinePosition
        {
            get { return linePosition; }
        }

        /// <summary>The zero-based character index of the first of the added character(s).</summary>
        public int CharacterPosition
        {
            get { return characterPosition; }
        }

        /// <summary>The number of characters that were added.</summary>
        public int NumCharacters
        {
            get { return numCharacters; }
        }
    }

    /// <summary>This class holds data provided by the LineRemoved event. The LineRemoved event fires in addition to the standard Changed event after one or more lines in the arrangement have been removed.</summary>
    public class CogOCVMaxPatternLineRemovedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int linePosition;
        private int numLines;

        /// <summary>Construct the CogOCVMaxPatternLineRemovedEventArgs object with the supplied paragraph index, line index, and count of removed lines.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="iL">The System::Int32 line index.</param>
        /// <param name="nL">The System::Int32 count of removed lines.</param>
        public CogOCVMaxPatternLineRemovedEventArgs(int iP, int iL, int nL)
        {
            paragraphPosition = iP;
            linePosition = iL;
            // The removed lines are iL to iL + nL - 1 within paragraph iP; for example iL 1 and nL
            // 2 covers lines 1 and 2.
            numLines = nL;
        }

        /// <summary>The zero-based paragraph index of the removed line(s).</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The zero-based line index of the first of the removed line(s).</summary>
        public int LinePosition
        {
            get { return linePosition; }
        }

        /// <summary>The number of lines that were removed.</summary>
        public int NumLines
        {
            get { return numLines; }
        }
    }

    /// <summary>This class holds data provided by the LineChanged event. The LineChanged event fires in addition to the standard Changed event after some aspect of a line in the arrangement has been changed.</summary>
    public class CogOCVMaxPatternLineChangedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int linePosition;
        private bool positionValid;

        /// <summary>Construct the CogOCVMaxPatternLineChangedEventArgs object with the supplied paragraph index, line index, and position valid value.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="iL">The System::Int32 line index.</param>
        /// <param name="posValid">Whether or not the position reported by this event is valid.</param>
        public CogOCVMaxPatternLineChangedEventArgs(int iP, int iL, bool posValid)
        {
            paragraphPosition = iP;
            linePosition = iL;
            // The paragraph and line indices are kept even when posValid is false, so listeners
            // should test PositionValid before using them.
            positionValid = posValid;
        }

        /// <summary>The zero-based paragraph index of the changed line.</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The zero-based line index of the changed line.</summary>
        public int LinePosition
        {
            get { return linePosition; }
        }

        /// <summary>Whether or not the position reported by this event is valid.</summary>
        public bool PositionValid
        {
            get { return positionValid; }
        }
    }

    /// <summary>This class holds data provided by the LineAdded event. The LineAdded event fires in addition to the standard Changed event after one or more lines are added to the arrangement.</summary>
    public class CogOCVMaxPatternLineAddedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int linePosition;
        private int numLines;

        /// <summary>Construct the CogOCVMaxPatternLineAddedEventArgs object with the supplied paragraph index, line index, and count of added lines.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="iL">The System::Int32 line index.</param>
        /// <param name="nL">The System::Int32 count of added lines.</param>
        public CogOCVMaxPatternLineAddedEventArgs(int iP, int iL, int nL)
        {
            paragraphPosition = iP;
            linePosition = iL;
            // The new lines sit at iL to iL + nL - 1 in paragraph iP, and any following lines
            // shift up by nL.
            numLines = nL;
        }

        /// <summary>The zero-based paragraph index of the added line(s).</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The zero-based line index of the first of the added line(s).</summary>
        public int LinePosition
        {
            get { return linePosition; }
        }

        /// <summary>The number of lines that were added.</summary>
        public int NumLines
        {
            get { return numLines; }
        }
    }

    /// <summary>This class holds data provided by the ParagraphRemoved event. The ParagraphRemoved event fires in addition to the standard Changed event after one or more paragraphs in the arrangement have been removed.</summary>
    public class CogOCVMaxPatternParagraphRemovedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int numParagraphs;

        /// <summary>Construct the CogOCVMaxPatternParagraphRemovedEventArgs object with the supplied paragraph index and count of removed paragraphs.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="nP">The System::Int32 count of removed paragraphs.</param>
        public CogOCVMaxPatternParagraphRemovedEventArgs(int iP, int nP)
        {
            paragraphPosition = iP;
            // The removed paragraphs are iP to iP + nP - 1, and later paragraphs shift down by nP,
            // so indices a listener cached for them become stale.
            numParagraphs = nP;
        }

        /// <summary>The zero-based paragraph index of the first of the removed paragraph(s).</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The number of paragraphs that were removed.</summary>
        public int NumParagraphs
        {
            get { return numParagraphs; }
        }
    }

    /// <summary>This class holds data provided by the ParagraphChanged event. The ParagraphChanged event fires in addition to the standard Changed event after some aspect of a paragraph in the arrangement has been changed.</summary>
    public class CogOCVMaxPatternParagraphChangedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private bool positionValid;

        /// <summary>Construct the CogOCVMaxPatternParagraphChangedEventArgs object with the supplied paragraph index and position valid value.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="posValid">Whether or not the position reported by this event is valid.</param>
        public CogOCVMaxPatternParagraphChangedEventArgs(int iP, bool posValid)
        {
            paragraphPosition = iP;
            // The paragraph index is kept whatever posValid says, so a listener must check
            // PositionValid before indexing with it.
            positionValid = posValid;
        }

        /// <summary>The zero-based paragraph index of the changed paragraph.</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>Whether or not the position reported by this event is valid.</summary>
        public bool PositionValid
        {
            get { return positionValid; }
        }
    }

    /// <summary>This class holds data provided by the ParagraphAdded event. The ParagraphAdded event fires in addition to the standard Changed event after one or more paragraphs are added to the arrangement.</summary>
    public class CogOCVMaxPatternParagraphAddedEventArgs : System.EventArgs
    {
        private int paragraphPosition;
        private int numParagraphs;

        /// <summary>Construct the CogOCVMaxPatternParagraphAddedEventArgs object with the supplied paragraph index and count of added paragraphs.</summary>
        /// <param name="iP">The System::Int32 paragraph index.</param>
        /// <param name="nP">The System::Int32 count of added paragraphs.</param>
        public CogOCVMaxPatternParagraphAddedEventArgs(int iP, int nP)
        {
            paragraphPosition = iP;
            // The added paragraphs occupy iP to iP + nP - 1, and paragraphs that followed move up
            // by nP.
            numParagraphs = nP;
        }

        /// <summary>The zero-based paragraph index of the first of the added paragraph(s).</summary>
        public int ParagraphPosition
        {
            get { return paragraphPosition; }
        }

        /// <summary>The number of paragraphs that were added.</summary>
        public int NumParagraphs
        {
            get { return numParagraphs; }
        }
    }
    /// <summary>This class holds data provided by the TrainProgress event. The TrainProgess event fires periodically during training.</summary>
    public class CogOCVMaxPatternTrainProgressEventArgs : System.EventArgs
    {
        /// <summary>
        /// Progress is fixed at construction, while the cancel flag is the one field a listener can
        /// change.
        /// </summary>
        private double progress;
        private bool cancelRequested;

        /// <summary>Construct the CogOCVMaxPatternTrainProgressEventArgs object with the supplied progress value.</summary>
        /// <param name="fractionComplete">The System::Double progress value. This should be in the range from zero to one inclusive.</param>
        public CogOCVMaxPatternTrainProgressEventArgs(double fractionComplete)
        {
            // The value is stored as given, with no clamping or check, so a caller passing 1.5 or
            // a negative number makes Progress report it unchanged.
            progress = fractionComplete;
            // Every new progress event starts uncancelled, so a cancel request does not carry over
            // into the next event instance; the trainer has to remember it if it should persist.
            cancelRequested = false;
        }


        /// <summary>The progress of training to date. This System::Double will be in the range from zero to one inclusive, where zero means no training yet complete and one means all training complete.</summary>
        public double Progress
        {
            get { return progress; }
        }

        /// <summary>Whether or not cancellation has been requested for this training.</summary>
        /// <returns>A System::Boolean. True if cancellation has been requested, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CancelRequested()
        {
            // The handler sets the flag through RequestCancel and the code that raised the event
            // reads it here, so the same instance must be handed to every listener and checked
            // after they return. The U1 marshalling returns the value as a single byte, so the
            // result crosses to native code as a one-byte boolean rather than the four-byte
            // default.
            return cancelRequested;
        }

        /// <summary>Request that training be cancelled.</summary>
        public void RequestCancel()
        {
            // The request is one-way: no member clears the flag, so once any listener asks to
            // cancel, later listeners of the same event cannot undo it.
            cancelRequested = true;
        }
    }

    /// <summary>This class holds data provided by the TuneProgress event. The TuneProgress event fires periodically during tuning.</summary>
    public class CogOCVMaxPatternTuneProgressEventArgs : System.EventArgs
    {
        /// <summary>
        /// Progress is set once in the constructor; the cancel flag is the only state a listener
        /// can alter.
        /// </summary>
        private double progress;
        private bool cancelRequested;

        /// <summary>Construct the CogOCVMaxPatternTuneProgressEventArgs object with the supplied progress value.</summary>
        /// <param name="fractionComplete">The System::Double progress value. This should be in the range from zero to one inclusive.</param>
        public CogOCVMaxPatternTuneProgressEventArgs(double fractionComplete)
        {
            // No range check is made here; the zero-to-one range holds only if the caller keeps to
            // it.
            progress = fractionComplete;
            // Each tuning progress event starts uncancelled, so the tuner must keep its own record
            // of an earlier cancel request.
            cancelRequested = false;
        }


        /// <summary>The progress of tuning to date. This System::Double will be in the range from zero to one inclusive, where zero means no tuning yet complete and one means all tuning complete.</summary>
        public double Progress
        {
            get { return progress; }
        }

        /// <summary>Whether or not cancellation has been requested for this tuning.</summary>
        /// <returns>A System::Boolean. True if cancellation has been requested, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CancelRequested()
        {
            // The flag is only read here; the tuning code must check it after raising the event,
            // because nothing in this object stops tuning by itself. The U1 marshalling returns
            // the value as one byte instead of the four-byte default boolean.
            return cancelRequested;
        }

        /// <summary>Request that tuning be cancelled.</summary>
        public void RequestCancel()
        {
            // No member resets the flag, so one request from any listener holds for the rest of
            // this event instance.
            cancelRequested = true;
        }
    }
}
