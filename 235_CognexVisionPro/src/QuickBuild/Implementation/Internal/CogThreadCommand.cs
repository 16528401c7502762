/*
 * Holds one command value shared between threads, read and written only through the Command
 * property under a private lock, so one thread can set it while another polls it.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	#region CogThreadCommand implementation
	// -----------------------------------------------------------------
	internal class CogThreadCommand
	{
		#region CogThreadCommand public constants
		//-------------------------------------------------------------------
		internal enum Commands
		{
			/// <summary>
			/// Stop has value zero, so a new instance reports Stop until Command is first set.
			/// </summary>
			Stop,
			Run,
			Terminate,
			None
		};
		#endregion
		#region CogThreadCommand private member variables
		//--------------------------------------------------------------------
		private CogThreadCommand.Commands _currentCommand;
		#endregion
		#region CogThreadCommand public accessors
		//--------------------------------------------------------------------
		internal CogThreadCommand.Commands Command
		{
			get
			{
				// The getter and setter share one lock object, so each read sees a completed
				// write.
				lock(_currentCommandLock)
				{
					return _currentCommand;
				}
			}
			set
			{
				lock(_currentCommandLock)
				{
					_currentCommand = value;
				}
			}
		}
		#endregion
		#region CogThreadCommand private constants
		//-------------------------------------------------------------------
		private readonly object _currentCommandLock = new object();
		#endregion
	}
	#endregion
}
