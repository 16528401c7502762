using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Used to associate a text title with an integer registry
	/// that can be set to change what dialogs are shown in
	/// an application.
	/// </summary>
	[ComVisible(false)]
	public sealed class SolmetorWizardData
	{
		#region Member Variables

		private readonly string mTitle;
		private readonly SolmetorCellLocation mLocation;
		private readonly int mIndex;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Creates a SolmetorWizardData class object.
		/// </summary>
		/// <param name="title">Text that should replace the "&lt;&lt; Back" text on a dialog.</param>
		/// <param name="location">The registry that determines what dialog should be shown.</param>
		/// <param name="index">The value of the registry that will cause this dialog to be shown.</param>
		public SolmetorWizardData(string title, SolmetorCellLocation location, int index)
		{
			// A null or empty title is replaced by a generated text that includes the location.
			if (!string.IsNullOrEmpty(title))
			{
				mTitle = title;
			}
			else
			{
				mTitle = Strings.InvalidWizardDataTitle(location.ToString());
			}
			mLocation = location;
			mIndex = index;
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Title of a dialog depending on where the user is in the application.
		/// </summary>
		public string Title
		{
			get { return mTitle; }
		}
		/// <summary>
		/// Returns the SolmetorCellLocation where the %user registry exists.
		/// </summary>
		public SolmetorCellLocation Location
		{
			get { return mLocation; }
		}
		/// <summary>
		/// The integer registry value that will cause a given dialog to be shown in an application.
		/// </summary>
		public int Index
		{
			get { return mIndex; }
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Determines if the user is on the first user dialog in the application.
		/// </summary>
		/// <param name="wizardData">The list of user dialogs for this application.</param>
		/// <param name="currentIndex">The registry value corresponding to the current dialog.</param>
		/// <param name="cells">To compute dependencies between a dialog and cells within the application.</param>
		/// <returns>True if the indicated Index points to the first dialog in the application.</returns>
		public static bool IsFirstDialog(SolmetorWizardData[] wizardData, int currentIndex, SolmetorCellCollection cells)
		{
			return (GetNextDialog(wizardData, currentIndex, true, cells) < 0);
		}

		/// <summary>
		/// Determines if the user is on the last user dialog in the application.
		/// </summary>
		/// <param name="wizardData">The list of user dialogs for this application.</param>
		/// <param name="currentIndex">The registry value corresponding to the current dialog.</param>
		/// <param name="cells">To compute dependencies between a dialog and cells within the application.</param>
		/// <returns>True if the indicated Index points to the last dialog in the application.</returns>
		public static bool IsLastDialog(SolmetorWizardData[] wizardData, int currentIndex, SolmetorCellCollection cells)
		{
			// Reaching the end of the array means no later dialog qualifies.
			return GetNextDialog(wizardData, currentIndex, false, cells) >= wizardData.Length;
		}

		/// <summary>
		/// Gets the first dialog registry that points to a valid (not off) dialog.
		/// </summary>
		/// <param name="wizardData">The list of user dialogs for this application.</param>
		/// <param name="cells">To compute dependencies between a dialog and cells within the application.</param>
		/// <returns>A registry value that specifies the first dialog to jump to.</returns>
		public static int GetFirstDialog(SolmetorWizardData[] wizardData, SolmetorCellCollection cells)
		{
			// Starting from -1 makes the scan begin at element 0. An end-of-array result is mapped
			// to -1, meaning no dialog is available.
			int val = GetNextDialog(wizardData, -1, false, cells);
			if (val >= wizardData.Length)
			{
				val = -1;
			}
			return val;
		}

		/// <summary>
		/// Gets the vision determined next user and assistant dialog registry value.
		/// </summary>
		/// <param name="wizardData">The list of user dialogs for this application.</param>
		/// <param name="currentIndex">The registry value corresponding to the current dialog.</param>
		/// <param name="backwards">True to get the next dialog registry going backwards in the list; 
		/// False to get the next dialog registry going forwards in the list.</param>
		/// <param name="cells">To compute dependencies between a dialog and cells within the application.</param>
		/// <returns>A registry value that specifies the next dialog to jump to.</returns>
		public static int GetNextDialog(SolmetorWizardData[] wizardData, int currentIndex, bool backwards, SolmetorCellCollection cells)
		{
			int retVal = currentIndex;
			if (wizardData != null)
			{
				int increment = (backwards ? -1 : 1);
				retVal += increment;
				while (retVal >= 0 && retVal < wizardData.Length)
				{
					SolmetorWizardData data = wizardData[retVal];
					if (data.Index >= 0)
					{
						SolmetorCell cell = cells[data.Location];
						if ((cell != null) &&
							(cell.Enabled))
						{
							break;
						}
					}
					retVal += increment;
				}
			}
			return retVal;
		}

		#endregion

	}
}
