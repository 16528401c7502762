/*
 * Abstract WPF control that every script editor builds on. It holds the editor's script
 * definition, scriptable object, script point, path and header. Setting Definition raises
 * DefinitionChanged, and setting ScriptableObject calls the OnScriptableObjectChanged hook.
 * Subclasses must supply the language ID, commenting, uncommenting and selection events. The other
 * operations default to doing nothing or returning false.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Properties;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    public abstract class ScriptEditorBase : UserControl
    {
        private IScriptDefinition definition;
        private IScriptableObject scriptableObject;
        private EventHandler definitionChanged;
        public abstract event EventHandler SelectionChanged;
        private ScriptablePoint scriptPoint;
        private string path;
        private string header;

        /// <summary>
        /// The add and remove accessors use a compare-exchange loop so that handlers added or
        /// removed at the same time on different threads are not lost. Each pass builds a new
        /// delegate from a snapshot and stores it only if the field still holds that snapshot.
        /// Otherwise it retries with the current value.
        /// </summary>
        public event EventHandler DefinitionChanged
        {
            add
            {
                EventHandler eventHandler = definitionChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref definitionChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = definitionChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref definitionChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        public IScriptDefinition Definition
        {
            get
            {
                return definition;
            }
            // The event is raised on every assignment, even when the same definition is assigned
            // again, and handlers read the new value.
            set
            {
                definition = value;
                // The field is null when there are no subscribers, so it is checked before
                // invoking.
                if (definitionChanged != null)
                {
                    definitionChanged(this, new EventArgs());
                }
            }
        }

        public IScriptableObject ScriptableObject
        {
            get
            {
                return scriptableObject;
            }
            set
            {
                scriptableObject = value;
                // The hook runs after the field is stored, so an override that reads
                // ScriptableObject sees the new value.
                OnScriptableObjectChanged(value);
            }
        }

        public ScriptablePoint ScriptPoint
        {
            get
            {
                return scriptPoint;
            }
            set
            {
                scriptPoint = value;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }

        /// <summary>
        /// The ID joins the object's handle name and the path with a bar, so "Tool1" and "Main"
        /// give "Tool1|Main". ScriptableObject must be set first, or reading it throws
        /// NullReferenceException.
        /// </summary>
        public string ID => $"{ScriptableObject.Handle.Name}|{Path}";

        public abstract bool CanComment { get; }
        /// <summary>
        /// The status texts come from resources and are virtual, so an editor for another language
        /// can show different wording.
        /// </summary>
        public virtual string SuccesfulProcessingText => Cognex.Designer.Scripting.IDE.Properties.Resources.Success;
        public virtual string ProcessingFailedText => Cognex.Designer.Scripting.IDE.Properties.Resources.CompileError;
        public virtual string ProcessingStateText => Cognex.Designer.Scripting.IDE.Properties.Resources.Compiling;
        public virtual string ProcessingTooltip => Cognex.Designer.Scripting.IDE.Properties.Resources.CompilesTheCurrentScriptF6;

        public abstract string LanguageID { get; }

        public abstract void CommentSelection();
        /// <summary>
        /// By default an editor ignores requests to move to a line.
        /// </summary>
        public virtual void GoToLine(int lineNumber, int startIndex, int endIndex)
        {
        }

        /// <summary>
        /// The base editor never reports unsaved changes.
        /// </summary>
        public virtual bool HasChanged()
        {
            return false;
        }

        public virtual void Remove()
        {
        }

        /// <summary>
        /// Returning false tells the caller that nothing was saved.
        /// </summary>
        public virtual bool Save()
        {
            return false;
        }

        public abstract void UncommentSelection();

        public virtual void Update()
        {
        }

        protected virtual void OnScriptableObjectChanged(IScriptableObject value)
        {
        }
    }
}
