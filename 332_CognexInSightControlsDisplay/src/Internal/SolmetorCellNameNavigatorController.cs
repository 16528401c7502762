/*
 * Keeps a name box in step with a spreadsheet-style display. It lists the symbolic tag names whose
 * cells fall in the display's active range and shows the current cell's tag, or its address if it
 * has none. It lets the user jump to a cell or rename it. Display events refresh the message
 * handler first, then the name list and current name, since both read the handler. Typed text is
 * colour-coded on each change, Enter commits it through the undo handler, and Escape restores the
 * last loaded text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
	internal class SolmetorCellNameNavigatorController
	{
		/// <summary>
		/// Result of CheckSymbolicTag. Only Invalid and ValidChange recolour the box, and only
		/// ValidChange lets Enter rename the current cell.
		/// </summary>
		enum SymbolicTagStatus { Empty, Unchanged, CellRange, Invalid, Duplicate, ValidChange };

		readonly ISolmetorCellNameNavigatorView _view;
		SolmetorInSightDisplay _display;
		EvMessageHandler _messageHandler;
		UndoHandler _undoHandler;
		string[] _nameList = new string[0];
		/// <summary>
		/// Set while the controller itself writes to the view, so _view_SelectedIndexChanged
		/// ignores the selection changes those writes raise instead of navigating.
		/// </summary>
		bool _updatingNameList = false;
		/// <summary>
		/// Text as last loaded or committed. Escape puts it back, and ApplyNameChange does nothing
		/// while the box still equals it.
		/// </summary>
		string _originalText = "";

		public SolmetorCellNameNavigatorController( ISolmetorCellNameNavigatorView view )
		{
			_view = view;
			_view.TextChanged += new EventHandler( _view_TextChanged );
			_view.SelectedIndexChanged += new EventHandler( _view_SelectedIndexChanged );
			_view.KeyDown += new System.Windows.Forms.KeyEventHandler( _view_KeyDown );
			_view.KeyPress += new System.Windows.Forms.KeyPressEventHandler( _view_KeyPress );
			_nameList = new string[0];
		}

		public void Dispose()
		{
			// Removing a fresh delegate instance works because delegates compare equal by target
			// and method.
			_view.TextChanged -= new EventHandler( _view_TextChanged );
			_view.SelectedIndexChanged -= new EventHandler( _view_SelectedIndexChanged );
			_view.KeyDown -= new System.Windows.Forms.KeyEventHandler( _view_KeyDown );
			_view.KeyPress -= new System.Windows.Forms.KeyPressEventHandler( _view_KeyPress );
			// Going through the property unhooks the display events, clears both handlers and
			// empties the shown list.
			Display = null;
		}

		[DefaultValue( null )]
		[Description("Specifies the display control with which this navigator is associated.")]
		public SolmetorInSightDisplay Display
		{
			get { return _display; }
			set
			{
				if( _display != value )
				{
					// The old display is unhooked before the swap so its events no longer reach
					// this controller.
					if( _display != null )
					{
						_display.InSightChanged -= new EventHandler(_display_InSightChanged);
						_display.CurrentCellChanged -= new EventHandler(_display_CurrentCellChanged);
						_display.ResultsChanged -= new EventHandler(_display_ResultsChanged);
					}
					_display = value;
					if( _display != null )
					{
						_display.InSightChanged += new EventHandler(_display_InSightChanged);
						_display.CurrentCellChanged += new EventHandler(_display_CurrentCellChanged);
						_display.ResultsChanged += new EventHandler(_display_ResultsChanged);

						// Loads the current cell's name after the message handler is refreshed;
						// UpdateMessageHandler below still runs when the display is set to null.
						UpdateMessageHandler();
						UpdateCurrentName();
					}
					UpdateMessageHandler();
					UpdateNameList();
				}
			}
		}

		public string[] NameList
		{
			get { return _nameList; }
			private set 
			{ 
				_nameList = value;
				// ShowNameList can change the view's selection, and the flag stops that from being
				// taken as a user pick.
				_updatingNameList = true;
				_view.ShowNameList( value );
				_updatingNameList = false;
			}
		}

		void _display_ResultsChanged( object sender, EventArgs e )
		{
			UpdateNameList();
			UpdateSymbolicTagStatus();
		}

		void _display_InSightChanged( object sender, EventArgs e )
		{
			UpdateMessageHandler();
			UpdateNameList();
			UpdateCurrentName();
		}

		void _display_CurrentCellChanged( object sender, EventArgs e )
		{
			UpdateCurrentName();
		}

		void UpdateMessageHandler()
		{
			if( _display != null && _display.InSightInternal != null && _display.InSightInternal.State != SolmetorInSightState.Disconnected )
			{
				_messageHandler = _display.InSightInternal.GetInternalIsp().EvMessageHandler;
				_undoHandler = _display.InSightInternal.GetInternalIsp().UndoHandler;
			}
			else
			{
				_messageHandler = null;
				_undoHandler = null;
			}
		}

		void UpdateNameList()
		{
			SolmetorCellRange validRange;
			if( _display != null && _display.ResultsInternal != null )
			{
				// Without results the range falls back to SolmetorCellRange.Empty, so tags are
				// filtered against that instead of the active range.
				validRange = _display.ActiveRange;
			}
			else
			{
				validRange = SolmetorCellRange.Empty;
			}
			List<string> names = new List<string>();
			if( _messageHandler != null )
			{
				foreach( SolmetorSymbolicTag tag in _messageHandler.TagMapCollection )
				{
					// For example, a tag outside the active range is left out, so the drop-down
					// offers only cells that NavigateTo will accept.
					if( validRange.Contains( tag.Location ) )
					{
						names.Add( tag.Name );
					}
				}
			}
			// Default culture-aware string ordering, so the same tag set always produces the same
			// array for the comparison below.
			names.Sort();
			string[] nameArray = names.ToArray();

			// The view is refreshed only when the contents differ, so a results update with
			// unchanged tags does not reset the list.
			if( !ArraysAreEqual( NameList, nameArray ) )
			{
				NameList = nameArray;
			}
		}

		private static bool ArraysAreEqual(string[] first, string[] second)
		{
			// Same reference, including both null, counts as equal. Otherwise the lengths and then
			// each element are compared with ordinal string equality.
			if (first == second)
			{
				return true;
			}

			if (first == null || second == null)
			{
				return false;
			}

			if (first.Length != second.Length)
			{
				return false;
			}

			for (int i = 0; i < first.Length; i++)
			{
				if (first[i] != second[i])
				{
					return false;
				}
			}

			return true;
		}

		void UpdateCurrentName()
		{
			// Writing Text can move the view's selection, and the flag keeps that from triggering
			// navigation.
			_updatingNameList = true;
			if( _display == null || !_display.Connected || _messageHandler == null )
			{
				_view.Text = "";
				_originalText = "";
				_view.Enabled = false;
			}
			else
			{
				// The location indexer returns null for an untagged cell, which then shows its
				// address text instead.
				SolmetorSymbolicTag tag = _messageHandler.TagMapCollection[_display.CurrentCell];
				if( tag != null )
				{
					_view.Text = tag.Name;
				}
				else
				{
					_view.Text = _display.CurrentCell.ToString();
				}
				_originalText = _view.Text;

				_view.Enabled = true;
			}
			_updatingNameList = false;
		}

		void _view_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( _updatingNameList )
			{
				return;
			}
			// A non-negative SelectedIndex means the text came from a list entry, so it is looked
			// up as a tag name.
			if( _display != null && _display.Connected && _messageHandler != null && _view.SelectedIndex >= 0 )
			{
				SolmetorSymbolicTag tag = _messageHandler.TagMapCollection[_view.Text];
				if( tag != null )
				{
					NavigateTo( tag.Location );
				}
			}
		}

		void NavigateTo( SolmetorCellLocation location )
		{
			// Locations outside the active range are ignored, leaving the current cell unchanged.
			if( _display.ActiveRange.Contains( location ) )
			{
				_display.CurrentCell = location;
				_display.EnsureCellIsVisible( _display.CurrentCell );
			}
		}

		void _view_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// KeyData includes modifiers, so Shift+Left and similar combinations match no case and
			// keep their default behaviour. Plain arrows move the display's current cell instead
			// of the caret.
			switch( e.KeyData )
			{
				case System.Windows.Forms.Keys.Escape:
					_view.Text = _originalText;
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Enter:
					ApplyNameChange();
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Left:
					_display.Edit.MoveLeft.Execute();
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Right:
					_display.Edit.MoveRight.Execute();
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Up:
					_display.Edit.MoveUp.Execute();
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Down:
					_display.Edit.MoveDown.Execute();
					e.Handled = true;
					break;
			}
		}
		
		void _view_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			// Letters, digits, '_', '.' and control characters such as Backspace pass through.
			// Anything else, e.g. '-' or a space, is marked handled and never reaches the box.
			if( e.KeyChar >= 'a' && e.KeyChar <= 'z' || e.KeyChar >= 'A' && e.KeyChar <= 'Z' || e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '_' || e.KeyChar == '.' || Char.IsControl( e.KeyChar ) )
			{
			}
			else 
			{
				e.Handled = true;
			}
		}

		void ApplyNameChange()
		{
			// The checks run in a fixed order. Unchanged text or a disconnected display does
			// nothing, and empty text clears the current cell's tags. Text that parses as a range
			// selects it, and an existing tag name jumps to its cell. Only text left after all of
			// these can become a new name.
			if( _view.Text == _originalText || _display == null || !_display.Connected )
			{
				return;
			}
			else if( String.IsNullOrEmpty( _view.Text ) )
			{
				if( _undoHandler != null )
				{
					_undoHandler.DoClearOpcTags( new SolmetorCellRange( _display.CurrentCell ) );
				}
			}
			else
			{
				SolmetorCellRange range = SolmetorCellRange.TryParse( _view.Text );
				if( !range.IsEmpty )
				{
					_display.SelectedRange = range;
					_display.CurrentCell = range.Location;
					_display.EnsureCellIsVisible( range.Location );
				}
				else if( _messageHandler != null && _messageHandler.TagMapCollection[_view.Text] != null )
				{
					SolmetorSymbolicTag tag = _messageHandler.TagMapCollection[_view.Text];

					_display.SelectedRange = new SolmetorCellRange( tag.Location );
					_display.CurrentCell = tag.Location;
					_display.EnsureCellIsVisible( tag.Location );
				}
				else if( CheckSymbolicTag( _view.Text, _display.CurrentCell ) == SymbolicTagStatus.ValidChange )
				{
					if( _messageHandler != null && _undoHandler != null )
					{
						SolmetorSymbolicTag oldTag = _messageHandler.TagMapCollection[_display.CurrentCell];
						SolmetorSymbolicTag newTag;
						if( oldTag != null )
						{
							// A renamed tag keeps the old tag's three flags, while a newly tagged
							// cell starts with all three false.
							newTag = new SolmetorSymbolicTag( _display.CurrentCell, _view.Text, oldTag.ExposeToOpc, oldTag.AuditMessage, oldTag.InEasyView );
						}
						else
						{
							newTag = new SolmetorSymbolicTag( _display.CurrentCell, _view.Text, false, false, false );
						}

						// Updated before the commit, so Escape afterwards returns to the new name.
						_originalText = _view.Text;
						// The edit is built on a copy: the current cell's tag is removed and the
						// new one added, then the old and new collections go to the undo handler.
						SolmetorSymbolicTagCollection tagList = new SolmetorSymbolicTagCollection( _messageHandler.TagMapCollection );
						tagList.Remove( _display.CurrentCell );
						tagList.Add( newTag );
						_undoHandler.DoOpcTagEditor( _messageHandler.TagMapCollection, tagList );
					}
				}
			}
		}

		void _view_TextChanged( object sender, EventArgs e )
		{
			UpdateSymbolicTagStatus();
		}

		SymbolicTagStatus CheckSymbolicTag( string tagName, SolmetorCellLocation tagLocation )
		{
			// Empty text and anything that parses as a cell range are classified before any
			// lookup. Range-like text therefore can never become a tag name.
			if( String.IsNullOrEmpty( tagName ) )
			{
				return SymbolicTagStatus.Empty;
			}
			else if( !SolmetorCellRange.TryParse( tagName ).IsEmpty )
			{
				return SymbolicTagStatus.CellRange;
			}
			else if( _display.Connected && _display.ResultsInternal != null && _messageHandler != null )
			{
				Cognex.InSight.Cell.SolmetorCell cell = _display.ResultsInternal.Cells[tagLocation];
				// A cell already carrying this name is Unchanged, so retyping its own name neither
				// recolours nor commits.
				if( cell != null && cell.SymbolicTag == tagName )
				{
					return SymbolicTagStatus.Unchanged;
				}
				else
				{
					try
					{
						SolmetorSymbolicTagCollection tags = _messageHandler.TagMapCollection;
						SolmetorSymbolicTag existingTag = tags[tagName];
						// A name held by a different cell is a Duplicate. The same name at this
						// cell falls through to full validation.
						if( existingTag != null && existingTag.Location != tagLocation )
						{
							return SymbolicTagStatus.Duplicate;
						}
						else
						{
							SolmetorSensor sensor = _display.InSightInternal != null ? _display.InSightInternal.Sensor : null;
							// ValidateCellName reports rejection by throwing. The catch below
							// turns any exception, including one from the lookup, into Invalid.
							EvMessageHandler.ValidateCellName( tagLocation, tagName, tags, sensor );
						}
					}
					catch
					{
						return SymbolicTagStatus.Invalid;
					}
				}
				return SymbolicTagStatus.ValidChange;
			}
			// With no connection, results or handler, text counts as Unchanged, so it is neither
			// highlighted nor committed.
			return SymbolicTagStatus.Unchanged;
		}

		void UpdateSymbolicTagStatus()
		{
			// Pink flags invalid text and pale turquoise a name Enter would apply. Every other
			// status, and a disconnected display, gives white.
			if( _display == null || !_display.Connected )
			{
				_view.BackColor = Color.White;
			}
			else
			{
				switch( CheckSymbolicTag( _view.Text, _display.CurrentCell ) )
				{
					case SymbolicTagStatus.Invalid:
						_view.BackColor = Color.Pink;
						break;
					case SymbolicTagStatus.ValidChange:
						_view.BackColor = Color.PaleTurquoise;
						break;
					default:
						_view.BackColor = Color.White;
						break;
				}
			}
		}
	}
}
