using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.InSight;

namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// Implementation of a Track and Trace object for updating a spreadsheet with cell locations for a specified language
	/// </summary>
	internal class TelvarenInSightTracknTraceProvider : ITelvarenLanguageSelectionService
	{
		/// <summary>
		/// Language numbers run 0 to cMaxLanguages - 1, and each number is also the column offset
		/// from the tagged cell, so language 2 writes two columns to the right of the tag.
		/// </summary>
		const int cMaxLanguages = 3;

		private readonly SolmetorInSight _inSight;
		private StringBuilder _missingTags;

		#region Construction and destruction
		public TelvarenInSightTracknTraceProvider(SolmetorInSight inSight)
		{
			_inSight = inSight;
		}
		#endregion

		#region ITelvarenLanguageSelectionService Members

		/// <summary>
		/// Static so the wait/no-wait alternation carries across calls and across instances, and
		/// every second cell write waits whatever the table size.
		/// </summary>
		static bool alternateWait = true;

		public string LoadLanguageTable(int languageNumber, string languageFile, TelvarenProgressHandler onProgress)
		{
			string strTag;
			string strValue;
			int progressVal = 0;
			// Reset on each load so the returned message lists only the tags missing from this
			// file.
			_missingTags = new StringBuilder();

			if ((languageNumber < 0) || (languageNumber >= cMaxLanguages))
				throw new ArgumentOutOfRangeException("languageNumber");

			// Always true after the range check above; the block keeps the file parsing scoped.
			if ((languageNumber >= 0) && (languageNumber < cMaxLanguages))
			{
				System.Collections.Generic.List<string> languageFileContents = new System.Collections.Generic.List<string>();
				string fileString;

				// The whole file is read first so the progress total (line count, blank and short
				// lines included) is known before any cell is written.
				using (System.IO.StreamReader languageFileReader = new System.IO.StreamReader(languageFile))
				{
					while ((fileString = languageFileReader.ReadLine()) != null)
					{
						languageFileContents.Add(fileString);
					}
				}

				foreach (String s in languageFileContents)
				{
					if (s != String.Empty)
					{
						String[] tokens = s.Split('\t');

						// Lines with fewer than three tab-separated fields are skipped; column 0
						// is the tag and column 2 the text, and column 1 is ignored.
						if (tokens.Length >= 3)
						{
							strTag = tokens[0];
							strValue = tokens[2];
							SetLanguageValue(languageNumber, strTag, strValue);
							progressVal++;
							if (onProgress != null)
							{
								// The total counts every line, so progress may end below the total
								// when blank or short lines are present.
								onProgress(progressVal, languageFileContents.Count);
							}
						}
					}
				}
			}
			// A non-empty return lists unmatched tags separated by spaces; an empty string means
			// every tag was found.
			if (_missingTags.Length > 0)
			{
				return string.Format(Strings.MissingTags, _missingTags.ToString());
			}
			return "";
		}

		/// <summary>
		/// Sets a single tag in the table.
		/// </summary>
		/// <param name="languageNumber">Which language (0, 1, or 2) to edit</param>
		/// <param name="tag">Pattern element tag - matches spreadsheet cell</param>
		/// <param name="value">Value to place in matching cells</param>
		/// <remarks>
		/// Since SetExpression() sets the value of a single cell, and the acquisitions are so 
		/// cheap (less than 6 msec), we have to alternate acquiring and waiting with each cell
		/// read update. Hence the static boolean.
		/// The reason there is a wait at all is that these continually updating tables can
		/// cause the insight device to run out of available buffers. We could probably do a wait
		/// every N tags updated, as N goes up I need to handle the case where we never do a 
		/// wait for small language tables, or tables which have less than N tags.
		/// </remarks>
		private void SetLanguageValue(int languageNumber, string tag, string value)
		{
			try
			{
				// Exceptions are logged and swallowed so one bad tag does not stop the rest of the
				// table from loading.
				SolmetorCellLocation cellLocation = CellLocation(tag);
				if (cellLocation.IsValid)
				{
					cellLocation = AdjustCellLocationNColumn(cellLocation, languageNumber);
					if (cellLocation.IsValid)
					{
						// The leading apostrophe stores the value as literal text rather than as a
						// formula.
						_inSight.SetExpression(cellLocation, "'" + value, alternateWait);
						// Toggled only after a successful write, so skipped tags do not disturb
						// the alternation.
						alternateWait = !alternateWait;
					}
				}
			}
			catch (Exception e)
			{
				TelvarenApplication.LogCriticalException("SetLanguageValue", e);
			}
		}

		/// <summary>
		/// Returns the location of the cell with the specified symbolic tag.
		/// </summary>
		/// <param name="tag">Symbolic tag of cell</param>
		/// <returns></returns>
		private SolmetorCellLocation CellLocation(string tag)
		{
			SolmetorCellLocation cellLocation = new SolmetorCellLocation();
			int i = 0;
			bool found = false;
			// Tag matching ignores case, and the first matching cell wins when tags are
			// duplicated.
			string lowerTag = tag.ToLower();

			while (!found && (i < _inSight.Results.Cells.Count))
			{
				string cellTag = _inSight.Results.Cells[i].SymbolicTag;

				if ((cellTag != null) && lowerTag.Equals(cellTag.ToLower()))
				{
					cellLocation = new SolmetorCellLocation(_inSight.Results.Cells[i].Location.ToString());
					found = true;
				}
				i++;
			}
			if (found)
			{
				return cellLocation;
			}
			// Every unmatched tag is recorded here for the summary returned by LoadLanguageTable.
			_missingTags.Append(tag + " ");
			return SolmetorCellLocation.Invalid;
		}

		/// <summary>
		/// Adjusts a cell location by adding columns
		/// </summary>
		/// <param name="inLocation">The original cell location</param>
		/// <param name="columns">number of columns to add to the cell location</param>
		/// <returns>The adjusted cell location</returns>
		private SolmetorCellLocation AdjustCellLocationNColumn(SolmetorCellLocation inLocation, int columns)
		{
			// A new location is built so the caller's location is never modified.
			SolmetorCellLocation outLocation = new SolmetorCellLocation(inLocation.Row, inLocation.Column);
			outLocation.Column += columns;
			if (outLocation.IsValid)
			{
				return outLocation;
			}
			// An out-of-range column gives a default location, which callers treat as not valid.
			return new SolmetorCellLocation();
		}
		#endregion
	}
}
