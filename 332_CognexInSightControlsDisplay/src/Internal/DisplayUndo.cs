/*
 * Tracks whether undo and redo are available, and their menu texts, for the current
 * SolmetorInSight. Attach and Detach subscribe to its StateChanged event and to the UndoChanged
 * event of its internal object, and both handlers recompute right away. ComputeValue reads the
 * undo handler only when an object is present, connected and reports undo support. Otherwise both
 * actions are disabled and the texts fall back to the resource strings. OnChanged is raised only
 * when one of the four values differs.
 */
using Cognex.InSight.Internal;
using Res = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets a value, text, or null if not available.
    /// </summary>
    internal sealed class DisplayUndo : DynamicValueInSightProperty
    {
        private bool mUndoEnabled;
        private bool mRedoEnabled;
        private string mUndoText;
        private string mRedoText;

        public DisplayUndo(DisplayInSight inSight) :
            base(inSight)
        {
        }

        protected override void Attach(SolmetorInSight inSight)
        {
            inSight.StateChanged += new SolmetorStateChangedEventHandler(inSight_StateChanged);
            inSight.GetInternalIsp().UndoChanged += new UndoEventHandler(inSight_UndoChanged);
        }

        protected override void Detach(SolmetorInSight inSight)
        {
            // Removing newly created delegates still works, because delegate equality compares
            // target and method; these match the handlers added in Attach.
            inSight.StateChanged -= new SolmetorStateChangedEventHandler(inSight_StateChanged);
            inSight.GetInternalIsp().UndoChanged -= new UndoEventHandler(inSight_UndoChanged);
        }

        private void inSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            ComputeValue();
        }

        private void inSight_UndoChanged(object sender, UndoEventArgs e)
        {
            ComputeValue();
        }

        public bool UndoEnabled
        {
            get
            {
                Validate();
                return mUndoEnabled;
            }
        }

        public bool RedoEnabled
        {
            get
            {
                Validate();
                return mRedoEnabled;
            }
        }

        public string UndoText
        {
            get
            {
                Validate();
                return mUndoText;
            }
        }

        public string RedoText
        {
            get
            {
                Validate();
                return mRedoText;
            }
        }

        protected override void ComputeValue()
        {
            bool undoEnabled = false;
            bool redoEnabled = false;
            // These defaults apply when the object is missing, disconnected or without undo
            // support, so the menu texts come from resources and both actions stay disabled.
            string undoText = Res.InSightDisplayUndoMenuString;
            string redoText = Res.InSightDisplayRedoMenuString;
            // The checks are ordered so that Sensor is read only on a non-null, connected object.
            if (mInSight.Value != null && mInSight.Value.State != SolmetorInSightState.NotConnected && mInSight.Value.Sensor.ProcessorConstants.IsUndoSupported)
            {
                UndoHandler undoHandler = mInSight.Value.GetInternalIsp().UndoHandler;
                undoEnabled = undoHandler.UndoEnabled;
                redoEnabled = undoHandler.RedoEnabled;
                undoText = undoHandler.UndoText;
                redoText = undoHandler.RedoText;
            }
            if (mUndoEnabled != undoEnabled || mRedoEnabled != redoEnabled || mUndoText != undoText || mRedoText != redoText)
            {
                mUndoEnabled = undoEnabled;
                mRedoEnabled = redoEnabled;
                mUndoText = undoText;
                mRedoText = redoText;
                OnChanged();
            }
        }
    }
}
