/*
 * Presents one script point of a scriptable object as a property grid item. The item shows the
 * point's name, description and category, and an icon that depends on whether the parent has a
 * definition for it. Its command opens the script in a document editor. The constructor subscribes
 * to the parent's ScriptsModified event, so any change to the parent's scripts raises a
 * ScriptExists change notification. Dispose removes that handler, and until it is called the
 * parent keeps a reference to this view model.
 */
using System;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    using Resources = Cognex.Designer.Scripting.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class ScriptPointPropertyItemViewModel : NotificationObject, IPropertyGridItemViewModel, IDisposable
    {
        private ScriptablePoint m_script;
        private readonly IScriptableObject m_parent;
        private ICommand m_commandOpenScriptEditor;

        public ScriptPointPropertyItemViewModel(ScriptablePoint script, IScriptableObject parentObject)
        {
            m_script = script;
            m_parent = parentObject;

            m_parent.ScriptsModified += ParentScriptsModified;
        }

        public string DisplayName
        {
            get { return m_script.DisplayName; }
        }

        public string Description
        {
            get { return m_script.Description; }
        }

        public string Category
        {
            // Frequently used script points go under the FrequentlyUsed text and all others under
            // Events.
            get { return m_script.IsFrequent ? Resources.FrequentlyUsed : Resources.Events; }
        }

        public int CategoryOrder
        {
            get { return 0; }
        }

        public int Order
        {
            get { return 1; }
        }

        public bool ScriptExists
        {
            // This is looked up on each read rather than cached, so it reflects the parent's
            // current definitions.
            get { return m_parent.GetDefinition(m_script.Id) != null; }
        }

        public string Icon
        {
            get { return ScriptExists ? "Script" : "ScriptBroken"; }
        }

        public ICommand OpenScriptEditor
        {
            // Created on first access and reused afterwards.
            get { return m_commandOpenScriptEditor ?? (m_commandOpenScriptEditor = new RelayCommand(CommandOpenScriptEditor)); }
        }

        private void CommandOpenScriptEditor(object param)
        {
            // With no id there is nothing to look up, so the command does nothing.
            if (m_script.Id == null)
                return;

            IDocumentManager documentManager = Locator.Current.GetInstance<IDocumentManager>(null);
            DocumentEditor editor = documentManager.GetEditor(m_parent, m_script.Id, true, null);
            editor.Activate();
        }

        public void Dispose()
        {
            m_parent.ScriptsModified -= ParentScriptsModified;
        }

        private void ParentScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            OnPropertyChanged("ScriptExists");
        }
    }
}
