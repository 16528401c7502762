/*
 * Base user control for editors bound to a SolmetorInSight object and a cell location. Assigning
 * InSight moves the StateChanged and ResultsChanged subscriptions from the old object to the new
 * one. Each of those events, a new InSight or a new CellLocation calls the virtual UpdateControl
 * to refresh the display. Subclasses call UpdateInSight to raise InSightValueChanged after a value
 * is edited. Commit does nothing and PreferredWidth returns zero unless overridden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight;

namespace Cognex.InSight.Controls
{
	public class SolmetorEditControlBase : UserControl
	{
		private System.ComponentModel.Container components = null;
		private SolmetorInSight				mInSight	= null;
		private EventHandler			mInSightValueChanged;
		private SolmetorCellLocation			mCellLocation	= SolmetorCellLocation.Invalid;

		#region --- Constructors ---

		public SolmetorEditControlBase()
		{
			InitializeComponent();
		}

		#endregion

		#region --- Overrides ---

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Going through the setter unsubscribes from the current object's events, so that
				// object stops holding a reference to this control.
				this.InSight = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public virtual int PreferredWidth
		{
			get
			{
				return 0;
			}
		}

		#endregion

		#region --- Initialization ---

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region --- InSight ---

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
			{
				if( mInSight != null )
				{
					// Removing a freshly created delegate works because delegates compare equal by
					// target and method.
					mInSight.StateChanged -= new SolmetorStateChangedEventHandler( mInSight_StateChanged );
					mInSight.ResultsChanged -= new EventHandler( mInSight_ResultsChanged );
				}
				mInSight = value;
				if( mInSight != null )
				{
					mInSight.StateChanged += new SolmetorStateChangedEventHandler( mInSight_StateChanged );
					mInSight.ResultsChanged += new EventHandler( mInSight_ResultsChanged );
				}
				// This runs even when the new value is null, so overrides of UpdateControl must
				// cope with no InSight.
				UpdateControl();
			}
		}

		#endregion

		#region --- EV handlers ---

		private void mInSight_StateChanged( object sender, SolmetorStateChangedEventArgs e )
		{
			UpdateControl();
		}

		private void mInSight_ResultsChanged( object sender, EventArgs e )
		{
			UpdateControl();
		}

		#endregion

		#region --- Events ---

		public event EventHandler InSightValueChanged
		{
			add
			{
				// The lock keeps concurrent add and remove calls from losing each other's
				// handlers.
				lock( this )
				{
					mInSightValueChanged	+= value;
				}
			}
			remove
			{
				lock( this )
				{
					mInSightValueChanged	-= value;
				}
			}
		}
		#endregion

		#region --- Utils ---

		protected virtual void UpdateControl()
		{
		}

		public virtual void Commit()
		{
		}

		protected virtual void UpdateInSight()
		{
			// The field is null when no handler is subscribed, so the event is raised only when
			// someone listens.
			if( mInSightValueChanged != null )
			{
				mInSightValueChanged( this, EventArgs.Empty );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation CellLocation
		{
			get
			{
				return mCellLocation;
			}
			set
			{
				mCellLocation	= value;
				// The refresh happens even if the new location equals the old one.
				UpdateControl();
			}
		}
		#endregion
	}
}
