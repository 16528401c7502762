/*
 * Base classes for values derived from the current in-sight object. On every Update, the
 * previously attached in-sight is detached and the current one attached before ComputeValue runs,
 * so at most one in-sight is hooked at a time. The state variant hooks StateChanged and calls
 * ComputeValue on every state event, directly and outside validation.
 */
using Cognex.InSight;

using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	abstract class DynamicValueInSightProperty : DynamicValueComputed
	{
		protected readonly DisplayInSight mInSight;
		/// <summary>
		/// The in-sight whose events are hooked now, kept so that the same one can be detached
		/// later.
		/// </summary>
		private SolmetorInSight mConnectedInSight;

		public DynamicValueInSightProperty( DisplayInSight inSight )
			: base( inSight )
		{
			mInSight = inSight;
		}

		public DynamicValueInSightProperty( params DynamicValue[] inputs )
			: base( inputs )
		{
			// The first input must be the DisplayInSight; any other type throws
			// InvalidCastException at this cast.
			mInSight = ( DisplayInSight ) inputs[ 0 ];
		}


		/// <summary>
		/// Sealed so derived classes supply Attach, Detach and ComputeValue instead. Detaching and
		/// reattaching even when the in-sight is unchanged keeps its handler from being added
		/// twice.
		/// </summary>
		protected sealed override void Update( )
		{
			if( null != mConnectedInSight )
				Detach( mConnectedInSight );

			mConnectedInSight = mInSight.Value;
			if( null != mConnectedInSight )
				Attach( mConnectedInSight );

			ComputeValue( );
		}

		protected abstract void Attach( SolmetorInSight inSight );
		protected abstract void Detach( SolmetorInSight inSight );

		protected abstract void ComputeValue( );
	}

	abstract class DynamicValueInSightState : DynamicValueInSightProperty
	{
		public DynamicValueInSightState( DisplayInSight inSight )
			: base( inSight )
		{
		}

		public DynamicValueInSightState( params DynamicValue[] inputs )
			: base( inputs )
		{
		}

		protected sealed override void Attach( SolmetorInSight inSight )
		{
			inSight.StateChanged += inSight_StateChanged;
		}

		protected sealed override void Detach( SolmetorInSight inSight )
		{
			inSight.StateChanged -= inSight_StateChanged;
		}

		/// <summary>
		/// Recomputes at once on each state change, without going through Validate.
		/// </summary>
		private void inSight_StateChanged( object sender, SolmetorStateChangedEventArgs e )
		{
			ComputeValue( );
		}
	}
}
