/*
 * Base class for the HMI menu actions. It keeps IsVisible in step with whether the current
 * document is a UIEditor. Execution is allowed only in Program mode with a UIEditor current.
 */
using System;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal;

internal abstract class HmiAction : MenuActionBase
{
	private readonly IDocumentManager m_documentManager;

	private readonly IDevEnvModeProvider m_modeProvider;

	protected HmiAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
	{
		m_modeProvider = modeProvider;
		m_documentManager = documentManager;
		ActionType = ActionType.MenuItem;
		// Updates visibility whenever the active document changes. The assignment that follows
		// sets the starting value, because no change event has fired yet.
		m_documentManager.CurrentDocumentChanged += delegate(object o, EventArgs e)
		{
			IsVisible = m_documentManager.CurrentDocument is UIEditor;
		};
		IsVisible = m_documentManager.CurrentDocument is UIEditor;
	}

	/// <summary>
	/// Both conditions must hold: in Dev mode a UIEditor can be open while the action stays
	/// disabled.
	/// </summary>
	protected override bool CanExecute(object obj)
	{
		return m_modeProvider.Mode == DevEnvMode.Program && m_documentManager.CurrentDocument is UIEditor;
	}
}
