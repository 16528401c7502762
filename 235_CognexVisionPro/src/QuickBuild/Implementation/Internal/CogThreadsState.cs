/*
 * Records the states of five threads behind one shared lock: four named for acquisition,
 * independent, dependent and software trigger work, plus a manager. Each state is read and written
 * through its own property, and IsRunning combines them into one answer. The constructor flag
 * chooses whether IsRunning looks only at the manager state or at the other four together.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	#region CogThreadsState class-- stores the state of the threads that control the acquisitions
	// -----------------------------------------------------------------
	internal class CogThreadsState
	{
		#region CogThreadsState public constants
		//-------------------------------------------------------------------
		internal enum States
		{
			/// <summary>
			/// Uninitialized has value zero, so every state field starts as Uninitialized;
			/// IsRunning reports that as running because it only tests for Stopped and Terminated.
			/// </summary>
			Uninitialized,
			Stopped,
			Waiting,
			WaitingComplete,
			Running,
			Terminated,
			Offline
		};
		#endregion
		#region CogThreadsState private member variables
		//--------------------------------------------------------------------
		private CogThreadsState.States _acqState;
		private CogThreadsState.States _independentState;
		private CogThreadsState.States _dependentState;
		private CogThreadsState.States _swTriggerState;
		/// <summary>
		/// When true, IsRunning reads only _managerState and ignores the other four fields.
		/// </summary>
		private bool _managerOnly;
		private CogThreadsState.States _managerState;
		#endregion
		#region CogThreadsState private constants
		//------------------------------------------------------------------
		private readonly object _statesLock = new object();
		#endregion
		#region CogThreadsState constructor/destructor
		//--------------------------------------------------------------------
		internal CogThreadsState()
			: this(false) { }
		//--------------------------------------------------------------------
		internal CogThreadsState(bool managerOnly)
		{
			_managerOnly = managerOnly;
		}
		#endregion
		//--------------------------------------------------------------------
		internal bool IsRunning()
		{
			// Holding the lock across all checks gives one consistent snapshot of every field
			// instead of values from different moments.
			lock(_statesLock)
			{
				//-------------------------------------------------------
				if (_managerOnly)
				{
					if (_managerState == States.Terminated)
					{
						return false;
					}

					if (_managerState == States.Stopped)
					{
						return false;
					}
				}
				else
				{
					// Not running only when all four states agree; for example, acquisition
					// Stopped with the other three Terminated matches neither check and returns
					// true.
					if ( _acqState == States.Terminated 
						&& _independentState == States.Terminated
						&& _dependentState == States.Terminated
						&& _swTriggerState == States.Terminated)
					{
						return false;
					}

					if ( _acqState == States.Stopped 
						&& _independentState == States.Stopped 
						&& _dependentState == States.Stopped
						&& _swTriggerState == States.Stopped)
					{
						return false;
					}
				}
				//-------------------------------------------------------
				return true;
			}
		}	
		//--------------------------------------------------------------------
		#region CogThreadsState public accessors
		//--------------------------------------------------------------------
		internal CogThreadsState.States AcqState
		{
			get
			{
				// Each accessor takes the same lock as IsRunning, so a setter cannot change a
				// field partway through its checks.
				lock(_statesLock)
				{
					return _acqState;
				}
			}
			set
			{
				lock(_statesLock)
				{
					_acqState = value;
				}
			}
		}
		//--------------------------------------------------------------------
		internal CogThreadsState.States IndependentState
		{
			get
			{
				lock(_statesLock)
				{
					return _independentState;
				}
			}
			set
			{
				lock(_statesLock)
				{
					_independentState = value;
				}
			}
		}
		//--------------------------------------------------------------------
		internal CogThreadsState.States DependentState
		{
			get
			{
				lock(_statesLock)
				{
					return _dependentState;
				}
			}
			set
			{
				lock(_statesLock)
				{
					_dependentState = value;
				}
			}
		}
		//--------------------------------------------------------------------
		internal CogThreadsState.States SoftwareTriggerState
		{
			get
			{
				lock(_statesLock)
				{
					return _swTriggerState;
				}
			}
			set
			{
				lock(_statesLock)
				{
					_swTriggerState = value;
				}
			}
		}
		//--------------------------------------------------------------------
		internal CogThreadsState.States ManagerState
		{
			// In manager-only mode this is the only state IsRunning reads, so the other four
			// setters have no effect on its result.
			get
			{
				lock(_statesLock)
				{
					return _managerState;
				}
			}
			set
			{
				lock(_statesLock)
				{
					_managerState = value;
				}
			}
		}
		#endregion
	}
	#endregion
}
