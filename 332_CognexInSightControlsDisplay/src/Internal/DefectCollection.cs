using System;
using System.Collections.Generic;
using System.IO;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    // Manages the current list of detected defects
    internal class DefectCollection : IDefectListManager
    {
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;
        private List<FlawDetectDefect> mDefects = new List<FlawDetectDefect>();
        private readonly List<FlawDetectDefect> mSelected = new List<FlawDetectDefect>();
        private List<FlawDetectDefect> mReceiveBuffer;

        public DefectCollection()
        { }

        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            // The message handler follows the sensor: it is removed from the old one before being
            // added to the new one.
            set
            {
                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().IspMessage -= HandleIspMessage;
                }
                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().IspMessage += HandleIspMessage;
                }
            }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        public List<FlawDetectDefect> Defects
        {
            get { return mDefects; }
        }

        public List<FlawDetectDefect> SelectedDefects
        {
            get { return mSelected; }
        }

        private FlawDetectDefect FindDefectByIndex(int index)
        {
            foreach (FlawDetectDefect defect in mDefects)
            {
                if (defect.Index == index)
                {
                    return defect;
                }
            }
            return null;
        }

        // From the selected defects, rebuild the list of selected
        // defects based on their index.
        private void FixupSelection()
        {
            if (mSelected.Count == 0)
            {
                return;
            }
            // Make copy of current selection, and make empty selection.
            var oldSelection = new List<FlawDetectDefect>(mSelected);
            mSelected.Clear();
            mSelected.Capacity = oldSelection.Count;
            // For each current defect in the selected list, look
            // to see if the defect still exists
            foreach (FlawDetectDefect defect in oldSelection)
            {
                FlawDetectDefect newDefect = FindDefectByIndex(defect.Index);
                if (newDefect != null)
                {
                    mSelected.Add(newDefect);
                }
            }
        }

        /// <summary>
        /// Always clears first, so null or an empty list means no selection. Defects not in the
        /// current list are dropped. The event fires even when nothing changed.
        /// </summary>
        public void SelectDefects(List<FlawDetectDefect> selected)
        {
            mSelected.Clear();
            if (selected == null)
            {
                selected = new List<FlawDetectDefect>();
            }
            foreach (FlawDetectDefect defect in selected)
            {
                // Make sure input defects are defects we have.
                // (And the caller isn't just making it up).
                if (mDefects.Contains(defect))
                {
                    mSelected.Add(defect);
                }
            }
            // Fire event to update listeners (list view) of the
            // selected defects:
            if (SelectedDefectsChanged != null)
            {
                SelectedDefectsChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler DefectsChanged;

        public event EventHandler SelectedDefectsChanged;

        private delegate void IspMessageHandler(IspReader br);

        /// <summary>
        /// Runs on the display's UI thread through BeginInvoke, so the buffer and lists are touched
        /// only there.
        /// </summary>
        private void HandleDefectData(IspReader br)
        {
            // unused:
            br.ReadUInt16();

            var solmetorCellLocation = new SolmetorCellLocation();
            solmetorCellLocation.Row = br.ReadInt16();
            solmetorCellLocation.Column = br.ReadInt16();

            // For each defect, send back total count, index, count, 
            // then for each defect: type, size, contrast, roi
            uint totalCount = br.ReadUInt32();
            uint index = br.ReadUInt32();
            uint count = br.ReadUInt32();

            // Receive buffer empty, defects received so far are 0.
            if (index == 0)
            {
                // Create a new buffer; it grows as the defects arrive.
                mReceiveBuffer = new List<FlawDetectDefect>();
            }

            // The defects must continue the buffer and fit within totalCount.
            if (mReceiveBuffer == null ||
                totalCount > int.MaxValue ||
                count > totalCount ||
                index > totalCount - count ||
                index != mReceiveBuffer.Count)
            {
                return;
            }

            // Store the defects:
            // Note that count can be 0, in which case index doesn't
            // contain a valid value.
            // Recieve the defects into the Receive buffer.
            // When all defects have been received, switch
            // the receive buffer with the available defects.
            for (int i = 0; i < count; i++)
            {
                // The defect's Index is its position in the full transfer, not within this chunk.
                int defectCounter = (int)i + (int)index;
                var defect = new FlawDetectDefect(defectCounter)
                    {
                        Type = (FlawDetectDefectType)br.ReadUInt16(),
                        Size = br.ReadUInt16(),
                        Contrast = (short)br.ReadUInt32(),
                        Row = br.ReadUInt32(),
                        Column = br.ReadUInt32(),
                        Width = br.ReadUInt32(),
                        Height = br.ReadUInt32()
                    };
                mReceiveBuffer.Add(defect);
            }

            // All defects received.
            if (totalCount == (index + count))
            {
                // Receive all the defects (possibly 0).
                mDefects = mReceiveBuffer;
                mReceiveBuffer = null;

                // Force a fixup in case some of the
                // defects that we're selected weren't
                // sent as a response to an ignore:
                FixupSelection();

                if (DefectsChanged != null)
                {
                    DefectsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Ignores anything but defect-list reports, and reports while no display is set since the
        /// parsing is marshalled through the display.
        /// </summary>
        private void HandleIspMessage(object sender, IspMessageEventArgs e)
        {
            if (e.MessageBytes == null)
            {
                return;
            }

            // count 2 + index 4 + 12 (type 2, size 2, contrast 4, roi left 4) + roi width 4 + 4 (height)
            if (e.Type != IspMsgType.DefectData)
            {
                return;
            }

            if (mDisplay == null)
            {
                return;
            }

            // The stream wraps the message bytes without copying; the reader is passed on and read
            // later on the UI thread.
            var ms = new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true);
            var br = new IspReader(ms, mInSight.Language);

            mDisplay.BeginInvoke(new IspMessageHandler(HandleDefectData), new object[] { br });
        }
    }
}
