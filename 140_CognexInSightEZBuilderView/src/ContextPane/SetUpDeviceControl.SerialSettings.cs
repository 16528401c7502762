/*
 * Binds a serial-port settings panel to its controller: the terminator, fixed-length and
 * packet-size properties read and write the spinners and checkboxes directly, while the *Enabled
 * and *Visible setters grey out or hide groups of controls together with their labels. Baud rate,
 * data bits, stop bits, parity and handshake are held as cached indices. The combo change handlers
 * keep those indices in step with the combo boxes, and the five matching Build methods push them
 * back into the combos with that combo's ignore flag raised, so a restore neither sets Dirty nor
 * calls mSerialController. Every other change handler forwards to mSerialController and sets Dirty
 * only once mInitialized is true. OutputBufferSetItems fills the output list from format elements,
 * resolving each element's name and current value through mToolOutputs and the InSight result
 * cells, and ReadValueFromCell turns a cell into display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

using Cognex.Common;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Explorer;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
  /// <summary>
  /// User control to set up the device for RS232 and Device Net serial output.
  /// </summary>
  public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
  {
		#region Public properties
		
		#region Settings Properties

	  /// <summary>
	  /// Reads and writes the checkbox state directly, with no cached copy, so the getter always
	  /// reflects what the user currently sees.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool UseFixedInputLength
	  {
		  get { return chkFixedInputLength.Checked ; }
		  set
		  {
			  chkFixedInputLength.Checked = value ;
			}
		}
		
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int FixedInputLength
	  {
		  // The spinner holds a decimal, so the getter casts it to int and drops any fractional
		  // part, and the setter widens the int back to decimal.
		  get { return (int)numFixedInputLength.Value ; }
		  set
		  {
			  numFixedInputLength.Value = (decimal)value ;
			}
		}
		
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int InputTerminator
	  {
		  // Holds the terminator as a plain integer value; the readable form of that value is
		  // shown separately through InputTerminatorChoice.
		  get { return (int)numInputTerminator.Value ; }
		  set
		  {
			  numInputTerminator.Value = (decimal)value ;
			}
		}
		
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int OutputTerminator
	  {
		  get { return (int)numOutputTerminator.Value ; }
		  set
		  {
			  numOutputTerminator.Value = (decimal)value ;
			}
		}
		
	  /// <summary>
	  /// Write-only: it only sets the text of the label beside the input terminator spinner, and
	  /// nothing in this control reads that text back.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public string InputTerminatorChoice
	  {
		  set
		  {
			  lblInputTerminatorChoice.Text = value ;
				}
			}

	  /// <summary>
	  /// Write-only counterpart of InputTerminatorChoice for the label beside the output terminator
	  /// spinner.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public string OutputTerminatorChoice
	  {
		  set
		  {
			  lblOutputTerminatorChoice.Text = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool TriggerOnFirstByte
	  {
		  get { return chkTriggerOnFirstByte.Checked ; }
		  set
		  {
			  chkTriggerOnFirstByte.Checked = value ;
			}
		}
		
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int InputPacketSize
	  {
		  // Same decimal-to-int mapping as FixedInputLength, applied to the Device Net input
		  // packet size spinner.
		  get { return (int)numInputPacketSize.Value ; }
		  set
		  {
			  numInputPacketSize.Value = (decimal)value ;
			}
		}
		
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int OutputPacketSize
	  {
		  get { return (int)numOutputPacketSize.Value ; }
		  set
		  {
			  numOutputPacketSize.Value = (decimal)value ;
			}
		}

	  /// <summary>
	  /// Enables or disables the combo and its label together, so the pair always greys out as one
	  /// unit; the other *Enabled setters follow the same pattern.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool BaudRateEnabled
	  {
		  set
		  {
			  cboBaudRate.Enabled = value ;
			  lblBaudRate.Enabled = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool DataBitsEnabled
	  {
		  set
		  {
			  cboDataBits.Enabled = value ;
			  lblDataBits.Enabled = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool StopBitsEnabled
	  {
		  set
		  {
			  cboStopBits.Enabled = value ;
			  lblStopBits.Enabled = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool ParityEnabled
	  {
		  set
		  {
			  cboParity.Enabled = value ;
			  lblParity.Enabled = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool HandshakeEnabled
	  {
		  set
		  {
			  cboHandshake.Enabled = value ;
			  lblHandshake.Enabled = value ;
				}
			}

	  /// <summary>
	  /// Touches only the spinner; the checkbox that switches fixed length on has its own setter,
	  /// UseFixedInputLengthEnabled.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool FixedInputLengthEnabled
	  {
		  set
		  {
			  numFixedInputLength.Enabled = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool InputTerminatorEnabled
	  {
		  // Greys out the spinner, its caption and the choice label, so the whole input terminator
		  // row changes state at once.
		  set
		  {
			  numInputTerminator.Enabled = value ;
			  lblInputTerminator.Enabled = value ;
			  lblInputTerminatorChoice.Enabled = value ;
				}
			}

	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool UseFixedInputLengthEnabled
	  {
		  set
		  {
			  chkFixedInputLength.Enabled = value ;
				}
			}

	  /// <summary>
	  /// Unlike InputTerminatorEnabled, this setter leaves lblOutputTerminatorChoice in whatever
	  /// enabled state it already has.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool OutputTerminatorEnabled
	  {
		  set
		  {
			  lblOutputTerminator.Enabled = value ;
			  numOutputTerminator.Enabled = value ;
				}
			}
			

	#endregion


		#region Composition Properties

	  /// <summary>
	  /// Hides or shows the whole details group box in one step, regardless of the visibility of
	  /// the individual controls inside it.
	  /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool DetailsGroupBoxVisible
	  {
		  set
		  {
			  grpDetails.Visible = value ;
			}
		}
		
    /// <summary>
    /// Flips the whole control between versions specific to Device Net and to everything else.
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool DeviceNetModeDetailsVisible
    {
      // Shows or hides the trigger-on-first-byte checkbox, both packet size spinners, their
      // captions and the two byte-unit labels, which are the Device Net controls that
      // NativeOrTextModeDetailsVisible does not touch.
      set 
      {
        chkTriggerOnFirstByte.Visible = value ;
        numInputPacketSize.Visible = value ;
        numOutputPacketSize.Visible = value ;
        lblInputPacketSize.Visible = value ;
        lblOutputPacketSize.Visible = value ;
        lblByteUnits1.Visible = value ;
        lblByteUnits2.Visible = value ;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ExpansionIOAttachedLabelVisible
    {
      set
      {
      }
    }
		
    /// <summary>
    /// Flips the whole control between versions specific to Device Net and to everything else.
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public bool NativeOrTextModeDetailsVisible
    {
      // Shows or hides the fixed-length and terminator controls and their labels; this set does
      // not overlap the one handled by DeviceNetModeDetailsVisible.
      set 
      {
        chkFixedInputLength.Visible = value ;
        numFixedInputLength.Visible = value ;
        numInputTerminator.Visible = value ;
        numOutputTerminator.Visible = value ;
        lblInputTerminator.Visible = value ;
        lblOutputTerminator.Visible = value ;
        lblInputTerminatorChoice.Visible = value ;
        lblOutputTerminatorChoice.Visible = value ;
      }
    }

    #region Fake Properties

    /// <summary>
    /// Exists only to support ObservedProperty.Serialize used by TunnelOperation.DataToTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int BaudRateIndex
    {
      // Reads and writes only the backing field and never the combo.
      // cboBaudRate_SelectedIndexChanged keeps the field current, and only
      // BuildBaudRateComboBoxList applies it to the combo.
      get { return mBaudRateIndex ; }
      set { mBaudRateIndex = value ; }
    }

    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BuildBaudRateComboBoxList(bool allow1200, bool allow2400)
    {
      // The item list is rebuilt while the style is DropDown, and DropDownList is restored before
      // the index is selected.
      cboBaudRate.DropDownStyle = RadDropDownStyle.DropDown ;
      cboBaudRate.Items.SafeClear() ;
      if (allow1200)
      {
        // The optional low rates go first, so the list stays in ascending order. The same index
        // therefore means different rates: BaudRateIndex 2 selects 4800 when both flags are true,
        // 9600 when only one is true, and 19200 when neither is.
        cboBaudRate.Items.Add("1200") ;
      }
      if (allow2400)
      {
        cboBaudRate.Items.Add("2400") ;
      }
      // These baud rates are preferred over 1200 and 2400 for obvious reasons.  Hence, they
      //  are added to the combo box after the 1200 and 2400 selection.
      cboBaudRate.Items.Add("4800") ;
      cboBaudRate.Items.Add("9600") ;
      cboBaudRate.Items.Add("19200") ;
      cboBaudRate.Items.Add("38400") ;
      cboBaudRate.Items.Add("57600") ;
      cboBaudRate.Items.Add("115200") ;
      
      // While this flag is true, cboBaudRate_SelectedIndexChanged still records the new index but
      // neither marks the control dirty nor notifies mSerialController, so a restored selection is
      // not reported as a user edit.
      mIgnoreBaudRateIndexChange = true ;
      cboBaudRate.DropDownStyle = RadDropDownStyle.DropDownList ;
      // Restores the cached index into the freshly built list; the change handler then writes the
      // combo's index back into mBaudRateIndex.
      cboBaudRate.SelectedIndex = this.BaudRateIndex ;
      mIgnoreBaudRateIndexChange = false ;
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Serialize used by TunnelOperation.DataToTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int DataBitsIndex
    {
      get { return mDataBitsIndex ; }
      set { mDataBitsIndex = value ; }
    }

    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BuildDataBitsComboBoxList()
    {
      // Only reapplies the cached index to the existing items, which this method does not rebuild,
      // with the change notification suppressed the same way as for the baud rate.
      mIgnoreDataBitsIndexChange = true ;
      cboDataBits.SelectedIndex = this.DataBitsIndex ;
      mIgnoreDataBitsIndexChange = false ;
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Serialize used by TunnelOperation.DataToTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int StopBitsIndex
    {
      get { return mStopBitsIndex ; }
      set { mStopBitsIndex = value ; }
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public void BuildStopBitsComboBoxList()
    {
      // Applies the cached stop-bits index with change reporting suppressed, as
      // BuildDataBitsComboBoxList does for data bits.
      mIgnoreStopBitsIndexChange = true ;
      cboStopBits.SelectedIndex = this.StopBitsIndex ;
      mIgnoreStopBitsIndexChange = false ;
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Serialize used by TunnelOperation.DataToTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int ParityIndex
    {
      get { return mParityIndex ; }
      set { mParityIndex = value ; }
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BuildParityComboBoxList()
    {
      // Applies the cached parity index with change reporting suppressed, as
      // BuildDataBitsComboBoxList does for data bits.
      mIgnoreParityIndexChange = true ;
      cboParity.SelectedIndex = this.ParityIndex ;
      mIgnoreParityIndexChange = false ;
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Serialize used by TunnelOperation.DataToTextWriter
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int HandshakeIndex
    {
      get { return mHandshakeIndex ; }
      set { mHandshakeIndex = value ; }
    }

    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  public void BuildHandshakeComboBoxList()
    {
      // Applies the cached handshake index with change reporting suppressed, as
      // BuildDataBitsComboBoxList does for data bits.
      mIgnoreHandshakeIndexChange = true ;
      cboHandshake.SelectedIndex = this.HandshakeIndex ;
      mIgnoreHandshakeIndexChange = false ;
    }

    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  public void SetModes( string[] modes )
    {
    }
    
    /// <summary>
    /// Exists only to support ObservedProperty.Serialize used by TunnelOperation.DataToTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	  public int ModeIndex
    {
      // Plain field-backed value; unlike the other cached indices, no combo handler in this code
      // updates it.
      get { return mModeIndex ; }
      set { mModeIndex = value ; }
    }

    /// <summary>
    /// Exists only to support ObservedProperty.Deserialize used by TunnelOperation.DataFromTextWriter
    /// </summary>
	  [Browsable( false )]
	  [EditorBrowsable( EditorBrowsableState.Never )]
	  public void BuildModeComboBoxList()
    {
    }
    
    #endregion
    #endregion
		
		/// <summary>
		/// True only when an InSight is attached and its state is Simulating; a null InSight counts
		/// as not offline.
		/// </summary>
		public bool Offline
		{
			get
			{
				return
					mEasyBuilderSystem.InSight != null &&
					mEasyBuilderSystem.InSight.State == SolmetorInSightState.Simulating ;
			}
		}

    #endregion

		#region Events for UI control

		private void numFixedInputLength_ValueChanged( object sender, System.EventArgs e )
		{
      // mInitialized keeps values that are loaded while the control is set up from marking it
      // dirty or echoing back to the controller; the spinner and checkbox handlers below use the
      // same guard.
      if (mInitialized)
      {
			  this.Dirty = true ;
			  // The decimal spinner value is cast to int before it is passed on, so the controller
			  // receives the truncated whole number.
			  mSerialController.OnFixedInputLengthChanged( (int)numFixedInputLength.Value ) ;
				}
			}

		private void numInputTerminator_ValueChanged( object sender, System.EventArgs e )
    {
      if (mInitialized)
      {
			  this.Dirty = true ;
			  mSerialController.OnInputTerminatorChanged( (int)numInputTerminator.Value ) ;
				}
			}
		
		private void numOutputTerminator_ValueChanged( object sender, System.EventArgs e )
    {
      if (mInitialized)
      {
			  this.Dirty = true ;
			  mSerialController.OnOutputTerminatorChanged( (int)numOutputTerminator.Value ) ;
				}
			}
		
		private void numInputPacketSize_ValueChanged( object sender, System.EventArgs e )
    {
      if (mInitialized)
      {
			  this.Dirty = true ;
			  mSerialController.OnInputPacketSizeChanged( (int)numInputPacketSize.Value ) ;
				}
    }
    
		private void numOutputPacketSize_ValueChanged( object sender, System.EventArgs e )
    {
      if (mInitialized)
      {
			  this.Dirty = true ;
			  mSerialController.OnOutputPacketSizeChanged( (int)numOutputPacketSize.Value ) ;
				}
      }

		private void cboBaudRate_SelectedIndexChanged( object sender, PositionChangedEventArgs e )
		{
			// The index is cached before the ignore check, so mBaudRateIndex follows the combo
			// even during a suppressed restore; only Dirty and the controller call are skipped.
			// The other combo handlers follow the same order.
			mBaudRateIndex = cboBaudRate.SelectedIndex ;
			if ( !mIgnoreBaudRateIndexChange )
			{
				this.Dirty = true ;
				mSerialController.OnSelectedBaudRateIndexChanged( cboBaudRate.SelectedIndex ) ;
				}
			}

		private void cboDataBits_SelectedIndexChanged( object sender, PositionChangedEventArgs e )
		{
			// Same cache-then-check order as the baud rate handler, keyed on
			// mIgnoreDataBitsIndexChange.
			mDataBitsIndex = cboDataBits.SelectedIndex ;
			if ( !mIgnoreDataBitsIndexChange )
			{
				this.Dirty = true ;
				mSerialController.OnSelectedDataBitsIndexChanged( cboDataBits.SelectedIndex ) ;
				}
			}

		private void cboStopBits_SelectedIndexChanged( object sender, PositionChangedEventArgs e )
		{
			// Same cache-then-check order as the baud rate handler, keyed on
			// mIgnoreStopBitsIndexChange.
			mStopBitsIndex = cboStopBits.SelectedIndex ;
			if ( !mIgnoreStopBitsIndexChange )
			{
				this.Dirty = true ;
				mSerialController.OnSelectedStopBitsIndexChanged( cboStopBits.SelectedIndex ) ;
				}
			}

		private void cboParity_SelectedIndexChanged( object sender, PositionChangedEventArgs e )
		{
			// Same cache-then-check order as the baud rate handler, keyed on
			// mIgnoreParityIndexChange.
			mParityIndex = cboParity.SelectedIndex ;
			if ( !mIgnoreParityIndexChange )
			{
				this.Dirty = true ;
				mSerialController.OnSelectedParityIndexChanged( cboParity.SelectedIndex ) ;
				}
			}

		private void cboHandshake_SelectedIndexChanged( object sender, PositionChangedEventArgs e )
		{
			// Same cache-then-check order as the baud rate handler, keyed on
			// mIgnoreHandshakeIndexChange.
			mHandshakeIndex = cboHandshake.SelectedIndex ;
			if ( !mIgnoreHandshakeIndexChange )
			{
				this.Dirty = true ;
				mSerialController.OnSelectedHandshakeIndexChanged( cboHandshake.SelectedIndex ) ;
				}
			}

		private void chkTriggerOnFirstByte_CheckedChanged( object sender, System.EventArgs e )
    {
      // Checkbox toggles use the same mInitialized guard as the spinners, not a per-control ignore
      // flag.
      if (mInitialized)
      {
			  this.Dirty = true ;
			  mSerialController.OnTriggerOnFirstByteChanged( chkTriggerOnFirstByte.Checked ) ;
				}
      }

		private void chkFixedInputLength_CheckedChanged( object sender, System.EventArgs e )
    {
      if (mInitialized)
      {
			  this.Dirty = true ;
			  mSerialController.OnUseFixedInputLengthChanged( chkFixedInputLength.Checked ) ;
			}
		}

		#endregion

		/// <summary>
		/// Rebuilds the output list from the given elements. Each item is given the first output
		/// register plus the running register offset, and each element takes (TotalSize + 1) / 2
		/// registers, so a 3-byte element uses 2 registers and a 4-byte element uses 2. Example:
		/// with FirstOutputRegister 100 and element sizes 4, 1, 3, the starting addresses come out
		/// as 100, 102 and 103.
		/// </summary>
		internal void OutputBufferSetItems( List<FormatBufferElement> elements )
		{
			using ( this.lstFormatOutputItems.DeferRefresh() )
			{

				// Clearing first makes each call replace the list rather than append to it, and
				// the register offset i below restarts at zero for the same reason.
				formatOutputItems.Clear() ;
        int i = 0;

				foreach ( FormatBufferElement element in elements )
				{
          // Defaults for an element that cannot be resolved: an empty value and error, and a null
          // name. They are kept as they are when the argument does not parse to a valid cell
          // location or no result set is available.
          string value = String.Empty;
					string name = null;
        	string error = string.Empty ;
					// TryParse reports failure through loc.IsValid, which the check below reads to
					// skip the lookup.
					SolmetorCellLocation loc = SolmetorCellLocation.TryParse( element.ArgumentString ) ;
          SolmetorResultSet results = mEasyBuilderSystem.InSight.Results ;
					if ( loc.IsValid && results != null )
					{
						// Linear search in which the first tool output at the same location wins
						// and supplies the display name.
						foreach ( SolmetorSymbolicTag st in mToolOutputs )
						{
							if ( st.Location.Equals( loc ) )
							{
								name = st.Name ;
								SolmetorCell cell = results.Cells[st.Location] ;
								// A matching tag whose cell is missing from the results keeps its
								// name but leaves the value empty.
								if ( cell == null )
								{
									break ;
          }
								value = ReadValueFromCell( cell ) ;
          		break ;
        		}
        	}
						// A valid location with no matching tool output is flagged with
						// UnsupportedOutputTag. Its name falls back to the cell's symbolic tag
						// and, when the location has no cell, to the raw argument string.
						if ( name == null )
						{
							error = FrameworkStrings.UnsupportedOutputTag ;
							SolmetorCell cell = results.Cells[loc] ;
							if ( cell != null )
        			{
								name = cell.SymbolicTag ;
        			}
							else
							{
								name = element.ArgumentString ;
							}
						}
					}
					// The address is stored as text, and Tag keeps the source element so a list
					// item can be traced back to its FormatBufferElement.
					formatOutputItems.Add( new FormatIODataItem() { DataType = element.DataTypeString, Name = name, Size = element.TotalSize, StartingAddress = ( FirstOutputRegister + i ).ToString(), Tag = element, Value = value, Error = error } ) ;
          // Integer division rounds the register count up; an element of size 0 advances nothing,
          // so the next item shares its starting address.
          i += ( element.TotalSize + 1 ) / 2;
      	}
			}
		}

    private string ReadValueFromCell( SolmetorCell cell )
    {
      string value = string.Empty ;

	  if ( cell != null )
	  {
        // The checks below compare exact runtime types, so a subclass of any listed cell type
        // matches none of them and yields an empty string.
        Type type = cell.GetType() ;

        try
        {
          if ( type == typeof ( SolmetorCellEditString ) )
	  {
            SolmetorCellEditString editString = (SolmetorCellEditString)cell ;

            value = editString.Text ;
          }
          else if ( type == typeof( SolmetorCellEditFloat ) )
		{
            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)cell ;

            // Numbers are formatted with the user's current culture, so 1.5 is shown as "1,5"
            // under a culture that uses a comma as decimal separator.
            value = editFloat.Value.ToString( CultureInfo.CurrentCulture ) ;
        }
          else if ( type == typeof( SolmetorCellEditInt ) )
          {
            SolmetorCellEditInt editInt = (SolmetorCellEditInt)cell ;

            value = editInt.Value.ToString( CultureInfo.CurrentCulture ) ;
          }
          else if ( type == typeof( SolmetorCellListBox ) )
          {
            SolmetorCellListBox listBox = (SolmetorCellListBox)cell ;

            value = listBox.Value.ToString( CultureInfo.CurrentCulture ) ;
          }
          else if ( type == typeof( SolmetorCellCheckBox ) )
          {
            SolmetorCellCheckBox checkBox = (SolmetorCellCheckBox)cell ;

            // A checkbox cell is shown as "1" when checked and "0" otherwise.
            value = checkBox.Checked == true ? "1" : "0" ;
          }
          else if ( type == typeof( SolmetorCellFloat ) )
          {
            SolmetorCellFloat floatCell = (SolmetorCellFloat)cell ;

            value = floatCell.Value.ToString( CultureInfo.CurrentCulture ) ;
          }
          else if ( type == typeof( SolmetorCellInt ) )
          {
            SolmetorCellInt intCell = (SolmetorCellInt)cell ;

            value = intCell.Value.ToString( CultureInfo.CurrentCulture ) ;
          }
          else if ( type == typeof( SolmetorCellString ) )
          {
            SolmetorCellString stringCell = (SolmetorCellString)cell ;

            value = stringCell.Text;
          }
        }
        // a .Text value that cannot be parsed could throw an exception and crash the application
        catch ( SolmetorNetworkException ) { }
        catch ( SolmetorNotConnectedException ) { }
        catch ( ArgumentException ) { }
        catch ( SolmetorExpressionException ) { }
        catch ( SolmetorInSightLockedException ) { }
      }

      // Returns an empty string for a null cell, an unlisted cell type or a caught failure.
      return value ;
    }

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal bool OutputBufferAddEnabled
		{
			get
			{
				// Reads the button's Enabled state directly, so the getter and setter always agree
				// with the button itself; the next three properties work the same way.
				return btnFormatOutputDataAdd.Enabled ;
			}
			set
			{
				btnFormatOutputDataAdd.Enabled = value ;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal bool OutputBufferMoveUpEnabled
		{
			get
			{
				return btnFormatOutputMoveUp.Enabled ;
			}
			set
			{
				btnFormatOutputMoveUp.Enabled = value ;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal bool OutputBufferMoveDownEnabled
		{
			get
			{
				return btnFormatOutputMoveDown.Enabled ;
			}
			set
			{
				btnFormatOutputMoveDown.Enabled = value ;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal bool OutputBufferRemoveEnabled
		{
			get
			{
				return btnFormatOutputRemove.Enabled ;
			}
			set
			{
				btnFormatOutputRemove.Enabled = value ;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal bool OutputBufferResetEnabled
		{
			get
			{
				// output is not supported anymore; the OutputBuffer
        // just deletes items without a reset
        return false;
      }
			set
			{
      }
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal string OutputBufferCellText
		{
			get
			{
					// Always reports an empty string, and the setter ignores any value given.
					return string.Empty ;
			}
			set
			{
			}
			}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal bool OutputBufferCellTextEnabled
		{
			get
			{
				// Always reports true, whatever value was last assigned.
				return true ;
				}
        set
        {
          // no implementation needed.
        }
		}
	}
}
