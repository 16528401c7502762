/*
 * Keeps a bounded undo/redo history of image-edit commands and reports whether the current
 * position differs from the last saved one. Add discards any undone commands after the current
 * position, optionally runs the new command, and appends it. It then trims the oldest entries over
 * the limit, shifting both indices down. Undo and Redo move _lastExecuted one step, calling the
 * command's Undo or Do.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
  /// <summary>
  /// _lastExecuted indexes the newest applied command, -1 when none; _lastSaved holds that index as
  /// of the last Save, or -2 once that state can no longer be reached.
  /// </summary>
  public class TelvarenOcvImageEditCommandManager
  {
    public bool Modified
    {
      get
      {
        return (_lastSaved != _lastExecuted);
      }
    }

    public bool ExceededCommandLimit
    {
      get
      {
        return _exceedCommandLimit;
      }
    }

    public bool CanUndo
    {
      get
      {
        return _lastExecuted >= 0 && _commands.Count > 0;
      }
    }

    public bool CanRedo
    {
      get
      {
        return _lastExecuted + 1 < _commands.Count;
      }
    }

    public int Count
    {
      get
      {
        return _commands.Count;
      }
    }

    public int CommandLimit
    {
      get
      {
        return _commandLimit;
      }
    }

    private readonly List<ITelvarenOcvImageEditCommand> _commands = new List<ITelvarenOcvImageEditCommand>();
    private int _lastExecuted = -1;
    private int _lastSaved    = -1;
    private readonly int _commandLimit = int.MaxValue;
    private bool _exceedCommandLimit;

    public TelvarenOcvImageEditCommandManager(int commandLimit)
    {
      // A zero or negative limit leaves the history unbounded at int.MaxValue.
      if (commandLimit > 0)
      {
        _commandLimit = commandLimit;
      }
    }

    public void Clear()
    {
      _commands.Clear();
      _lastExecuted     = -1;
      _lastSaved        = -1;
      _exceedCommandLimit = false;
    }

    public void Save()
    {
      _lastSaved = _lastExecuted;
    }

    public void Add(ITelvarenOcvImageEditCommand command, bool execute)
    {
      if (_lastExecuted + 1 < _commands.Count)
      {
        int commandCount = _commands.Count - (_lastExecuted + 1);
        for (int i = 0; i < commandCount; i++)
        {
          _commands.RemoveAt(_lastExecuted + 1);
        }
        // The saved position was among the discarded redo entries, so -2 keeps Modified true until
        // the next Save.
        if (_lastSaved > _lastExecuted) _lastSaved = -2;
      }

      if (execute)
      {
        command.Do();
      }

      _commands.Add(command);
      _lastExecuted = _commands.Count - 1;

      TrimStaleCommands();
    }

    public void Undo()
    {
      if (CanUndo)
      {
        _commands[_lastExecuted].Undo();
        _lastExecuted--;
      }
    }

    public void Redo()
    {
      if (CanRedo)
      {
        _commands[_lastExecuted + 1].Do();
        _lastExecuted++;
      }
    }

    private void TrimStaleCommands()
    {
      while (_commands.Count > _commandLimit)
      {
        _commands.RemoveAt(0);
        _exceedCommandLimit = true;
        if (_lastExecuted >= 0) _lastExecuted--;
        // Removing the oldest entry shifts every index down by one. For example, with limit 2 and
        // A, B, C added after saving at A (_lastSaved 0), dropping A gives _lastSaved -1, which is
        // the state before B. A save at -1 would instead become -2 and stay there.
        if (_lastSaved >= -1) _lastSaved--;
      }
    }
  }
}
