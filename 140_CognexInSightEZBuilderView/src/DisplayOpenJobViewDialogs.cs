/*
 * Keeps an ordered list of open forms and raises the DynamicValue change notification after each
 * add or remove. FindDialog returns the most recently added form of a given type or subclass.
 */
namespace Cognex.InSight.EZBuilderView {
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.Internal;
    
    
    /// <summary>
    ///  Track all child forms that are opened from the JobView.
    /// </summary>
    internal sealed class DisplayOpenJobViewDialogs : DynamicValue, IEnumerable {
        
        // store a list of dialogs.
        readonly ArrayList mList = new ArrayList();
        
        /// <summary>
        /// Duplicates are kept, and OnChanged runs after every add.
        /// </summary>
        public void Add(Form dialog) {
            this.mList.Add(dialog);
            this.OnChanged();
        }
        
        /// <summary>
        /// ArrayList.Remove drops only the first occurrence and does nothing if the form is absent,
        /// but OnChanged still runs.
        /// </summary>
        public void Remove(Form dialog) {
            this.mList.Remove(dialog);
            this.OnChanged();
        }
        
        public bool Contains(Form dialog) {
            return this.mList.Contains(dialog);
        }
        
        public Form FindDialog(Type dialogType) {
            // Scans from the newest entry, so the latest match wins; returns null when none
            // matches.
            for (int index = (this.mList.Count - 1); (index >= 0); index = (index - 1)) {
                Form f = ((Form)(this.mList[index]));
                Type t = f.GetType();
                
                // look for exact match or subclass
                if ((t == dialogType) 
                            || t.IsSubclassOf(dialogType)) {
                    return f;
                }
            }
            return null;
        }
        
        public IEnumerator GetEnumerator() {
            return this.mList.GetEnumerator();
        }
    }
}
