/*
 * Adapts an IViDiCommand to the WPF ICommand interface by binding it to one editor. CanExecute and
 * Execute pass that editor and the command parameter through. CanExecuteChanged is routed to
 * CommandManager.RequerySuggested, so WPF's global requery signals changes rather than the command
 * itself.
 */
using System;
using System.Windows.Input;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
namespace Commands;

internal class ViDiCommandAdapter : ICommand
{
    // Fields
    private readonly ViDiEditor editor;
    private readonly IViDiCommand command;

    // Constructors
    public ViDiCommandAdapter(ViDiEditor e, IViDiCommand i)
    {
        editor = e;
        command = i;
    }

    // Events
    public event EventHandler CanExecuteChanged
    {
        add
        {
            CommandManager.RequerySuggested += value;
        }
        remove
        {
            CommandManager.RequerySuggested -= value;
        }
    }

    // Methods
    public bool CanExecute(object e)
    {
        return command.CanExecute(editor, e);
    }

    public void Execute(object e)
    {
        command.Execute(editor, e);
    }
}
