namespace Cognex.VisionPro.Implementation {
  /// <summary>
  /// An object passed by some toolbar buttons
  /// when clicked to provide a CogExecuteDelegate and arguments for the new action.
  /// </summary>
  public class CogToolPaletteCommandArgs : System.EventArgs {
    /// <summary>
    /// Constructs a new CogToolPaletteCommandArgs object.
    /// </summary>
    /// <param name="executeDelegate"> The delegate to eventually execute, using the values in executeArgs. </param>
    /// <param name="executeArgs"> The arguments to call the delegate with. </param>
    public CogToolPaletteCommandArgs(CogExecuteDelegate executeDelegate, params object[] executeArgs) {
      if ((executeDelegate == null)) {
        throw new System.ArgumentNullException("executeDelegate");
      }
      
      mExecuteDelegate = executeDelegate;
      // executeArgs is not checked; a null array passed directly reaches the delegate as null.
      mExecuteArgs = executeArgs;
    }

    /// <summary>
    /// Constructs a new CogToolPaletteCommandArgs object.
    /// </summary>
    /// <param name="executeDelegate"> The delegate to eventually execute, using the values in executeArgs. </param>
    /// <param name="logOnly"> True if the executed command only does logging instead of fully executing a command. </param>
    /// <param name="executeArgs"> The arguments to call the delegate with. </param>
    public CogToolPaletteCommandArgs(bool logOnly, CogExecuteDelegate executeDelegate, params object[] executeArgs)
      : this(executeDelegate, executeArgs) {
      mLogOnly = logOnly;
    }

    /// <summary>
    /// Executes the delegate passed in to the constructor with the arguments also passed in to the constructor.
    /// </summary>
    public void Execute() {
      // LogOnly is not consulted here; the delegate runs the same way either way. Execute can be
      // called more than once.
      mExecuteDelegate(mExecuteArgs);
    }

    private CogExecuteDelegate mExecuteDelegate;
    private object[] mExecuteArgs;
    private bool mLogOnly;

    /// <summary>
    /// True if the executed command only logs instead of fully executing a command.
    /// </summary>
    public bool LogOnly { get { return mLogOnly; } }
  }

  /// <summary>The action a palette command runs, given its arguments in one array.</summary>
  public delegate void CogExecuteDelegate(object[] args);

  /// <summary>Handles a palette tool's ExecuteCommand event.</summary>
  public delegate void CogToolPaletteCommandHandler(object sender, CogToolPaletteCommandArgs e);
}
