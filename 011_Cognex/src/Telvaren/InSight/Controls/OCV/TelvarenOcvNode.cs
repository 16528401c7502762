namespace Cognex.Telvaren.InSight.Controls.OCV {
    using System.Collections.Generic;
    using Cognex.Telvaren.View;
    
    /// <summary>
    /// Used for holding the data used in the OCV popups.
    /// </summary>
    public class TelvarenOcvNode {
        /// <summary>
        /// The text describing the Node
        /// </summary>
        public string Text { 
            get { 
                return _text; 
            } 
            
            set { 
                // only raise the event when the text actually changes
                if(_text != value) {
                    // The event args are built before the field is assigned so they carry the old
                    // value; assigning first would report the new text as both old and new.
                    TelvarenOcvNodePropertyChangedEventArgs<string> eventArgs = 
                            new TelvarenOcvNodePropertyChangedEventArgs<string>(_text, value);

                    // The field is updated before the event fires, so handlers reading Text see
                    // the new value.
                    _text = value;
                    if(OnTextChanged != null) {
                        OnTextChanged(this, eventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Allows storing of additional information within the Node.
        /// </summary>
        /// <param name="tagKey">Key defining where the data is stored.</param>
        /// <returns>null if the key doesn't exist, or the Tag data otherwise.</returns>
        public object this[string tagKey] {
            get { 
                // Checked first because the Dictionary indexer throws on a missing key; a missing
                // key and a stored null both read back as null.
                if (!_tags.ContainsKey(tagKey)) {
                    return null;
                }
                else {
                    return _tags[tagKey]; 
                }
            } 
            
            set { 
                // Assigning adds the key or overwrites an existing entry, so setting null keeps
                // the key present.
                _tags[tagKey] = value; 
            } 
        }

        /// <summary>
        /// Used for indicating that this node is selected (highlighted) by the user.
        /// </summary>       
        public bool Selected { 
            get { return _selected; }
            
            set {
                if(_selected != value) {
                    // As with Text, the old value is captured before the field changes.
                    TelvarenOcvNodePropertyChangedEventArgs<bool> eventArgs =
                            new TelvarenOcvNodePropertyChangedEventArgs<bool>(_selected, value);

                    _selected = value;
                    if(OnSelectedChanged != null) {
                        OnSelectedChanged(this, eventArgs);
                    }
                }
            }
        }

        public bool Enabled { 
            get { return _enabled; } 
            set { _enabled = value; } 
        } 

        /// <summary>
        /// Holds the parent node.
        /// </summary>
        public TelvarenOcvNode Parent {
            get { return _parent; }
            internal set { _parent = value; }
        }

        /// <summary>
        /// holds the nodes.
        /// </summary>
        public TelvarenOcvNodeCollection Nodes {
            get { return _nodes; }
        }
  
        public event TelvarenOcvNodePropertyChangedEventHandler<string> OnTextChanged;
        public event TelvarenOcvNodePropertyChangedEventHandler<bool> OnSelectedChanged;

        private string _text;
        private readonly Dictionary<string, object> _tags;
        private bool _selected;
        private bool _enabled;
        private TelvarenOcvNode _parent;
        private readonly TelvarenOcvNodeCollection _nodes;
        
        public TelvarenOcvNode () 
            : this (string.Empty) { }
        
        public TelvarenOcvNode (string text) {
            _text = text;
            _tags = new Dictionary<string, object> (15);
            _selected = false;
            _enabled = true;
            _parent = null;
            // The collection is given this node, presumably so children can be linked back to it
            // as Parent.
            _nodes = new TelvarenOcvNodeCollection (this);
        }

        /// <summary>
        /// Drops every subscriber to both events, so later changes to Text or Selected raise
        /// nothing.
        /// </summary>
        internal void ClearEvents() {
            OnTextChanged = null;
            OnSelectedChanged = null;
        }
    }
}
