namespace Cognex.Designer.IDE.Internal.Commands
{
  using Cognex.Designer.Core;

  /// <summary>
  /// An undoable command records the state of the objects it references so that it can be undone.
  /// </summary>
  public abstract class UndoableCommand<TArg, TRecordedState> : CommandBase<TArg>
  {
    #region Constructors

    /// <summary>
    /// Snapshots each referenced object during construction, before any Execute, so Undo restores
    /// the pre-command state. This relies on References and StateRecorder being usable once the
    /// base constructor has run.
    /// </summary>
    protected UndoableCommand(IApplicationComponent[] components, TArg args)
      : base(components, args)
    {
      // Subclass RecordState overrides run here before the subclass constructor body, so they must
      // not depend on fields that constructor sets.
      this.recordState();
    }

    protected UndoableCommand(Handle[] components, TArg args)
      : base(components, args)
    {
      this.recordState();
    }

    #endregion

    /// <summary>
    /// Gets the state of the specifed object name.
    /// </summary>
    /// <param name="name">Object name whose state will be retrieved.</param>
    /// <returns>State of the specified object.</returns>
    protected abstract TRecordedState RecordState(string name);

    /// <summary>
    /// Restores the state previously retrieved by <see cref="RecordState"/>.
    /// </summary>
    /// <param name="name">Object name whose state will be restored.</param>
    /// <param name="recordedState">Recorded state obtained from a prior call to <see cref="RecordState"/>.</param>
    protected abstract void RestoreState(string name, TRecordedState recordedState);

    /// <summary>
    /// Sets the state of the specified object based on the arguments given.
    /// </summary>
    /// <param name="name">Name of the object whose state will be changed.</param>
    /// <param name="arg">Arguments to use to set the state of the object.</param>
    protected abstract void SetState(string name, TArg arg);

    /// <summary>
    /// Performs the command.
    /// </summary>
    /// <returns>
    /// True if the command completes successfully.
    /// </returns>
    protected override bool InternalExecute()
    {
      string[] referencedDevices = this.References;
      foreach ( string device in referencedDevices )
      {
        // Every referenced object receives the same Args.
        this.SetState(device, Args);
      }

      return true;
    }

    /// <summary>
    /// Undoes the command.
    /// </summary>
    protected override void InternalUndo()
    {
      string[] referencedDevices = this.References;
      foreach ( string device in referencedDevices )
      {
        // The cast assumes the stored value has type TRecordedState. A missing name yields null,
        // which throws for value-type states.
        this.RestoreState(device, (TRecordedState) this.StateRecorder.GetState(device));
      }
    }

    /// <summary>
    /// Records the state of the devices reference by the command.
    /// </summary>
    private void recordState()
    {
      string[] referencedDevices = this.References;
      for ( int i = 0; i < referencedDevices.Length; i++ )
      {
        string device = referencedDevices[i];
        // Recording the same name twice keeps only the last snapshot.
        this.StateRecorder.StoreState(device, this.RecordState(device));
      }
    }
  }
}
