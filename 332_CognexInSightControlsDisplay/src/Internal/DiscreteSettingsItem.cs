/*
 * An abstract view-model for one discrete I/O line in a settings grid. The constructor reads the
 * line's values from a data row while service notifications are off. After that, each user edit of
 * name, signal type, edge type, job result, force or direction updates a field, raises
 * PropertyChanged and calls an On...Changed hook; direction changes go to the service. Derived
 * classes supply the row readers, the hooks, the enablement flags and the item lists. A partner
 * item held in Line gets each direction change copied onto it, so both items recompute Enabled
 * together.
 */
using Cognex.Common;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal {
	internal abstract class DiscreteSettingsItem : BasePropertyBag {
		protected readonly DiscreteSettingsDataRow mRow;
		private readonly IDiscreteSettingsService mService;
		private string mName;
		private DiscreteSettingsItemDirection mDirection;
		private int mSignalType;
		private int mEdgeType;
		private string mJobResult;
		private DiscreteIOForce mForce;
		/// <summary>
		/// When false, setters still store values and raise PropertyChanged but skip the
		/// On...Changed hooks, so values read from the row are not pushed back to the service.
		/// </summary>
		private bool mNotifyService = true;

		public DiscreteSettingsItem(DiscreteSettingsDataRow row, IDiscreteSettingsService service, bool isBiDirectional, SolmetorDioLineDirection type) {
			mRow = row;
			mService = service;
			IsBiDirectional = isBiDirectional;
			Type = type;
			// Only output lines ask the service for an icon, keyed by row index; input lines keep
			// a null icon.
			Icon = type == SolmetorDioLineDirection.Output ? service.GetIcon(row.Index) : null;
			foreach (IDiscreteSettingsDataCell cell in mRow.GetCells()) {
				cell.EnabledChanged += new System.EventHandler(cell_EnabledChanged);
			}
			// This runs inside the base constructor, so derived Read overrides execute before the
			// derived constructor body and must not depend on state set there.
			InitFromRow();
		}

		/// <summary>
		/// Partner item whose direction mirrors this one's; UpdateLink keeps the two in step.
		/// </summary>
		public DiscreteSettingsItem Line {
			get; set;
		}

		public bool Enabled {
			get { return GetField<bool>(nameof(Enabled), true); }
			private set { SetField(value: value, name: nameof(Enabled)); }
		}

		public bool IsBiDirectional {
			get { return GetField<bool>(nameof(IsBiDirectional), true); }
			private set { SetField(value: value, name: nameof(IsBiDirectional)); }
		}

		public SolmetorDioLineDirection Type {
			get { return GetField<SolmetorDioLineDirection>(nameof(Type), true); }
			private set { SetField(value: value, name: nameof(Type)); }
		}

		public Image Icon {
			get { return GetField<Image>(nameof(Icon), true); }
			private set { SetField(value: value, name: nameof(Icon)); }
		}

		public string Label {
			get { return GetField<string>(nameof(Label), true); }
			protected set { SetField(value: value, name: nameof(Label)); }
		}

		public DiscreteSettingsItemDirection Direction {
			get { return mDirection; }
			set {
				// Lines that are not bidirectional ignore assignment entirely, with no event and
				// no service call.
				if (IsBiDirectional) {
					mDirection = value;
					FirePropertyChanged(nameof(Direction));
					UpdateLink();
					if (mNotifyService) { OnDirectionChanged(value); }
				}
			}
		}

		public virtual bool IsDirectionEnabled => IsBiDirectional;

		public string Name {
			get { return mName; }
			set {
				mName = value; FirePropertyChanged(nameof(Name));
				if (mNotifyService) { OnNameChanged(value); }
			}
		}

		public int SignalType {
			get { return mSignalType; }
			set {
				mSignalType = value; FirePropertyChanged(nameof(SignalType));
				if (mNotifyService) { OnSignalTypeChanged(value); }
			}
		}

		public int EdgeType {
			get { return mEdgeType; }
			set {
				mEdgeType = value; FirePropertyChanged(nameof(EdgeType));
				if (mNotifyService) { OnEdgeTypeChanged(value); }
			}
		}

		public string JobResult {
			get { return mJobResult; }
			set {
				mJobResult = value; FirePropertyChanged(nameof(JobResult));
				if (mNotifyService) { OnJobResultChanged(value); }
			}
		}

		public DiscreteIOForce Force {
			get { return mForce; }
			set {
				mForce = value; FirePropertyChanged(nameof(Force));
				if (mNotifyService) { OnForceChanged(value); }
			}
		}

		public abstract bool IsLabelEnabled { get; }

		public abstract bool IsNameEnabled { get; }

		public abstract bool IsSignalTypeEnabled { get; }

		public abstract bool IsEdgeTypeEnabled { get; }

		public abstract bool IsJobResultEnabled { get; }

		public abstract bool IsForceEnabled { get; }

		public abstract bool IsDetailsVisible { get; }

		public abstract bool IsDetailsEnabled { get; }

		/// <summary>
		/// Writes the partner's field directly rather than through its setter, so the partner
		/// neither calls OnDirectionChanged (a second SetDirection) nor resets its own line values.
		/// </summary>
		private void UpdateLink() {
			DiscreteSettingsItem line = Line;
			if (line != null) {
				line.mDirection = mDirection;
				line.FirePropertyChanged(nameof(Direction));
				line.UpdateEnabled();
			}
			UpdateEnabled();
		}

		protected System.IDisposable SuspendNotifications() {
			mNotifyService = false; return new Cognex.Common.UsingStatement(() => mNotifyService = true);
		}

		/// <summary>
		/// For example, an item of Type Input is enabled for direction Input, Forced or FixedOutput
		/// but disabled for Output; FixedInput never matches any of the three tests, so it leaves
		/// Enabled false.
		/// </summary>
		private void UpdateEnabled() {
			Enabled = mDirection == DiscreteSettingsItemDirection.Forced ||
				mDirection == DiscreteSettingsItemDirection.FixedOutput ||
				mDirection == GetDirection(Type);
		}

		private void InitFromRow() {
			using (SuspendNotifications()) {
				// ReadDirection must run before UpdateEnabled, which reads mDirection.
				ReadLabel(); ReadDirection(); ReadName(); ReadSignalType(); ReadEdgeType(); ReadJobResult(); ReadForce();
				UpdateEnabled();
			}
		}

		protected abstract void ReadLabel();

		protected abstract void ReadName();

		protected abstract void ReadSignalType();

		protected abstract void ReadEdgeType();

		protected abstract void ReadJobResult();

		protected abstract void ReadForce();

		/// <summary>
		/// A bidirectional line takes the row's current direction; otherwise the direction is fixed
		/// by Type.
		/// </summary>
		private void ReadDirection() {
			if (IsBiDirectional) {
				mDirection = GetDirection(mRow.Direction.Value);
			} else {
				mDirection = Type == SolmetorDioLineDirection.Input ? DiscreteSettingsItemDirection.FixedInput : DiscreteSettingsItemDirection.FixedOutput;
			}
		}

		protected abstract void OnNameChanged(string value);

		/// <summary>
		/// Called after the service has accepted a new direction, with notifications on, so each
		/// reset value is reported through its hook.
		/// </summary>
		protected virtual void ResetLineValues() {
			SignalType = 0; EdgeType = 0;
		}

		protected abstract void OnSignalTypeChanged(int value);

		protected abstract void OnEdgeTypeChanged(int value);

		protected abstract void OnJobResultChanged(string value);

		protected abstract void OnForceChanged(DiscreteIOForce value);

		/// <summary>
		/// Forced and the fixed directions map to null and are never sent to the service, and line
		/// values stay as they are.
		/// </summary>
		protected virtual void OnDirectionChanged(DiscreteSettingsItemDirection value) {
			SolmetorDioLineDirection? direction = GetDirection(value);
			if (direction != null) {
				mService.SetDirection(mRow.Index, (SolmetorDioLineDirection)direction);
				ResetLineValues();
			}
		}

		public abstract IEnumerable<RadListDataItem> GetSignalTypeItems();

		public abstract IEnumerable<RadListDataItem> GetEdgeTypeItems();

		public abstract IEnumerable<FormatElement> GetJobResultItems();

		public abstract IEnumerable<RadListDataItem> GetIOForceItems();

		public abstract void DoEditDetails();

		/// <summary>
		/// Display lists prepend the two fixed entries so a fixed line's value can be shown; edit
		/// lists offer only the row's valid directions.
		/// </summary>
		public virtual IEnumerable<RadListDataItem> GetDirectionItems(bool forEdit) {
			if (!forEdit) {
				yield return new RadListDataItem(InSightDisplay.FixedInput, DiscreteSettingsItemDirection.FixedInput);
				yield return new RadListDataItem(InSightDisplay.FixedOutput, DiscreteSettingsItemDirection.FixedOutput);
			}
			foreach (SolmetorDioLineDirectionDisplayItem item in mRow.Direction.Items) {
				yield return new RadListDataItem(item.Text, GetDirection(item.Type));
			}
		}

		/// <summary>
		/// Any cell's enablement change is surfaced as a change of IsDirty.
		/// </summary>
		private void cell_EnabledChanged(object sender, System.EventArgs e) {
			FirePropertyChanged("IsDirty");
		}

		protected static DiscreteSettingsItemDirection GetDirection(SolmetorDioLineDirection direction) {
			return direction == SolmetorDioLineDirection.Input ? DiscreteSettingsItemDirection.Input : DiscreteSettingsItemDirection.Output;
		}

		/// <summary>
		/// Inverse of the mapping above; every value other than Input and Output yields null.
		/// </summary>
		protected static SolmetorDioLineDirection? GetDirection(DiscreteSettingsItemDirection direction) {
			SolmetorDioLineDirection? result = null;
			switch (direction) {
				case DiscreteSettingsItemDirection.Input:
					result = SolmetorDioLineDirection.Input;
					break;
				case DiscreteSettingsItemDirection.Output:
					result = SolmetorDioLineDirection.Output;
					break;
			}
			return result;
		}
	}
}
