/*
 * Base for lazily computed values in a dependency graph. Each instance subscribes to its inputs'
 * Changed events, and to Invalidated on inputs that are themselves computed. An input change marks
 * this value dirty and invalid, and raises Invalidated so that dependents become invalid too,
 * without any recomputation yet. Validate, which accessors call, first validates the inputs
 * recursively and then calls Update only if an input changed. The derived Update raises Changed
 * when its result differs, and dependents then mark themselves dirty. An instance can also be
 * swapped for another throughout the graph.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display.Internal
{
	[ComVisible( true )]
	[Guid( "9C576897-CABC-47AA-898A-E80D0BC13330" )]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public abstract class DynamicValueComputed : DynamicValue, IDisposable
	{
		private readonly DynamicValue[] mInputs;
		/// <summary>
		/// Starts true so that the first validation runs Update.
		/// </summary>
		private bool mInputHasChanged = true;
		/// <summary>
		/// Starts false so the first read computes the value.
		/// </summary>
		private bool mIsValid;
		/// <summary>
		/// Guards against re-entry and suppresses self-invalidation while validating.
		/// </summary>
		private bool mValidating;

		internal DynamicValueComputed( params DynamicValue[] inputs )
		{
			mInputs = inputs;
			SinkChangedAndInvalidated( InputChanged, InputInvalidated, inputs );
		}

		#region IDisposable Members
		void IDisposable.Dispose( )
		{
			Dispose( );
		}
		#endregion

		/// <summary>
		/// Unsubscribes from every input and then disposes each input that implements IDisposable,
		/// so disposal cascades down the graph, including to inputs that other values share.
		/// </summary>
		internal virtual void Dispose( )
		{
			UnsinkChangedAndInvalidated( InputChanged, InputInvalidated, mInputs );

			foreach( DynamicValue input in mInputs )
			{
				// if an IDisposable instance was specified as one of the inputs, 
				// dispose it now.

				IDisposable disposable = input as IDisposable;
				if( null != disposable )
				{
					disposable.Dispose( );
				}
			}
		}

		/// <summary>
		/// Moves every Changed and Invalidated listener from oldValue to newValue and collects each
		/// listener's Target. It then rewrites each instance field of those targets that references
		/// oldValue, and any matching entry in a target's mInputs array.
		/// </summary>
		internal static void ReplaceDynamicValue( DynamicValueComputed oldValue, DynamicValueComputed newValue )
		{
			ArrayList changedTargets = new ArrayList( );
			if( null != oldValue.ChangedDelegate )
			{
				foreach( Delegate listener in oldValue.ChangedDelegate.GetInvocationList( ) )
				{
					oldValue.Changed -= ( EventHandler ) listener;
					newValue.Changed += ( EventHandler ) listener;
					changedTargets.Add( listener.Target );
				}
			}

			if( null != oldValue.Invalidated )
			{
				foreach( Delegate listener in oldValue.Invalidated.GetInvocationList( ) )
				{
					oldValue.Invalidated -= ( EventHandler ) listener;
					newValue.Invalidated += ( EventHandler ) listener;
					if( !changedTargets.Contains( listener.Target ) )
						changedTargets.Add( listener.Target );
				}
			}

			foreach( object  dependent in changedTargets )
			{
				// The loop walks the base types, because GetFields with Instance does not return
				// private fields declared in base classes.
				for( Type type = dependent.GetType( );; type = type.BaseType )
				{
					foreach( FieldInfo info in type.GetFields( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) )
					{
						if( info.GetValue( dependent ) == oldValue )
							info.SetValue( dependent, newValue );
					}
					if( type == typeof( object ) ) break;
				}

				// handle case where dependent is a DynamicValue[] input
				DynamicValueComputed dependentComputedValue = dependent as DynamicValueComputed;
				if( null != dependentComputedValue )
				{
					// Needed because ValidateInputs walks mInputs; the field is readonly, but its
					// elements can still be replaced.
					int index = Array.IndexOf( dependentComputedValue.mInputs, oldValue );
					if( index >= 0 ) dependentComputedValue.mInputs[ index ] = newValue;
				}
			}
		}

		/// <summary>
		/// Invalidated is declared on DynamicValueComputed, so only computed inputs get the
		/// invalidated handler. Passing null hooks Changed only.
		/// </summary>
		internal static void SinkChangedAndInvalidated( EventHandler changedHandler, EventHandler invalidatedHandler, params DynamicValue[] inputs )
		{
			foreach( DynamicValue input in inputs )
			{
				input.Changed += changedHandler;
				if( null != invalidatedHandler && input is DynamicValueComputed )
					( ( DynamicValueComputed ) input ).Invalidated += invalidatedHandler;
			}
		}

		internal static void UnsinkChangedAndInvalidated( EventHandler changedHandler, EventHandler invalidatedHandler, params DynamicValue[] inputs )
		{
			foreach( DynamicValue input in inputs )
			{
				input.Changed -= changedHandler;
				if( null != invalidatedHandler && input is DynamicValueComputed )
					( ( DynamicValueComputed ) input ).Invalidated -= invalidatedHandler;
			}
		}

		/// <summary>
		/// Calls are compiled only in DEBUG builds, and types marked with
		/// SkipConstructorVerification are skipped. It pairs the first constructor's
		/// DynamicValue-typed parameters with the inputs by position, stopping at the first
		/// missing, null or incompatible input.
		/// </summary>
		[Conditional( "DEBUG" )]
		internal static void AssertDynamicConstructorParams( Type type, DynamicValue[] inputs )
		{
			if( 0 != type.GetCustomAttributes( typeof( SkipConstructorVerificationAttribute ), false ).Length )
				return;

			ConstructorInfo[] constructors = type.GetConstructors( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
			ConstructorInfo constructor = constructors[ 0 ];
			int inputNumber = 0;
			foreach( ParameterInfo parameter in constructor.GetParameters( ) )
			{
				if( parameter.ParameterType.IsSubclassOf( typeof( DynamicValue ) ) )
				{
					if( inputNumber >= inputs.Length || null == inputs[ inputNumber ] || !parameter.ParameterType.IsAssignableFrom( inputs[ inputNumber ].GetType( ) ) )
						break;
					inputNumber++;
				}
			}
		}

		/// <summary>
		/// A real change marks the value dirty so that Update will run. An input that is only
		/// invalidated, handled below, makes this value invalid without forcing a recompute.
		/// </summary>
		protected void InputChanged( object sender, EventArgs e )
		{
			Invalidate( true );
		}

		private void InputInvalidated( object sender, EventArgs e )
		{
			Invalidate( false );
		}

		/// <summary>
		/// Invalidated is raised only on the change from valid to invalid, so repeated
		/// invalidations do not cascade again. During validation, only the dirty flag is set.
		/// </summary>
		internal void Invalidate( bool inputChanged )
		{
			if( inputChanged )
				mInputHasChanged = true;

			if( !mValidating && mIsValid )
			{
				mIsValid = false;
				OnInvalidated( );
			}
		}

		internal virtual void OnInvalidated( )
		{
			if( null != Invalidated )
				Invalidated( this, EventArgs.Empty );
		}

		internal void Validate( )
		{
			if( !mIsValid )
				InternalValidate( );
		}

		internal static void ValidateInputs( DynamicValue[] inputs )
		{
			foreach( DynamicValue input in inputs )
				if( input is DynamicValueComputed )
					( ( DynamicValueComputed ) input ).Validate( );
		}

		/// <summary>
		/// The finally block marks the value valid even if Update throws, so a failed Update is not
		/// retried until an input changes again.
		/// </summary>
		private void InternalValidate( )
		{
			// A cycle that leads back to this value returns here without recomputing.
			if( mValidating ) return;
			mValidating = true;
			try
			{
				// Inputs that recompute here raise Changed, and because mValidating is set, that
				// only sets mInputHasChanged, which is why the flag is checked afterwards.
				ValidateInputs( mInputs );

				if( mInputHasChanged )
				{
					Update( );
					mInputHasChanged = false;
				}
			}
			finally
			{
				mValidating = false;
				mInputHasChanged = false;
				mIsValid = true;
			}
		}

		/// <summary>
		/// Lets derived classes force or skip a recompute, or mark the value valid directly.
		/// </summary>
		protected bool InputHasChanged
		{
			get { return mInputHasChanged; }
			set { mInputHasChanged = value; }
		}

		protected bool IsValid
		{
			get { return mIsValid; }
			set { mIsValid = value; }
		}

		internal event EventHandler Invalidated;

		protected abstract void Update( );
	}
}
