/*
 * Provides the common base for script editor controls. It holds the script definition, the owning
 * scriptable object and the script point being edited, and it supplies default status texts and
 * do-nothing editing operations. Derived editors supply the language, the selection change event
 * and comment handling, and they override the virtual members to do real work. Setting Definition
 * raises DefinitionChanged, and setting ScriptableObject calls OnScriptableObjectChanged, so
 * derived classes react to these two assignments through those hooks.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Properties;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    public abstract class ScriptEditorBase : UserControl
    {
        private IScriptDefinition m_definition;
        private IScriptableObject m_scriptableObject;
        private ScriptablePoint m_scriptablePoint;
        private string m_path;
        private string m_header;

        public event EventHandler DefinitionChanged;

        public abstract event EventHandler SelectionChanged;

        public IScriptDefinition Definition
        {
            get { return m_definition; }
            // DefinitionChanged is raised on every assignment, including when the same definition
            // or null is assigned again, so subscribers must handle repeated notifications.
            set
            {
                m_definition = value;

                DefinitionChanged?.Invoke(this, new EventArgs());
            }
        }

        public IScriptableObject ScriptableObject
        {
            get { return m_scriptableObject; }
            // The field is stored before the hook runs, so an override of
            // OnScriptableObjectChanged that reads ScriptableObject sees the new value.
            set
            {
                m_scriptableObject = value;
                OnScriptableObjectChanged(value);
            }
        }

        public ScriptablePoint ScriptPoint
        {
            get { return m_scriptablePoint; }
            set { m_scriptablePoint = value; }
        }

        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        public string Header
        {
            get { return m_header; }
            set { m_header = value; }
        }

        /// <summary>
        /// Joins the object's handle name and the path; for example, an object named Camera1 with
        /// path Scripts/OnLoad gives Camera1-Scripts/OnLoad. ScriptableObject must be set before
        /// this is read.
        /// </summary>
        public string ID
        {
            get { return $"{ScriptableObject.Handle.Name}-{Path}"; }
        }

        public abstract string LanguageID
        {
            get;
        }

        public virtual string SuccesfulProcessingText
        {
            get { return Cognex.Designer.Scripting.IDE.Properties.Resources.Success; }
        }

        public virtual string ProcessingFailedText
        {
            get { return Cognex.Designer.Scripting.IDE.Properties.Resources.CompileError; }
        }

        public virtual string ProcessingStateText
        {
            get { return Cognex.Designer.Scripting.IDE.Properties.Resources.Compiling; }
        }

        public virtual string ProcessingTooltip
        {
            get { return Cognex.Designer.Scripting.IDE.Properties.Resources.CompilesTheCurrentScriptF6; }
        }

        public abstract bool CanComment
        {
            get;
        }

        public abstract void CommentSelection();

        public virtual void GoToLine(int lineNumber, int startIndex, int endIndex)
        {
            // Overload this function in derived classes to handle this event properly.
        }

        /// <summary>
        /// The default reports no unsaved changes, and Save below returns false, so a derived
        /// editor must override both to take part in saving.
        /// </summary>
        public virtual bool HasChanged()
        {
            return false;
        }

        public virtual void Remove()
        {
            // Overload this function in derived classes to handle this event properly.
        }

        public virtual bool Save()
        {
            // Overload this function in derived classes to handle this event properly.
            return false;
        }

        public virtual void Update()
        {
            // Overload this function in derived classes to handle this event properly.
        }

        public abstract void UncommentSelection();

        protected virtual void OnScriptableObjectChanged(IScriptableObject value)
        {

        }
    }
}
