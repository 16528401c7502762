/*
 * Defines a property attribute that carries icon image indexes and image strings, a two-state
 * action, and a family of sheet cell classes. The toggle action runs its set handler when switched
 * on and its reset handler when switched off. It reverts the state if a handler throws, then
 * copies the kept state onto every enabled bound menu item, check box, toolbar button or action
 * object. A binary cell is filled by InitBinary, which stores flags and location and then calls
 * the derived Read to pull the payload from an IspReader in a fixed field order. Copy constructors
 * back InternalClone, which ICloneable.Clone calls. The base cell derives its error, enabled,
 * protection and property values from its flags, and its name, pin and value from an optional
 * CellResult.
 */
namespace Cognex.InSight.Controls {
	/// <summary>
	/// Allowed only on properties, and at most once per property.
	/// </summary>
	[global::System.AttributeUsage(global::System.AttributeTargets.Property, AllowMultiple = false)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorIconAttribute : global::System.Attribute {
		
		/// <summary>
		/// Set to -1 by the pack-URI constructor, meaning no image-list entry.
		/// </summary>
		public readonly int EnabledImageIndex;
		public readonly int DisabledImageIndex;
		public readonly string Alpha16;
		public readonly string Alpha32;
		public readonly string NonAlpha16;
		public readonly string NonAlpha32;
		
		/// <summary>
		/// Stores every argument as given with no checks, so null strings and negative indexes are
		/// kept.
		/// </summary>
		public SolmetorIconAttribute(int enabledImageIndex, int disabledImageIndex, string alpha16, string alpha32, string nonAlpha16, string nonAlpha32) {
			EnabledImageIndex = enabledImageIndex;
			DisabledImageIndex = disabledImageIndex;
			Alpha16 = alpha16;
			Alpha32 = alpha32;
			NonAlpha16 = nonAlpha16;
			NonAlpha32 = nonAlpha32;
		}

		/// <summary>
		/// One image (a pack URI) for every size and depth; no image-list index (-1).
		/// </summary>
		public SolmetorIconAttribute(string packUri) : this(-1, -1, packUri, packUri, packUri, packUri) {
		}
		
		/// <summary>
		/// String fields are compared with static string.Equals, so a null string on either
		/// attribute compares without throwing.
		/// </summary>
		public override bool Equals(object obj) {
			// The as cast yields null for a null argument or any other type, so Equals returns
			// false for both.
			var other = obj as SolmetorIconAttribute;
			return other != null
				&& other.EnabledImageIndex == EnabledImageIndex
				&& other.DisabledImageIndex == DisabledImageIndex
				&& string.Equals(other.Alpha16, Alpha16)
				&& string.Equals(other.Alpha32, Alpha32)
				&& string.Equals(other.NonAlpha16, NonAlpha16)
				&& string.Equals(other.NonAlpha32, NonAlpha32);
		}
		
		/// <summary>
		/// Match is exact equality of all six fields, not a looser pattern match.
		/// </summary>
		public override bool Match(object obj) {
			return Equals(obj);
		}
		
		/// <summary>
		/// Only NonAlpha16 and the two indexes feed the hash, and equal attributes agree on all
		/// three, so equal attributes hash alike.
		/// </summary>
		public override int GetHashCode() {
			// The indexes are formatted with the invariant culture so the key does not vary with
			// the thread culture. For example, NonAlpha16 "x" with indexes 2 and 3 gives "x23",
			// and a null NonAlpha16 concatenates as empty, giving "23".
			string key = NonAlpha16
				+ EnabledImageIndex.ToString(global::System.Globalization.CultureInfo.InvariantCulture)
				+ DisabledImageIndex.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
			return key.GetHashCode();
		}
	}

	/// <summary>
	/// Exposed to COM with no generated class interface, and it raises its events through
	/// ISolmetorActionEvents.
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfaces(typeof(Cognex.InSight.Controls.Internal.ComInterop.ISolmetorActionEvents))]
	[global::System.Runtime.InteropServices.Guid("F1668C1A-E283-44EA-AA68-511E664DEB76")]
	public class SolmetorActionToggle : SolmetorAction, Cognex.InSight.Controls.Internal.ComInterop.ISolmetorActionToggle {
		
		/// <summary>
		/// Current toggle state. SetActivated and the initialState constructor write it directly,
		/// without running any handler.
		/// </summary>
		private bool mActivated;
		/// <summary>
		/// True while the Activated setter runs a handler and refreshes bound controls. OnClick and
		/// OnButtonClick check it, so Checked or Pushed changes that the refresh raises do not
		/// start a second change.
		/// </summary>
		private bool mActionInProgress;
		/// <summary>
		/// Called when the state switches to false; the base Handler is called when it switches to
		/// true.
		/// </summary>
		private ActionHandler mResetHandler;
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.InteropServices.ComVisible(false)]
		public ActionHandler ResetHandler {
			get {
				return mResetHandler;
			}
			set {
				mResetHandler = value;
			}
		}
		
		#region Constructors
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorActionToggle() : base() {
		}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorActionToggle(ActionHandler setHandler, ActionHandler resetHandler) : base(setHandler) {
			ResetHandler = resetHandler;
		}
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorActionToggle(ActionHandler setHandler, ActionHandler resetHandler, bool initialState) : this(setHandler, resetHandler) {
			// Assigning the field instead of Activated means no handler runs and bound controls
			// are not refreshed at construction.
			mActivated = initialState;
		}
		
		/// <summary>
		/// Both handlers are bound by method name to the instance methods of parent. CreateDelegate
		/// throws an ArgumentException if a name is missing or does not match the ActionHandler
		/// signature.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorActionToggle(object parent, string setMethodName, string resetMethodName) : this((ActionHandler)global::System.Delegate.CreateDelegate(typeof(ActionHandler), parent, setMethodName), (ActionHandler)global::System.Delegate.CreateDelegate(typeof(ActionHandler), parent, resetMethodName)) {
		}
		#endregion
		
		#region Properties
		
		public bool Activated {
			get {
				return mActivated;
			}
			set {
				// Nothing happens while the action is disabled or when the value equals the
				// current state, so no handler runs and no controls are touched.
				if (Enabled && mActivated != value) {
					mActionInProgress = true;
					// The field changes before the handler runs, so the handler already sees the
					// new state through Activated.
					mActivated = value;
					try {
						if (value) {
							Handler();
						} else {
							ResetHandler();
						}
					}
					catch (global::System.Exception ex) {
						// Rethrow the exception if it is not ChangeCancelledException
						mActivated = !value;
						if (!(ex is ChangeCancelledException)) {
							throw;
						}
					}
					finally {
						// Runs on success, revert and cancel alike, so a check box that the user
						// just ticked is unticked again when the change is cancelled.
						UpdateBoundControls();
						mActionInProgress = false;
					}
				}
			}
		}
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Goes through the setter, so the Enabled check, the handlers and the revert-on-failure
		/// rules all apply.
		/// </summary>
		public override void Execute() {
			Activated = !Activated;
		}
		
		/// <summary>
		/// Pushes the current state onto the object before the base binding. ToolBarButton and
		/// ISolmetorActionObject are handled directly; any other type must have a writable public
		/// bool property named Checked.
		/// </summary>
		internal override void BeforeBind(object obj) {
			// Supported built-in types
			if (obj is global::System.Windows.Forms.ToolBarButton) {
				((global::System.Windows.Forms.ToolBarButton)obj).Pushed = mActivated;
			} else if (obj is ISolmetorActionObject) {
				var actionObj = obj as ISolmetorActionObject;
				actionObj.CheckedStatus = mActivated;
			} else {
				// Others - look for the Checked property
				var customized = false;
				// Reflection lookup by name; a property of another type, or a read-only one, is
				// rejected by the check below.
				global::System.Reflection.PropertyInfo checkedProperty = obj.GetType().GetProperty("Checked");
				if (checkedProperty != null && checkedProperty.CanWrite && checkedProperty.PropertyType == typeof(bool)) {
					try {
						// A failing setter is swallowed here and reported through customized
						// staying false.
						checkedProperty.SetValue(obj, mActivated, null);
						customized = true;
					}
					catch {
					}
				}

				// Unsupported type
				if (!customized) {
					// Thrown before base.BeforeBind, so an object that cannot show a checked state
					// is never bound.
					throw new global::System.MissingMemberException(obj.GetType().Name, "Checked");
				}
			}
			base.BeforeBind(obj);
		}
		
		/// <summary>
		/// The new state is taken from the sender. A MenuItem flips its own Checked value, a
		/// CheckBox has already changed its value, an action object supplies NewCheckedStatus, and
		/// any other sender just toggles.
		/// </summary>
		internal override void OnClick(object sender, global::System.EventArgs e) {
			if (!mActionInProgress && Enabled) {
				try {
					if (sender is global::System.Windows.Forms.MenuItem) {
						var menuItem = sender as global::System.Windows.Forms.MenuItem;
						// Example: a menu item showing Checked false asks for Activated true, and
						// UpdateBoundControls then ticks it.
						Activated = !menuItem.Checked;  //toggle
					} else if (sender is global::System.Windows.Forms.CheckBox) {
 						var checkBox = sender as global::System.Windows.Forms.CheckBox;
						Activated = checkBox.Checked;
					} else if (sender is ISolmetorActionObject) {
						var actionObj = sender as ISolmetorActionObject;
						Activated = actionObj.NewCheckedStatus;
					} else {
						// Others
						Execute();
					}
				} catch (global::System.Exception ex) {
					// RethrowExecuteExceptions chooses between passing handler failures up and
					// showing them. ChangeCancelledException never reaches here because the setter
					// swallows it.
					if (RethrowExecuteExceptions) {
						throw;
					}
					ShowError(ex);
				}
			}
		}
		
		internal override void OnButtonClick(object sender, global::System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			// A toolbar raises one ButtonClick event for all its buttons, so BoundToButton keeps
			// only the buttons bound to this action.
			if (!mActionInProgress && Enabled && BoundToButton(e.Button)) {
				try {
					// The button's Pushed value is taken as the requested state.
					Activated = e.Button.Pushed;
				} catch (global::System.Exception ex) {
					if (RethrowExecuteExceptions) {
						throw;
					}
					ShowError(ex);
				}
			}
		}
		
		/// <summary>
		/// Skipped once disposed. Each bound object that GetEnabledObjects yields gets the same
		/// mActivated value.
		/// </summary>
		private void UpdateBoundControls() {
			if (IsDisposed) {
				return;
			}
			try {
				foreach (var latchdObject in GetEnabledObjects()) {
					// A failure on one control is swallowed so the remaining controls are still
					// updated; the outer catch also covers failures while enumerating.
					try {
						// The MenuItem test stands apart from the if/else chain below.
						if (latchdObject is global::System.Windows.Forms.MenuItem) {
							((global::System.Windows.Forms.MenuItem)latchdObject).Checked = mActivated;
						}
						if (latchdObject is global::System.Windows.Forms.CheckBox) {
							((global::System.Windows.Forms.CheckBox)latchdObject).Checked = mActivated;
						} else if (latchdObject is global::System.Windows.Forms.ToolBarButton) {
							((global::System.Windows.Forms.ToolBarButton)latchdObject).Pushed = mActivated;
						} else if (latchdObject is ISolmetorActionObject) {
							((ISolmetorActionObject)latchdObject).CheckedStatus = mActivated;
                        }
					} catch (global::System.Exception) {
					}
				}
			} catch (global::System.Exception) {
			}
		}

		#endregion
		
		#region internal methods
		
		/// <summary>
		/// Sets the state without the Enabled check and without handlers, then refreshes the
		/// controls. A null action throws a NullReferenceException when IsDisposed is read.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static void SetActivated(SolmetorActionToggle action, bool value) {
			if (action.IsDisposed == false) {
				action.mActivated = value;
				action.UpdateBoundControls();
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public void SetActivated(bool value) => SetActivated(this, value);
		
		public override void Dispose(bool disposing) {
			// The reset handler reference is dropped before the base class disposes the rest.
			ResetHandler = null;
			base.Dispose(disposing);
		}
		#endregion

		#region Nested Classes
		
		/// <summary>
		/// Thrown by a set or reset handler to cancel a change. The Activated setter restores the
		/// old state and does not rethrow it.
		/// </summary>
		[global::System.Serializable]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.InteropServices.ComVisible(false)]
		public class ChangeCancelledException : global::System.Exception {
			
			public ChangeCancelledException() 
				: base() {
			}
			
			public ChangeCancelledException(string message) 
				: base(message) {
			}
			
			public ChangeCancelledException(string message, global::System.Exception innerException) 
				: base(message, innerException) {
			}
		}
		#endregion
	}
}


namespace Cognex.InSight.Cell {
	/// <summary>
	/// An action edit cell whose only payload is a text label.
	/// </summary>
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("D2C920E7-72FF-491A-97CA-2F4201F72F2C")]
	public sealed class SolmetorCellOcrMaxAutoTune : SolmetorCell {
		
		#region Fields
		
		private string mText = string.Empty;
		
		#endregion
		
		#region Constructors and Destructor
		
		internal SolmetorCellOcrMaxAutoTune() : base() {
		}
		
		/// <summary>
		/// Copies through Text, which here returns mText.
		/// </summary>
		internal SolmetorCellOcrMaxAutoTune(SolmetorCellOcrMaxAutoTune cell) : base(cell) {
			mText = cell.Text;
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellOcrMaxAutoTune(this);
		}
		#endregion
		
		#region Overrides
		
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			// The leading Int32 is read and discarded; it must still be consumed so the label is
			// read from the right offset.
			br.ReadInt32();
			mText = br.ReadLabel();
		}
		
		public override string ToString() {
			return Text;
		}
		#endregion
		
		#region Properties
		
		public override string Text {
			get {
				return mText;
			}
		}
		
		public override bool IsEditCell {
			get {
				return true;
			}
		}
		
		public override SolmetorCellDataType DataType {
			get {
				return SolmetorCellDataType.Action;
			}
		}
		#endregion
	}
	

	/// <summary>
	/// A string cell that reports itself as an edit cell.
	/// </summary>
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("DE22BD88-C4DE-4700-959D-E2E6861EDF3A")]
	public class SolmetorCellAuthorize : SolmetorCellString {
		
		#region Constructors
		
		public SolmetorCellAuthorize(SolmetorCellString cell) : base(cell) {
		}

		#endregion

		#region Methods
		
		internal override object InternalClone() {
			// Uses the public constructor, passing this as its SolmetorCellString source.
			return new SolmetorCellAuthorize(this);
		}
		#endregion
		
		#region Properties
		
		public override bool IsEditCell {
			get {
				return true;
			}
		}

		#endregion
	}

	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("34BA2B02-CE54-439f-A87E-4061975344FE")]
	public sealed class SolmetorCellEditMultiGraphics : SolmetorCellEditGraphic {
		
		#region Fields
		
		/// <summary>
		/// Read appends to this list and does not clear it first.
		/// </summary>
		private global::System.Collections.Generic.List<SolmetorCellLocation> mGraphicLocations = new global::System.Collections.Generic.List<SolmetorCellLocation>();
		private string mText = "";
		private bool mShowLabels = true;
		
		#endregion
		
		#region Constructors
		
		internal SolmetorCellEditMultiGraphics() : base() {
		}
		
		internal SolmetorCellEditMultiGraphics(SolmetorCellEditMultiGraphics cell) : base(cell) {
			mText = cell.mText;
			// The location list is copied from the source cell, so changes to one cell's
			// Locations do not show in the other.
			mGraphicLocations = new global::System.Collections.Generic.List<SolmetorCellLocation>(cell.mGraphicLocations);
			mShowLabels = cell.mShowLabels;
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellEditMultiGraphics(this);
		}
		#endregion
		
		#region Properties
		
		public override string Text {
			get {
				return mText;
			}
		}
		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return "EditMultiGraphics()";
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Returns the live list, so a caller's changes alter this cell.
		/// </summary>
		public global::System.Collections.Generic.List<SolmetorCellLocation> Locations {
			get {
				return mGraphicLocations;
			}
		}
		
		public bool ShowLabels {
			get {
				return mShowLabels;
			}
		}
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// The base fields are read first. The remaining fields exist only when paramLen is 1; for
		/// any other value nothing more is read, ShowLabels keeps its default true and Text keeps
		/// its default empty string.
		/// </summary>
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			base.Read(br);
			int paramLen = br.ReadInt32();
			if (paramLen == 1) {
				mShowLabels = br.ReadInt32() != 0;
				// hasText and maxTreeDepth are read only to advance the reader; the label is read
				// whether or not hasText is set.
				int hasText = br.ReadInt32();
				int maxTreeDepth = br.ReadInt32();
				int listSize = br.ReadInt32();
				mText = br.ReadLabel();
				// One location is read per entry, so a listSize of 3 makes three ReadLocation
				// calls; zero or a negative count reads none.
				for (; listSize > 0; listSize--) {
					SolmetorCellLocation loc = br.ReadLocation();
					mGraphicLocations.Add(loc);
				}
			}
		}
		#endregion
	}
	
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("1305F631-6785-429d-9C2D-CEAF9C0BB777")]
	public sealed class SolmetorCellEditMaskedRegion : SolmetorCellEditGraphic {
		
		#region Fields
		
		/// <summary>
		/// Null until Read or a copy from a cell that had subregions.
		/// </summary>
		private Graphic.SolmetorCompositeSubregion[] mSubregionList;
		private string mText = string.Empty;
		
		#endregion
		
		#region Constructors
		
		internal SolmetorCellEditMaskedRegion() : base() {
		}
		
		internal SolmetorCellEditMaskedRegion(SolmetorCellEditMaskedRegion cell) : base(cell) {
			mText = cell.mText;
			// A null source list stays null in the copy; otherwise each subregion is copied
			// through its own constructor, so edits to one cell's subregions do not reach the
			// other.
			if (cell.Subregions != null) {
				mSubregionList = new Graphic.SolmetorCompositeSubregion[cell.Subregions.Length];
				for (int i = 0; i < cell.Subregions.Length; i++) {
					this.mSubregionList[i] = new Graphic.SolmetorCompositeSubregion(cell.Subregions[i]);
				}
			}
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellEditMaskedRegion(this);
		}
		#endregion
		
		#region Properties
		
		public override string Text {
			get {
				return mText;
			}
		}
		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return "EditMaskedPath()";
		}
		#endregion
		
		#region Properties
		
		public Graphic.SolmetorCompositeSubregion[] Subregions {
			get {
				return mSubregionList;
			}
		}
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Layout after the base fields: a text flag, a subregion count, the label only when the
		/// flag is positive, then the count of subregions.
		/// </summary>
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			base.Read(br);
			int hasText = br.ReadInt32();
			uint entryCount = br.ReadUInt32();
			if (hasText > 0) {
				mText = br.ReadLabel();
			} else {
				// Reset explicitly so that a repeated Read on the same cell drops an earlier
				// label.
				mText = string.Empty;
			}
			mSubregionList = Cognex.InSight.Internal.SolmetorCompositeRegionEditor.ReadSubRegionList(br, entryCount);
		}
		#endregion
	}
	
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("801F3466-FDFB-4d85-82E7-47C87D435162")]
	public sealed class SolmetorCellEditPolylinePath : SolmetorCellEditGraphic {
		
		#region Fields
		
		/// <summary>
		/// Null until Read or a copy from a cell that had subregions.
		/// </summary>
		private Graphic.SolmetorCompositeSubregion[] mSubregionList;
		private string mText = string.Empty;
		
		#endregion
		
		#region Constructors
		
		internal SolmetorCellEditPolylinePath() : base() {
		}
		
		internal SolmetorCellEditPolylinePath(SolmetorCellEditPolylinePath cell) : base(cell) {
			mText = cell.mText;
			if (cell.Subregions != null) {
				mSubregionList = new Graphic.SolmetorCompositeSubregion[cell.Subregions.Length];
				for (int i = 0; i < cell.Subregions.Length; i++) {
					this.mSubregionList[i] = new Graphic.SolmetorCompositeSubregion(cell.Subregions[i]);
				}
			}
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellEditPolylinePath(this);
		}
		#endregion
		
		#region Properties
		
		public override string Text {
			get {
				return mText;
			}
		}
		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return "EditPolylinePath()";
		}
		#endregion
		
		#region Properties
		
		public Graphic.SolmetorCompositeSubregion[] Subregions {
			get {
				return mSubregionList;
			}
		}
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Same layout as the masked region: text flag, count, optional label, then the subregions.
		/// </summary>
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			base.Read(br);
			int hasText = br.ReadInt32();
			uint entryCount = br.ReadUInt32();
			if (hasText > 0) {
				mText = br.ReadLabel();
			} else {
				mText = string.Empty;
			}
			mSubregionList = Cognex.InSight.Internal.SolmetorCompositeRegionEditor.ReadSubRegionList(br, entryCount);
		}
		#endregion
	}
	
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("97D1DA04-FE50-471f-8EE8-5A91AB62A448")]
	public sealed class SolmetorCellEditComposite : SolmetorCellEditGraphic {
		
		#region Fields
		
		private string mText = string.Empty;
		/// <summary>
		/// Starts as an empty array, so the copy constructor reads Length without a null check.
		/// </summary>
		private Graphic.SolmetorCompositeSubregion[] mSubregionList = new Graphic.SolmetorCompositeSubregion[0];
		
		#endregion
		
		#region Constructors
		
		internal SolmetorCellEditComposite() : base() {
		}
		
		internal SolmetorCellEditComposite(SolmetorCellEditComposite cell) : base(cell) {
			mText = cell.mText;
			// Deep copy: the new array has the source length and each element goes through the
			// subregion copy constructor.
			mSubregionList = new Graphic.SolmetorCompositeSubregion[cell.Subregions.Length];
			for (int i = 0; i < mSubregionList.Length; i++) {
				mSubregionList[i] = new Graphic.SolmetorCompositeSubregion(cell.Subregions[i]);
			}
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellEditComposite(this);
		}
		#endregion
		
		#region Properties
		
		public override string Text {
			get {
				return mText;
			}
		}
		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return "EditCompositeRegion()";
		}
		#endregion
		
		#region Properties
		
		public Graphic.SolmetorCompositeSubregion[] Subregions {
			get {
				return mSubregionList;
			}
		}
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Same layout as the other region cells: text flag, count, optional label, then the
		/// subregions.
		/// </summary>
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			base.Read(br);
			int hasText = br.ReadInt32();
			uint entryCount = br.ReadUInt32();
			if (hasText > 0) {
				mText = br.ReadLabel();
			} else {
				mText = string.Empty;
			}
			mSubregionList = Cognex.InSight.Internal.SolmetorCompositeRegionEditor.ReadSubRegionList(br, entryCount);
		}
		#endregion
	}

	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("54C9D42F-711C-484f-B1F0-CDEF9791D9EE")]
	public sealed class SolmetorCellEditPolygon : SolmetorCellEditGraphic {
		
		#region Fields
		
		/// <summary>
		/// Null until Read or a copy from a cell that had points.
		/// </summary>
		private SolmetorImageLocation[] mVertices;
		private string mText = "";
		
		#endregion
		
		#region Constructors and Destructor
		
		internal SolmetorCellEditPolygon() : base() {
		}
		
		internal SolmetorCellEditPolygon(SolmetorCellEditPolygon cell) : base(cell) {
			mText = cell.mText;
			// A null point array stays null in the copy; otherwise each point is copied through
			// its own constructor.
			if (cell.Points != null) {
				mVertices = new SolmetorImageLocation[cell.Points.Length];
				for (int i = 0; i < cell.Points.Length; i++) {
					this.mVertices[i] = new SolmetorImageLocation(cell.Points[i]);
				}
			}
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellEditPolygon(this);
		}
		#endregion
		
		#region Properties
		
		public override string Text {
			get {
				return mText;
			}
		}
		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return "EditPolygon()";
		}
		#endregion
		
		#region Properties
		
		public SolmetorImageLocation[] Points {
			get {
				return mVertices;
			}
		}
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Unlike the region cells, the point list comes between the text flag and the label. With
		/// no text flag the current text is kept, which is "" on a new cell.
		/// </summary>
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			base.Read(br);
			int hasText = br.ReadInt32();
			mVertices = ReadPointList(br);
			if (hasText > 0) {
				mText = br.ReadLabel();
			}
		}
		#endregion
		
		/// <summary>
		/// Reads a type tag; only tag 1 is followed by a point list. Any other tag returns an empty
		/// array and reads nothing further. A negative length throws InvalidDataException.
		/// </summary>
		public static SolmetorImageLocation[] ReadPointList(Cognex.InSight.Internal.IspReader br) {
			uint paramType = br.ReadUInt32();
	
			if (paramType != 1) {

				// not a polygon
				return new SolmetorImageLocation[0];
			}
			int len = br.ReadInt32();
			if (len < 0) {
				throw new global::System.IO.InvalidDataException();
			}
			var vertices = new global::System.Collections.Generic.List<SolmetorImageLocation>();
			// Each vertex is two singles, row first and then column, so a length of 2 consumes
			// four singles after the length.
			for (int i = 0; i < len; i++) {
				SolmetorImageLocation vertex = default(SolmetorImageLocation);
				vertex.Row = br.ReadSingle();
				vertex.Column = br.ReadSingle();
				vertices.Add(vertex);
			}
			return vertices.ToArray();
		}
	}

	/// <summary>
	/// Abstract base of all cells. Derived types supply Read for their binary payload and
	/// InternalClone for copying.
	/// </summary>
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("1B176340-214B-4094-9F3D-8CE00079E46F")]
	public abstract class SolmetorCell : global::System.ICloneable {
		/// <summary>
		/// Stays PropertySheet until a constructor or InitBinary sets another location.
		/// </summary>
		private SolmetorCellLocation mLocation = SolmetorCellLocation.PropertySheet;
		private Cognex.InSight.Internal.SolmetorCellFlags mFlags;
		private string mCellState = "";
		private string mExpr = "";
		private string mErrorString = "";
		/// <summary>
		/// Null until SetSymbolicTag runs; Name falls back to it when there is no CellResult.
		/// </summary>
		private string mSymbolicTag;
		private bool mExposeToOpc;
		
		protected abstract void Read(Cognex.InSight.Internal.IspReader br);
		
		internal abstract object InternalClone();
		
		internal SolmetorCell() {
		}
		
		/// <summary>
		/// The copy takes location, flags, state, expression, tag and result. It starts with an
		/// empty error string and OPC exposure off, since those fields are not copied.
		/// </summary>
		internal SolmetorCell(SolmetorCell cell) {
			if (cell == null) {
				throw new global::System.ArgumentNullException("cell");
			}
			this.mLocation = cell.mLocation;
			this.mFlags = cell.mFlags;
			this.mCellState = cell.mCellState;
			this.mExpr = cell.mExpr;
			this.mSymbolicTag = cell.mSymbolicTag;
			this.CellResult = cell.CellResult;
		}
		
		internal SolmetorCell(SolmetorCellLocation cell) {
			mLocation = cell;
		}
		
		internal SolmetorCell(Cognex.InSight.Internal.SolmetorExpression expression) {
			mLocation = expression.Location;
			// Takes the location from the expression, then sets the expression and state, which
			// may also change the Disabled flag.
			SetExpressionAndState(expression);
		}
		
		object global::System.ICloneable.Clone() {
			return InternalClone();
		}
		
		public string ErrorString {
			get {
				return mErrorString;
			}
		}
		
		public bool Error {
			get {
				return ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.Error) != 0);
			}
		}
		
		public bool Control {
			get {
				return ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.Control) != 0);
			}
		}
		
		public bool HasChecksum {
			get {
				return ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.HasChecksum) != 0);
			}
		}
		
		public bool Hidden {
			get {
				// Only Licensed and Unlicensed cells are hidden; TemporaryEdit and None are not.
				return ProtectionState == SolmetorCellIPProtection.Licensed || ProtectionState == SolmetorCellIPProtection.Unlicensed;
			}
		}
		
		/// <summary>
		/// Two reserved flag bits give four states: both set is Unlicensed, only Reserved0 is
		/// Licensed, only Reserved1 is TemporaryEdit, and neither is None.
		/// </summary>
		public SolmetorCellIPProtection ProtectionState {
			get {
				if ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.IPProtectionReserved0) != 0) {
					if ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.IPProtectionReserved1) != 0) {
						return SolmetorCellIPProtection.Unlicensed;
					} else {
						return SolmetorCellIPProtection.Licensed;
					}
				} else if ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.IPProtectionReserved1) != 0) {
					return SolmetorCellIPProtection.TemporaryEdit;
				}
				return SolmetorCellIPProtection.None;
			}
		}
		
		public bool Enabled {
			get {
				return ((mFlags & Cognex.InSight.Internal.SolmetorCellFlags.Disabled) == 0);
			}
		}
		
		public SolmetorCellLocation Location {
			get {
				return mLocation;
			}
		}

		/// <summary>
		/// The binding expression of a named cell's tag ("{name}", as the HMI binds a tag by name);
		/// the format is not in the sources.
		/// </summary>
		public const string NamedTagPrefixFormat = "{{{0}}}";

		/// <summary>
		/// The cell as the sensor's web socket last sent it (name, pin flags, comment, value); null for
		/// a cell read from a binary sheet.
		/// </summary>
		[field: global::System.NonSerialized]
		public Cognex.InSight.Remoting.Serialization.SolmetorCogCellResult CellResult { get; set; }

		/// <summary>The cell's name: the result's name, else its symbolic tag.</summary>
		public string Name {
			get {
				// The result's name wins even when the tag is set; with neither, the name is null.
				return CellResult?.Name ?? mSymbolicTag;
			}
		}

		/// <summary>Whether the cell is named as an input pin.</summary>
		public bool Input {
			get {
				return CellResult != null && CellResult.Input;
			}
		}

		/// <summary>Whether the cell is named as an output pin.</summary>
		public bool Output {
			get {
				return CellResult != null && CellResult.Output;
			}
		}

		/// <summary>
		/// Whether the cell is an input image: its expression calls the InputImage function, the
		/// sheet's entry for an image that the block's input pin gives.
		/// </summary>
		public bool IsInputImage {
			get {
				// Leading equals signs and spaces are stripped before the case-insensitive check.
				// For example, "= inputimage(A1)" becomes "inputimage(A1)" and matches; a null
				// expression is treated as empty.
				string expr = (mExpr ?? string.Empty).TrimStart('=', ' ');
				return expr.StartsWith("InputImage(", global::System.StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>The result's value; null without a result.</summary>
		public object CellValue {
			get {
				return CellResult?.Value;
			}
		}

		/// <summary>The cell's comment (empty without a result).</summary>
		public SolmetorCellComment GetComment() {
			return CellResult != null ? CellResult.GetComment() : new SolmetorCellComment(string.Empty);
		}

		/// <summary>True for no cell or a cell flagged empty.</summary>
		public static bool IsNullOrEmpty(SolmetorCell cell) {
			// Safe to call on a null cell; only the Empty flag is tested, not the text or value.
			return cell == null || (cell.mFlags & Cognex.InSight.Internal.SolmetorCellFlags.Empty) != 0;
		}
		// internal Expression
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		internal string GetExpression() {
			return mExpr;
		}
		
		/// <summary>
		/// Hidden cells report "***" in place of their expression; internal code reads the real one
		/// through GetExpression.
		/// </summary>
		public string Expression {
			get {
				if (Hidden == false) {
					return GetExpression();
				} else {
					return "***";
				}
			}
		}
		
		public string SymbolicTag {
			get {
				return mSymbolicTag;
			}
		}
		
		/// <summary>
		/// Null unless the tag was set with OPC exposure, even when a tag exists.
		/// </summary>
		public string OpcTag {
			get {
				return mExposeToOpc ? mSymbolicTag : null;
			}
		}
		
		public virtual string Text {
			get {
				return string.Empty;
			}
		}
		
		/// <summary>
		/// "0", "1" and the empty string all map to null; a null state falls to default and also
		/// returns null.
		/// </summary>
		public string CellStateReference {
			get {
				switch (CellState) {
				// Backward compatibility for 6.2. Some of cell state value in SVF is "0" or "1", if so, treat it as null.
				case "0":
				case "1":
				case "":
					return null;
				default:
					return CellState;
				}
			}
		}
		
		public virtual bool IsEditCell {
			get {
				return false;
			}
		}
		
		public virtual bool SupportsAuthorization { 
			get {
				return false;
			}
		}
		
		public virtual SolmetorCellDataType DataType {
			get {
				return SolmetorCellDataType.Unknown;
			}
		}
		
		public SolmetorCellProperty Properties {
			get {
				return GetCellProperties(mFlags);
			}
		}
		
		/// <summary>
		/// Keeps only the lowest flag bit. For example, flags with value 5 become property value 1,
		/// and flags with value 4 become 0.
		/// </summary>
		public static SolmetorCellProperty GetCellProperties(Cognex.InSight.Internal.SolmetorCellFlags cellFlags) {
			return (SolmetorCellProperty)((short)cellFlags & 0x1);
		}
		
		public string DataTypeString {
			get {
				return GetDataTypeString(DataType);
			}
		}
		
		/// <summary>
		/// Types without a case here, such as Unknown, give an empty string.
		/// </summary>
		public static string GetDataTypeString(SolmetorCellDataType dataType) {
			var type = string.Empty;
			switch(dataType) {
			case SolmetorCellDataType.Integer:
				type = Resources.InSight.Integer;
                break;
			case SolmetorCellDataType.FloatingPoint:
				type = Resources.InSight.FloatingPoint;
				break;
			case SolmetorCellDataType.String:
				type = Resources.InSight.String;
				break;
			case SolmetorCellDataType.Action:
				type = Resources.InSight.Action;
				break;
			case SolmetorCellDataType.Chart:
				type = Resources.InSight.Chart;
				break;
			}
			return type;
		}
		
		public override int GetHashCode() {
			// Cells at the same location share a hash code whatever their type or content.
			return mLocation.GetHashCode();
		}
		
		/// <summary>
		/// Flags and location are stored before Read, so the derived Read and any base.Read it
		/// calls already see them.
		/// </summary>
		internal void InitBinary(Cognex.InSight.Internal.SolmetorCellFlags flags, SolmetorCellLocation location, Cognex.InSight.Internal.IspReader br) {
			this.mFlags = flags;
			this.mLocation = location;
			Read(br);
		}
		
		/// <summary>
		/// The Disabled flag changes only when the expression is empty. With an empty expression, a
		/// non-empty state sets Disabled and an empty state clears it; a non-empty expression
		/// leaves the flags as they were. For example, expression "" with state "X" makes Enabled
		/// false.
		/// </summary>
		internal void SetExpressionAndState(Cognex.InSight.Internal.SolmetorExpression expr) {
			mExpr = expr.Expression;
			mCellState = expr.CellState;
			if (mExpr.Length == 0) {
				if (mCellState.Length > 0) {
					mFlags |= Cognex.InSight.Internal.SolmetorCellFlags.Disabled;
					return;
				}
				mFlags &= ~Cognex.InSight.Internal.SolmetorCellFlags.Disabled;
			}
		}
		
		internal void SetErrorString(string errorString) {
			mErrorString = errorString;
		}
		
		internal void SetSymbolicTag(string tagName, bool exposeToOpc) {
			mSymbolicTag = tagName;
			mExposeToOpc = exposeToOpc;
		}
		
		internal string CellState {
			get {
				return mCellState;
			}
		}
		
		internal bool ExposeToOpc {
			get {
				return mExposeToOpc;
			}
		}
		
		protected internal Cognex.InSight.Internal.SolmetorCellFlags Flags {
			get {
				return mFlags;
			}
		}
		
		internal virtual Cognex.InSight.Internal.SolmetorAuthorizedValue ReadAuthorizedValue(Cognex.InSight.Internal.IspReader br) {
			// By default, authorized cells are not supported.  Derived types like
			// SolmetorCellAuthorize must override this and return an appropriate value.
			return null;
		}
	}

	/// <summary>
	/// A button cell: an action edit cell whose text is its label.
	/// </summary>
	[global::System.Serializable]
	[global::System.Runtime.InteropServices.Guid("F2C645A2-F7EF-4f0f-BFAB-0DF2D4D5E206")]
	public sealed class SolmetorCellButton : SolmetorCell, ISolmetorCellText {
		
		#region Fields
		
		/// <summary>
		/// Read from the stream and carried by copies, but not exposed by any member here.
		/// </summary>
		private int mState;
		private string mText = "";
		
		#endregion
		
		#region Constructors
		
		internal SolmetorCellButton() : base() {
		}
		
		internal SolmetorCellButton(SolmetorCellButton cell) : base(cell) {
			mState = cell.mState;
			mText = cell.mText;
		}
		#endregion
		
		#region Methods
		
		internal override object InternalClone() {
			return new SolmetorCellButton(this);
		}
		#endregion
		
		#region overrides
		
		public override bool IsEditCell {
			get {
				return true;
			}
		}

		public override SolmetorCellDataType DataType {
			get {
				return SolmetorCellDataType.Action;
			}
		}

		public override string Text {
			get {
				return mText;
			}
		}
		#endregion
		
		#region Overrides
		
		public override string ToString() {
			return mText;
		}
		
		/// <summary>
		/// Layout: state, then a tree depth that is read only to advance, then the label.
		/// </summary>
		protected override void Read(Cognex.InSight.Internal.IspReader br) {
			mState = br.ReadInt32();
			int maxTreeDepth = br.ReadInt32();
			mText = br.ReadLabel();
		}
		#endregion
	}
}
