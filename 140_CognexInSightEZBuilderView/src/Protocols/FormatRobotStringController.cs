using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// Controller for the FormatRobotString dialog box.
    /// </summary>
    internal class FormatRobotStringController
    {
        #region Fields

        readonly IFormatRobotStringView mView;
        EasyBuilderSystem mEasyBuilderSystem;
        IFormatRobotStringProtocol mProtocol;
        readonly List<FixtureItem> mFixtureList = new List<FixtureItem>();

        #endregion

        #region Construction

        /// <summary>
        /// Value Constructor.
        /// </summary>
        /// <param name="view">An instance of an IFormatRobotStringView window.</param>
        internal FormatRobotStringController(IFormatRobotStringView view)
        {
            mView = view;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Initializes the controller.
        /// </summary>
        /// <param name="easyBuilderSystem">Easy Builder System Object.</param>
        /// <param name="protocol">Sets up the protocol used for the robot string.</param>
        internal void Init(EasyBuilderSystem easyBuilderSystem, IFormatRobotStringProtocol protocol)
        {
            mEasyBuilderSystem = easyBuilderSystem;
            mProtocol = protocol;
            if (mProtocol != null)
            {
                mFixtureList.Clear();
                FixtureItem[] displayFixtures = mEasyBuilderSystem.GetDisplayFixtures();
                List<SolmetorCellRange> cellRanges = mProtocol.RobotPositions;

                //make sure the indexes stays lined up with display fixtures
                foreach (var cell in cellRanges)
                {
                    //go thru fixtures and see if equal
                    foreach (var item in displayFixtures)
                    {
                        if (item.CellRange.Equals(cell))
                        {
                            mFixtureList.Add(item);
                            break; //continue with next cell
                        }
                    }
                }
                mView.SetItems(mFixtureList);
            }
            // Runs even with a null protocol, which then allows no robot positions.
            UpdateEnables();
        }

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        internal void OnAdd(List<FixtureItem> fixtures)
        {
            foreach (var fixtureItem in fixtures)
            {
                if (mFixtureList.Count < mProtocol.MaxRobotPositions)
                {
                    mFixtureList.Add(fixtureItem);
                }
                else
                {
                    SolmetorMessageBox.Show(Resources.EZBuilderView.MaximumNumberOfItemsHasBeenExceeded, Resources.EZBuilderView.Warning, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Stop);
                    break;
                }
            }

            mView.SetItems(mFixtureList);
            // Selects the last item, which is the newest one added, or -1 when the list is empty.
            mView.SelectedItemIndex = mFixtureList.Count - 1;
            UpdateEnables();
            return;
        }

        /// <summary>
        /// Removes an item from the list.
        /// </summary>
        internal void OnRemove()
        {
            int index = mView.SelectedItemIndex;
            if (index >= 0 && index < mFixtureList.Count)
            {
                int i = index;
                mFixtureList.RemoveAt(i);
                mView.SetItems(mFixtureList);
                // Keeps the selection at the same position, or moves it to the new last item when
                // the last one was removed; it becomes -1 when the list is now empty.
                mView.SelectedItemIndex = Math.Min(i, mFixtureList.Count - 1);
                UpdateEnables();
            }
        }

        /// <summary>
        /// Moves an item up in the list.
        /// </summary>
        internal void OnMoveUp()
        {
            int index = mView.SelectedItemIndex;
            // Index 0 is excluded because the first item cannot move higher.
            if (index > 0 && index < mFixtureList.Count)
            {
                int i = index;
                FixtureItem fixtureItem = mFixtureList[i];
                mFixtureList.RemoveAt(i);
                i--;
                mFixtureList.Insert(i, fixtureItem);
                mView.SetItems(mFixtureList);
                mView.SelectedItemIndex = i;
                UpdateEnables();
            }
        }

        /// <summary>
        /// Moves an item down in the list.
        /// </summary>
        internal void OnMoveDown()
        {
            int index = mView.SelectedItemIndex;
            // The last item is excluded because it cannot move lower.
            if (index >= 0 && index < (mFixtureList.Count - 1))
            {
                int i = index;
                FixtureItem fixtureItem = mFixtureList[i];
                mFixtureList.RemoveAt(i);
                i++;
                mFixtureList.Insert(i, fixtureItem);
                mView.SetItems(mFixtureList);
                mView.SelectedItemIndex = i;
                UpdateEnables();
            }
        }

        /// <summary>
        /// Handler for the SelectedIndexChanged event
        /// </summary>
        internal void OnSelectedIndexChanged()
        {
            UpdateEnables();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// All buttons stay disabled while the sensor is offline.
        /// </summary>
        void UpdateEnables()
        {
            bool isInSightOnline = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online);
            int fixtureCount = mFixtureList.Count;
            int maxFixtureCount = mProtocol != null ? mProtocol.MaxRobotPositions : 0;
            int selectedIndex = mView.SelectedItemIndex;
            FixtureItem[] displayFixtures = mEasyBuilderSystem.GetDisplayFixtures();
            // Add is allowed while under both the protocol maximum and the number of display
            // fixtures after the first one. For example, with 6 display fixtures at most 5 can be
            // listed.
            mView.AddEnabled = isInSightOnline && fixtureCount < maxFixtureCount && fixtureCount < displayFixtures.Length - 1;
            mView.RemoveEnabled = isInSightOnline && !(selectedIndex == -1);
            mView.MoveUpEnabled = isInSightOnline && selectedIndex > 0;
            // Requires a selected item that is not the last one.
            mView.MoveDownEnabled = isInSightOnline && selectedIndex >= 0 && selectedIndex < (fixtureCount - 1);
        }
        
        #endregion

    }
}
