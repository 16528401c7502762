using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Opc.Controls.Internal;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// The list of the tags configured for the OPC server: one row a tag (name, access, data type, and the value and
	/// quality columns while live updates are shown). The rows and the tag edits are kept by
	/// ConfiguredTagListController; this view shows them, opens EditTagDialog for a new or an edited tag and raises
	/// the selection and contents events that the runtime form and the configuration dialog listen to.
	/// </summary>
	public class ConfiguredTagListControl : ListViewEx, IConfiguredTagListControl, IConfiguredTagListView
	{
		private readonly ConfiguredTagListController _Controller;
		private readonly ErrorProvider _ErrorProvider;
		private readonly ColumnHeader _NameHeader;
		private string _ErrorCondition;
		private int _NumberOfCopiedTags;
		private bool _TagSelectionEnable;

		public event TagListSelectionChangedEventHandler TagListSelectionChanged;
		public event TagListContentsChangedEventHandler TagListContentsChanged;

		public ConfiguredTagListControl()
		{
			_NameHeader = new ColumnHeader { Text = OpcControls.ConfiguredTags };
			// The controller adds the value and quality columns after these three when live updates are shown.
			Columns.AddRange(new[] { _NameHeader, new ColumnHeader { Text = OpcControls.AccessHeader },
				new ColumnHeader { Text = OpcControls.DataTypeHeader } });
			_ErrorProvider = new ErrorProvider();
			_Controller = new ConfiguredTagListController(this, this);
		}

		/// <summary>When set, activating a row (double click, Enter) opens the tag's edit dialog.</summary>
		[DefaultValue(false)]
		public bool AllowEdits { get; set; }

		public int PredefinedTagIndex { get; set; }

		public int JobTagIndex { get; set; }

		[Browsable(false)]
		public int NumberOfCopiedTags => _NumberOfCopiedTags;

		[DefaultValue(false)]
		public bool ShowUpdates
		{
			get { return _Controller.OnEnableShowUpdates; }
			set { _Controller.OnEnableShowUpdates = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OpcInSightConfig ActiveSensor
		{
			get { return _Controller.ActiveSensor; }
			set { _Controller.ActiveSensor = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OpcServerConfiguration Subject
		{
			set { _Controller.Subject = value; }
		}

		/// <summary>The last error of the list; shown by the error provider beside the list.</summary>
		public string ErrorCondition
		{
			get { return _ErrorCondition; }
			set
			{
				_ErrorCondition = value;
				_ErrorProvider.SetError(this, value ?? string.Empty);
			}
		}

		public bool TagSelectionEnable
		{
			set { _TagSelectionEnable = value; }
		}

		/// <summary>Tag names are edited in EditTagDialog, which is closed by then: nothing stays to hide.</summary>
		public bool HideTagNameEdits
		{
			set { }
		}

		public string TagNameHeading
		{
			set { _NameHeader.Text = value; }
		}

		public void SelectAllTags()
		{
			foreach (ListViewItem item in Items)
			{
				item.Selected = true;
			}
		}

		public int PasteTags()
		{
			return _Controller.OnPasteTags();
		}

		public void CopySelectedTags()
		{
			_NumberOfCopiedTags = _Controller.OnCopySelectedTags();
		}

		public void UpdateTags(OpcItemValue[] itemValues)
		{
			_Controller.OnUpdateTags(itemValues);
		}

		public void EditSelectedTag()
		{
			if (SelectedItems.Count == 1)
			{
				_Controller.OnActivateTag(SelectedItems[0]);
			}
		}

		public void AddNewTag()
		{
			_Controller.OnAddNewTag();
		}

		public void RemoveSelectedTags()
		{
			_Controller.OnRemoveSelectedTags();
		}

		public void ShowAllTags()
		{
			_Controller.OnShowAllTags();
		}

		public void ShowSelectedSensorsTags()
		{
			_Controller.ShowActiveSensorsTags();
		}

		/// <summary>Removes every row (the columns stay) and resets the heading.</summary>
		public new void Clear()
		{
			Items.Clear();
			_Controller.Clear();
		}

		public void LaunchNewTagDialog(OpcInSightConfig insightConfig)
		{
			if (insightConfig == null)
			{
				return;
			}
			// A new tag starts from the access and data type of a fresh tag configuration.
			OpcTagConfig defaults = new OpcTagConfig();
			using (EditTagDialog dialog = new EditTagDialog(insightConfig, string.Empty,
				GlobalResources.GetString(defaults.Access), GlobalResources.GetString(defaults.DataType)))
			{
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					_Controller.OnAddNewTag(dialog.TagName, dialog.Access, dialog.DataType);
				}
			}
		}

		public void EditActivatedItem()
		{
			if (SelectedItems.Count != 1)
			{
				return;
			}
			ListViewItem item = SelectedItems[0];
			using (EditTagDialog dialog = new EditTagDialog(ActiveSensor, item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text))
			{
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					// The name goes first: access and data type are then looked up under the new name.
					_Controller.OnTagNameChanged(dialog.TagName);
					_Controller.OnAccessChanged(dialog.Access);
					_Controller.OnDataTypeChanged(dialog.DataType);
				}
			}
		}

		public void SetItemErrorProvider(string message)
		{
			_ErrorProvider.SetError(this, message);
		}

		public void SetAccessErrorProvider(string message)
		{
			_ErrorProvider.SetError(this, message);
		}

		public void SetTagNameErrorProvider(string message)
		{
			_ErrorProvider.SetError(this, message);
		}

		public void SetDataTypeErrorProvider(string message)
		{
			_ErrorProvider.SetError(this, message);
		}

		public void FireTagSelectionChange(TagListSelectionChangedEventArgs e)
		{
			TagListSelectionChanged?.Invoke(this, e);
		}

		public void FireTagContentsChanged()
		{
			TagListContentsChanged?.Invoke(this);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			_Controller.OnSelectionChange();
		}

		protected override void OnItemActivate(EventArgs e)
		{
			base.OnItemActivate(e);
			// Rows of one sensor only: the all-sensors view turns tag selection off.
			if (AllowEdits && _TagSelectionEnable)
			{
				EditSelectedTag();
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			_Controller.OnLeave();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_Controller.OnDispose();
				_ErrorProvider.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
