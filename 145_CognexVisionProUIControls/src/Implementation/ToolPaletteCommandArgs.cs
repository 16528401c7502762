using System;


namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// Represents a command to either execute or log in a ToolPaletteToolButtonBase object.
	/// </summary>
	public class ToolPaletteCommandArgs : EventArgs
	{
		#region Private member variables

		private readonly object[] _mExecuteArgs;
		private readonly ExecuteDelegate _mExecuteDelegate;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ToolPaletteCommandArgs class.
		/// </summary>
		public ToolPaletteCommandArgs(ExecuteDelegate executeDelegate, params object[] executeArgs)
		{
			// The delegate is required. executeArgs may be null or empty and is passed unchanged
			// to the delegate.
			if (executeDelegate == null)
			{
				throw new ArgumentNullException("executeDelegate");
			}

			_mExecuteDelegate = executeDelegate;
			_mExecuteArgs = executeArgs;
		}

        public ToolPaletteCommandArgs(bool logOnly, ExecuteDelegate executeDelegate, params object[] executeArgs)
            :this(executeDelegate, executeArgs)
        {
            // LogOnly stays false unless this constructor is used.
            LogOnly = logOnly;
        }
		
		#endregion

		#region Public methods and properties

		public bool LogOnly { get; }

        /// <summary>
		/// Executes the delegate in this ToolPaletteCommandArgs object.
		/// </summary>
        public void Execute()
		{
			// Runs the delegate each time it is called; nothing prevents repeat execution.
			_mExecuteDelegate(_mExecuteArgs);

		}

		#endregion
	}
}
