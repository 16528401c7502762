namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	using Cognex.Diagnostics;
	using Cognex.Extensions;
	using Cognex.InSight;
	using Cognex.InSight.Cell;
	using Cognex.InSight.Controls.Display;

	/// <summary>
	/// View model class used by the SpreadsheetEditorControl
	/// </summary>
	public class SpreadsheetEditorViewModel : INotifyPropertyChanged
	{
		private SolmetorInSightDisplay display;
		private SolmetorInSight insight;
		private string currentCellName;
		private IDataValidator<string> cellNameValidator;
		private List<string> cellNames = new List<string>();

		/// <summary>
		/// Creates a new SpreadsheetEditorViewModel
		/// </summary>
		/// <param name="display">Display being used with SpreadsheetEditor</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpreadsheetEditorViewModel(SolmetorInSightDisplay display)
		{
			this.display = display;
			display.RunModeChanged += new EventHandler(On_Display_RunModeChanged);
			display.CurrentCellChanged += new EventHandler(On_Display_CurrentCellChanged);
			// Routes camera replacement through the InSight setter, which moves the event
			// subscriptions to the new camera.
			display.InSightChanged += delegate { InSight = display.InSight; };

			this.CellNameValidator = new CallbackValidator<string>(OnValidateCellName);
		}

		#region Event Handlers

		[MethodImpl(MethodImplOptions.NoInlining)]
		void On_Display_RunModeChanged(object sender, EventArgs e)
		{
			// Exceptions are traced, not thrown, so a failed refresh does not escape the display's
			// event.
			try
			{
				if (!display.RunMode && display.InSight != null)
				{
					if (display.InSight.State == SolmetorInSightState.Connected)
					{
						// Run the sheet to make sure things are up to date for the UI
						display.InSight.CogSocket.Sheet.GetLatestSheetResult();
					}
				}
			}
			catch (Exception ex)
			{
				TracePlugIn.Error.TraceException(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void On_InSight_ResultsChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("CurrentCellName");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void On_Display_CurrentCellChanged(object sender, EventArgs e)
		{
			NotifyPropertyChanged("CurrentCellName");
			NotifyPropertyChanged("CurrentCellIndex");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			UpdateNameComboBox();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateNameComboBox()
		{
			if (this.InSight != null && this.InSight.State == SolmetorInSightState.Connected)
			{
				this.InSight.MakeNewResult(false, true);
			}

			NotifyPropertyChanged("CurrentCellName");
		}

		#endregion
		#region Spreadsheet CurrentCellName
		private SolmetorInSight InSight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return insight; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Detaches from the previous camera so it stops raising changes on this view
				// model.
				if (insight != null)
				{
					insight.ResultsChanged -= On_InSight_ResultsChanged;
					insight.StateChanged -= InSight_StateChanged;
				}
				insight = value;
				if (insight != null)
				{
					insight.ResultsChanged += On_InSight_ResultsChanged;
					insight.StateChanged += InSight_StateChanged;
					UpdateNameComboBox();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the spreadsheet cell that is selected in the editor.
		/// </summary>
		public string CurrentCellName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				String result = string.Empty;
				// Empty when there is no camera or results, or when it is not connected.
				if (this.InSight?.Results?.Cells != null && this.InSight.State != SolmetorInSightState.NotConnected)
				{
					SolmetorCellLocation currentLocation = display.CurrentCell;
					// Starts from the location text, so an unnamed cell shows its location.
					result = currentLocation.ToString(false, false);
					SolmetorCell currentCell = this.InSight.Results.Cells[display.CurrentCell];
					if (!SolmetorCell.IsNullOrEmpty(currentCell) && !string.IsNullOrEmpty(currentCell.Name))
					{
						result = currentCell.Name;
					}
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				string newName = value ?? string.Empty;

				if (this.InSight == null)
				{
					return;
				}

				if (this.InSight.State == SolmetorInSightState.NotConnected)
				{
					return;
				}

				// The getter yields the cell's name or its location text, so re-entering either
				// one returns here without raising a notification.
				if (CurrentCellName == newName)
				{
					return;
				}

				SolmetorCell namedCell = this.InSight.Results.Cells.FindCellByName(newName);
				SolmetorCellLocation location = SolmetorCellLocation.TryParse(value);

				// A string that parses as a cell location wins over a cell of that name. Only text
				// that is neither a location nor an existing name renames the current cell, and
				// only outside run mode and after the validator accepts it.
				if (location.IsValid)
				{
					display.CurrentCell = location;
					display.EnsureCellIsVisible(location);
					display.Focus();
				}
				else if (!SolmetorCell.IsNullOrEmpty(namedCell))
				{
					display.CurrentCell = namedCell.Location;
					display.EnsureCellIsVisible(namedCell.Location);
					display.Focus();
				}
				else if (!display.RunMode && CellNameValidator.IsValid(newName))
				{
					SolmetorCell currentCell = this.InSight.Results.Cells[display.CurrentCell];

					// Skips the round trip to the camera when the cell already has this name.
					if (SolmetorCell.IsNullOrEmpty(currentCell) || currentCell.Name != newName)
					{
						this.InSight.CogSocket.Sheet.PutCellNameAndRunSheet(display.CurrentCell, newName);
						display.Focus();
					}

					currentCellName = newName;
				}

				// Raised even when nothing changed, so a bound control re-reads the getter and
				// shows the cell's real name rather than rejected text.
				NotifyPropertyChanged("CurrentCellName");
			}
		}


		/// <summary>
		/// Gets or sets the index (relative to <see cref="CellNames"/>) of the spreadsheet cell that is selected in the editor.
		/// </summary>
		public int CurrentCellIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return cellNames.IndexOf(CurrentCellName); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (cellNames.IsValidIndex(value))
				{
					CurrentCellName = cellNames[value];
				}

				// Raised even for an out-of-range index, so the control snaps back to the actual
				// selection.
				NotifyPropertyChanged("CurrentCellIndex");
			}
		}

		/// <summary>
		/// Method used by the SpreadsheetEditorControl to validate that the user-entered string is a valid name for the cell.
		/// </summary>
		/// <param name="enteredName">Name to be tested</param>
		/// <param name="messageIfNotValid">Message if it is not valid</param>
		/// <returns>True if it is a valid name for the cell</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool OnValidateCellName(string enteredName, out string messageIfNotValid)
		{
			if (this.InSight == null || this.InSight.State == SolmetorInSightState.NotConnected)
			{
				messageIfNotValid = Properties.Resources.NotConnected;
				return false;
			}

			string name = enteredName ?? "";

			// An empty entry asks to clear the name. The getter returns location text only for an
			// unnamed cell, so clearing is refused there.
			if (name == "")
			{
				SolmetorCellLocation currentCellLocation = SolmetorCellLocation.TryParse(this.CurrentCellName);
				if (currentCellLocation.IsValid)
				{
					messageIfNotValid = Properties.Resources.CannotClearANameForAnUnnamedCell;
					return false;
				}

				messageIfNotValid = null;
				return true;
			}

			SolmetorCell enteredCell = this.InSight.Results?.Cells?.FindCellByName(name);
			SolmetorCellLocation enteredCellLocation = SolmetorCellLocation.TryParse(enteredName);

			// Locations and existing names pass without a camera check, because the setter moves
			// to those cells instead of renaming.
			if (!enteredCellLocation.IsValid && SolmetorCell.IsNullOrEmpty(enteredCell))
			{
				this.InSight.ValidateCellName(display.CurrentCell, enteredName);
			}

			messageIfNotValid = null;
			return true;
		}

		/// <summary>
		/// Gets a validator used to test if a given cell name is valid
		/// </summary>
		public IDataValidator<string> CellNameValidator
		{
			get { return cellNameValidator; }
			private set { cellNameValidator = value; }
		}

		/// <summary>
		/// Event called by the containing combo box when the drop down list is opened.
		/// </summary>
		/// <remarks>
		/// The user may have added, deleted or renamed cells in the spreadsheet section of the UI. This method
		/// detects whether any cells have been renamed and updates the display accordingly.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDropDownOpened()
		{
			UpdateCellNames();
		}
		#endregion

		#region Spreadsheet Cell Names

		/// <summary>
		/// Gets a list of current cell names in the spreadsheet.
		/// </summary>
		/// <remarks>
		/// Use this property to supply a list of cell names to a combo box or list box.
		/// </remarks>
		public List<string> CellNames
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return cellNames; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				// Replaces the list and notifies only when count or order differ. Callers always
				// pass a new list, so the old one is never changed in place.
				if (cellNames.Count != value.Count)
				{
					cellNames = value;
					NotifyPropertyChanged("CellNames");
					return;
				}

				for (int i = 0; i < cellNames.Count; i++)
				{
					if (cellNames[i] != value[i])
					{
						cellNames = value;
						NotifyPropertyChanged("CellNames");
						return;
					}
				}
			}
		}

		/// <summary>
		/// Updates the value of <see cref="CellNames"/> to the contain the current spreadsheet cell names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCellNames()
		{
			List<string> newCellNames;
			// When there is no connected camera, the previous names stay as they were.
			if ((display.InSight != null) && (display.InSight.State != SolmetorInSightState.NotConnected))
			{
				newCellNames = new List<string>();
				foreach (SolmetorCellInfo cellInfo in display.InSight.Results.Cells.CreateCellInfoCollection())
				{
					newCellNames.Add(cellInfo.Name);
				}
                // Need to sort or the SpreadsheetPickerControl combo box will always sort which throws off the
                // control as the list sent here over remoting isn't ordered or reordered while local doesn't automatically apply a sort.
                newCellNames.Sort();

				this.CellNames = newCellNames;
			}
		}
		#endregion

		#region INotifyPropertyChanged

		private PropertyChangedEventHandler propChanged;

		/// <summary>
		/// Event that indicates that one of the properties of this view model has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
			{
				PropertyChangedEventHandler oldHandler;
				PropertyChangedEventHandler newHandler;
				// Swaps the delegate only if no other thread changed it since it was read, and
				// retries otherwise, so concurrent subscriptions are not lost.
				do
				{
					oldHandler = propChanged;
					newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
				} while (System.Threading.Interlocked.CompareExchange(ref propChanged, newHandler, oldHandler) != oldHandler);
			}
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
			{
				PropertyChangedEventHandler oldHandler;
				PropertyChangedEventHandler newHandler;
				do
				{
					oldHandler = propChanged;
					newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
				} while (System.Threading.Interlocked.CompareExchange(ref propChanged, newHandler, oldHandler) != oldHandler);
			}
		}

		/// <summary>
		/// Notifies the control that a property has changed.
		/// </summary>
		/// <param name="propName">Name of property thas has changed</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyPropertyChanged(string propName)
		{
			// Reads the field once, so a concurrent unsubscribe cannot leave it null between the
			// check and the call.
			PropertyChangedEventHandler handler = propChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propName));
			}
		}
		#endregion
	}
}
