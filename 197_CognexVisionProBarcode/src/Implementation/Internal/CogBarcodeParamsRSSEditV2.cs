/*
 * Edits the RSS type through a private combo box that implements ICogPropertyLiaisonControl, so
 * the property provider can bind it to the Type path. The combo box fills itself with six
 * localized items, each pairing display text with a CogBarcodeRSSTypeConstants value. The liaison
 * Value getter returns the selected item's enum value, and the setter selects the item whose value
 * matches. A committed user selection raises ValueChanged to whatever handlers the binding
 * attached, and the drop-down list style stops free text from being typed.
 */
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Resources = Cognex.VisionPro.Barcode.Controls.Resources;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	/// <summary>
	/// This class implements the Intellisense UI for the <see cref="CogBarcodeParamsRSS"/> class.
	/// </summary>
	public class CogBarcodeParamsRSSEditV2 : CogBarcodeParamsEditBase
	{
		IContainer components = null;
		private CogBarcodeRSSTypeConstantsComboBox cboRSSType;
		private Label lblRSSType;

		public CogBarcodeParamsRSSEditV2()
			: this(false, false)
		{
		}

		/// <summary>
		/// The base is always built with subjectInUse false. The caller's flag is applied only
		/// after the child controls and their localized text exist.
		/// </summary>
		public CogBarcodeParamsRSSEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();

			LocalizeStrings();

			SubjectInUse = subjectInUse;
		}

		void LocalizeStrings()
		{
			lblRSSType.Text = LocalizeString(Resources.CogResourceKeys.Rk1201);
			mToolTips.SetToolTip(lblRSSType, LocalizeString(Resources.CogResourceKeys.Rk1202));
			mToolTips.SetToolTip(cboRSSType, LocalizeString(Resources.CogResourceKeys.Rk1202));
		}

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// cboRSSType is added before lblRSSType, so with both docked to the top the label is laid
		/// out first and appears above the combo box.
		/// </summary>
		void InitializeComponent()
		{
			this.cboRSSType = new CogBarcodeParamsRSSEditV2.CogBarcodeRSSTypeConstantsComboBox();
			this.lblRSSType = new System.Windows.Forms.Label();
			this.pnlBasePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBasePanel
			// 
			this.pnlBasePanel.Controls.Add(this.cboRSSType);
			this.pnlBasePanel.Controls.Add(this.lblRSSType);
			// 
			// cboRSSType
			// 
			this.cboRSSType.Dock = System.Windows.Forms.DockStyle.Top;
			this.cboRSSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			mElectricProvider.SetElectric(this.cboRSSType, true);
			this.cboRSSType.FormattingEnabled = true;
			this.cboRSSType.Location = new System.Drawing.Point(9, 13);
			this.cboRSSType.Name = "cboRSSType";
			mPropertyProvider.SetPath(this.cboRSSType, "Type");
			this.cboRSSType.Size = new System.Drawing.Size(463, 21);
			mPropertyProvider.SetSubjectInUseMode(this.cboRSSType, CogSubjectInUseModeConstants.IndirectlyUse);
			this.cboRSSType.TabIndex = 3;
			// 
			// lblRSSType
			// 
			this.lblRSSType.AutoSize = true;
			this.lblRSSType.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRSSType.Location = new System.Drawing.Point(9, 0);
			this.lblRSSType.Name = "lblRSSType";
			this.lblRSSType.Size = new System.Drawing.Size(66, 13);
			this.lblRSSType.TabIndex = 2;
			this.lblRSSType.Text = "~RSS Type:";
			// 
			// CogBarcodeParamsRSSEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogBarcodeParamsRSSEditV2";
			this.pnlBasePanel.ResumeLayout(false);
			this.pnlBasePanel.PerformLayout();
			this.ResumeLayout(false);

		}

		private class CogBarcodeRSSTypeConstantsComboBox : ComboBox, ICogPropertyLiaisonControl, IDisposable
		{
			CogValueChangedEventHandler mValueChangedDelegate;
			EventHandler mControlTouchedDelegate;

			public CogBarcodeRSSTypeConstantsComboBox()
			{
				InitializeItems();
			}

			/// <summary>
			/// SelectionChangeCommitted is raised only by a user's choice, not when the Value
			/// setter assigns SelectedItem. A value pushed from the bound object therefore does not
			/// echo back as ValueChanged. ValueChanged is raised before the base class's handlers
			/// run.
			/// </summary>
			protected override void OnSelectionChangeCommitted(EventArgs e)
			{
				this.OnValueChanged(new CogValueChangedEventArgs());

				base.OnSelectionChangeCommitted(e);
			}

			/// <summary>
			/// Put the items in the combo box
			/// </summary>
			private void InitializeItems()
			{
				// Item order sets the drop-down order: RSS14, RSSLimited, RSS14Stacked,
				// RSSExpandedStacked, RSSExpanded, RSS14StackedOmnidirectional, using keys Rk1203,
				// Rk1204, Rk1208, Rk1207, Rk1206, Rk1209. LocalizeString is called through the
				// editor base type because this combo box holds no reference to an editor
				// instance.
				Items.AddRange(new object[]
			        {
			            new CogBarcodeRSSTypeConstantsComboBoxEnumItem(CogBarcodeParamsEditBase.LocalizeString(Resources.CogResourceKeys.Rk1203), 
							CogBarcodeRSSTypeConstants.RSS14),
			            new CogBarcodeRSSTypeConstantsComboBoxEnumItem(CogBarcodeParamsEditBase.LocalizeString(Resources.CogResourceKeys.Rk1204), 
							CogBarcodeRSSTypeConstants.RSSLimited),
						new CogBarcodeRSSTypeConstantsComboBoxEnumItem(CogBarcodeParamsEditBase.LocalizeString(Resources.CogResourceKeys.Rk1208), 
							CogBarcodeRSSTypeConstants.RSS14Stacked),
						new CogBarcodeRSSTypeConstantsComboBoxEnumItem(CogBarcodeParamsEditBase.LocalizeString(Resources.CogResourceKeys.Rk1207),
							CogBarcodeRSSTypeConstants.RSSExpandedStacked),
						new CogBarcodeRSSTypeConstantsComboBoxEnumItem(CogBarcodeParamsEditBase.LocalizeString(Resources.CogResourceKeys.Rk1206), 
							CogBarcodeRSSTypeConstants.RSSExpanded),
						new CogBarcodeRSSTypeConstantsComboBoxEnumItem(CogBarcodeParamsEditBase.LocalizeString(Resources.CogResourceKeys.Rk1209), 
							CogBarcodeRSSTypeConstants.RSS14StackedOmnidirectional)

			        });
			}

			#region ICogPropertyLiaisonControl Members

			object ICogPropertyLiaisonControl.Value
			{
				get
				{
					if (SelectedItem is CogBarcodeRSSTypeConstantsComboBoxEnumItem)
					{
						// The selection is returned as the enum type that ValueType reports.
						return (SelectedItem as CogBarcodeRSSTypeConstantsComboBoxEnumItem).Value;
					}

					// With no item selected, the value is the enum's zero value rather than null.
					return default(CogBarcodeRSSTypeConstants);
				}
				set
				{
					// The foreach casts every item to the enum item type, so Items must hold only
					// that type. object.Equals compares boxed values by type as well as value, so
					// a boxed int 0 matches no item and the current selection stays unchanged.
					foreach (CogBarcodeRSSTypeConstantsComboBoxEnumItem item in Items)
					{
						if (object.Equals(item.Value, value))
						{
							SelectedItem = item;
							break;
						}
					}
				}
			}

			Type ICogPropertyLiaisonControl.ValueType
			{
				get
				{
					return typeof(CogBarcodeRSSTypeConstants);
				}
			}

			event CogValueChangedEventHandler ICogPropertyLiaisonControl.ValueChanged
			{
				add { mValueChangedDelegate += value; }
				remove { mValueChangedDelegate -= value; }
			}

			protected virtual void OnValueChanged(CogValueChangedEventArgs e)
			{
				// The delegate is copied before the null check, so a handler removed between the
				// check and the call cannot cause a null invocation.
				CogValueChangedEventHandler copy = mValueChangedDelegate;
				if (copy != null) copy(this, e);
			}

			event EventHandler ICogPropertyLiaisonControl.ControlTouched
			{
				add { mControlTouchedDelegate += value; }
				remove { mControlTouchedDelegate -= value; }
			}

			protected virtual void OnControlTouched()
			{
				EventHandler copy = mControlTouchedDelegate;
				if (copy != null) copy(this, EventArgs.Empty);
			}

			void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state)
			{
				// Any access mode other than ReadWrite disables the combo box.
				Enabled = (state == CogAccessModeConstants.ReadWrite);
			}

			void ICogPropertyLiaisonControl.SetValidationParameters(PropertyDescriptor propDesc)
			{
			}

			void ICogPropertyLiaisonControl.ResetToInitialState()
			{
				// Clearing before refilling keeps the list from growing to twelve items. Clearing
				// also drops the selection, so Value reads as the enum's zero value until a value
				// is set again.
				Items.Clear();
				InitializeItems();
			}

			#endregion

			#region IDisposable Members

			void IDisposable.Dispose()
			{
				// Routes the explicit IDisposable call to the control's own Dispose(true).
				this.Dispose(true);
			}

			#endregion

			private class CogBarcodeRSSTypeConstantsComboBoxEnumItem
			{
				readonly string mText;
				readonly CogBarcodeRSSTypeConstants mValue;

				public CogBarcodeRSSTypeConstantsComboBoxEnumItem(string text, CogBarcodeRSSTypeConstants value)
				{
					// Text must be non-empty because ToString supplies what the combo box
					// displays. A null or empty localized string throws ArgumentException while
					// the items are being built.
					if (string.IsNullOrEmpty(text))
					{
						throw new ArgumentException();
					}

					mText = text;
					mValue = value;
				}

				public CogBarcodeRSSTypeConstants Value
				{
					get
					{
						return mValue;
					}
				}

				public override string ToString()
				{
					return mText;
				}
			}
		}
	}
}
