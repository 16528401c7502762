/*
 * Shows an IBlock as a node on a WPF canvas and keeps the block's offsets in step with the
 * control's canvas position. The X and Y setters write Canvas.Left/Top, store the same value in
 * Subject.OffsetX/OffsetY and, when EventsEnabled is true, raise PositionChanged. Derived controls
 * fill in the virtual hooks: displacement, bounds, pin positions, status display, and the subject
 * and selection change callbacks. They also raise the pin mouse events through the protected Raise
 * methods. The IBaseNode members let the same object appear wherever the IDE expects a tree node.
 */
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NLog;
using System.ComponentModel.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
    /// <summary>
    /// Displayed position comes from Canvas.Left/Top plus the displacement hooks, while Bounds uses
    /// only the raw canvas values.
    /// </summary>
    class BlockItem : System.Windows.Controls.UserControl, IBaseNode, IComparable<IBaseNode>, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true; while false, the X and Y setters still move the control and update the
        /// subject but stay silent.
        /// </summary>
        bool _eventsenabled = true;
        bool _isGroup;
        bool _isSelected;
        protected IBlock _subject;
        bool _isArranged;
        bool _isGrouped;
        /// <summary>
        /// Stays null until a caller assigns a collection through Children.
        /// </summary>
        ObservableCollection<IBaseNode> _children;
        bool _isExpanded;
        bool _isAutoPositioned;

        /// <summary>
        /// called when the left mouse button has pressed down over this pin
        /// </summary>
        public event EventHandler<GenericEventArgs<Pin>> MouseDownPin;

        /// <summary>
        /// called when the mouse enters the pin 
        /// </summary>
        public event EventHandler<GenericEventArgs<Pin>> MouseEnterPin;

        /// <summary>
        /// called when the mouse leaves the pin
        /// </summary>
        public event EventHandler<GenericEventArgs<Pin>> MouseLeavePin;

        /// <summary>
        /// called when the left mouse button has released over this pin 
        /// </summary>
        public event EventHandler<GenericEventArgs<Pin>> MouseUpPin;

        /// <summary>
        /// called when the position of this portray is changed by the user interaction
        /// </summary>
        public event EventHandler PositionChanged;

        /// <summary>
        /// called when a property is changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Point AutoPositionOffset
        {
            // Delegates to the virtual GetAutoPositionOffset, which is (0,0) unless a derived
            // class overrides it.
            get { return GetAutoPositionOffset(); }
        }

        private void BlockItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Replaces whatever Style the control had with one whose only setter nulls
            // FocusVisualStyle, so no dashed focus rectangle is drawn when the control takes
            // keyboard focus.
            Style = new Style(typeof(UserControl))
            {
                Setters =
                    {
                        new Setter(FocusVisualStyleProperty, null)
                    }
            };
        }

        public bool EventsEnabled
        {
            get
            {
                return _eventsenabled;
            }
            set
            {
                _eventsenabled = value;
            }
        }

        #region protected handling of pin mouse events

        /// <summary>
        /// raise the MouseEnterPin event
        /// </summary>
        protected void RaiseMouseEnterPin(Pin pin)
        {
            // The pin is wrapped in GenericEventArgs with this control as sender; with no
            // subscribers nothing happens.
            if (MouseEnterPin != null)
                MouseEnterPin(this, new GenericEventArgs<Pin>(pin));
        }

        /// <summary>
        /// raise the MouseLeavePin event
        /// </summary>
        protected void RaiseMouseLeavePin(Pin pin)
        {
            if (MouseLeavePin != null)
                MouseLeavePin(this, new GenericEventArgs<Pin>(pin));
        }

        /// <summary>
        /// raise the MouseDownPin event
        /// </summary>
        protected void RaiseMouseDownPin(Pin pin)
        {
            if (MouseDownPin != null)
                MouseDownPin(this, new GenericEventArgs<Pin>(pin));
        }

        /// <summary>
        /// raise the MouseUpPin event
        /// </summary>
        protected void RaiseMouseUpPin(Pin pin)
        {
            if (MouseUpPin != null)
                MouseUpPin(this, new GenericEventArgs<Pin>(pin));
        }

        #endregion

        #region IBaseNode Members

        public System.Windows.Rect Bounds
        {
            // Goes through the virtual GetBounds so derived shapes can report a different
            // rectangle.
            get { return GetBounds(); }
        }

        public bool IsContainer
        {
            get { return _isGroup; }
        }

        public bool IsArranged
        {
            get { return _isArranged; }
            set { _isArranged = value; }
        }

        public bool IsGrouped
        {
            get { return _isGrouped; }
            set { _isGrouped = value; }
        }

        public ObservableCollection<IBaseNode> Children
        {
            get
            {
                return _children;
            }
            set
            {
                _children = value;
            }
        }

        public bool IsRoot
        {
            // A block is never a tree root and always reports level 0, whatever the nesting of its
            // Parent.
            get { return false; }
        }

        public int Level
        {
            get { return 0; }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // OnSelectedChanged runs on every assignment, even when the value is unchanged, so
                // overrides should tolerate repeated calls.
                _isSelected = value;
                OnSelectedChanged();
            }
        }

        public virtual string HelpTopic
        {
            // Empty text here; derived items override HelpTopic, Description and Icon, while Text
            // is fixed to "" and cannot be overridden.
            get { return "";}
        }

        public string Text
        {
            get { return ""; }
        }

        public virtual string Description
        {
            get { return ""; }
        }

        public virtual ImageSource Icon
        {
            get { return null; }
        }

        public bool IsAutoPositioned
        {
            get
            {
                return _isAutoPositioned;
            }
            set
            {
                _isAutoPositioned = value;
            }
        }

        public IBlock Subject
        {
            get{
                return _subject;
            }
            set{
                // The field is stored before OnSubjectChanged runs, so overrides see the new block
                // through Subject.
                _subject = value;
                OnSubjectChanged();
            }
        }

        public double CustomIndex
        {
            get
            {
                // Uses X, which includes GetXDisplacement, so ordering by this index follows the
                // drawn position rather than Canvas.Left alone.
                return X;
            }
        }

        IBaseNode IBaseNode.Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        bool IBaseNode.IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
            }
        }

        object IBaseNode.ToolTip
        {
            get
            {
                return ToolTip;
            }
        }

        object IBaseNode.Subject
        {
            get
            {
                return Subject;
            }
            set
            {
                // The 'as' cast turns any object that is not an IBlock into null, which then
                // clears the subject and still calls OnSubjectChanged.
                Subject = value as IBlock;
            }
        }

        void IBaseNode.Drop(DragEventArgs e)
        {
            // The explicit interface member forwards to the public IBaseNode_Drop so both names
            // reach the same code.
            IBaseNode_Drop(e);
        }

        /// <summary>
        /// A new RelayCommand is built on each read; executing it calls the virtual
        /// ExecuteDefaultAction, which does nothing unless overridden.
        /// </summary>
        System.Windows.Input.ICommand IBaseNode.DefaultCommand => new Cognex.Designer.UI.Utils.RelayCommand(o => ExecuteDefaultAction());

        // A block has no properties page of its own.
        System.Windows.Input.ICommand IBaseNode.PropertiesCommand => null;

        bool IBaseNode.IsEnabled
        {
            get { return IsEnabled; }
            set
            {
                // Maps the node's enabled flag onto UIElement.IsEnabled, so disabling the node
                // also disables the control's input.
                IsEnabled = value;
            }

        }

        /// <summary>
        /// perform the default action for this item
        /// - its the same action executed when you double-click on the node within the browser tree
        /// </summary>
        public virtual void ExecuteDefaultAction()
        {
        }
        #endregion

        #region IBaseNode Members


        public virtual string DefaultActionName
        {
            get { return ""; }
        }

        #endregion

        #region IBaseNodeRename Members

        bool _isRenaming;

        /// <summary>
        /// indicate if the node is being renamed
        /// </summary>
        public bool IsRenaming
        {
            get { return _isRenaming; }
            set { _isRenaming = value; }
        }

        /// <summary>
        /// true if C# rename rules are enforced for the node being renamed
        /// </summary>
        public virtual bool IsRenameValid
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IRemoveRequiresConfirmation Member

        /// <summary>
        /// Only this class or a derived class can set the message; it stays null until one does.
        /// </summary>
        public string RemoveConfirmationMessage { get; protected set; }

        #endregion

        #region IRenameNodeRenameTempText Member

        public string RenameTempText { get; set;}

        #endregion

        #region ICanRename Members

        public virtual bool CanRename
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// flag to indicate if children should be displayed inside the node
        /// </summary>
        public bool ShowChildrenLocally
        {
            get
            {
                return GetShowChildrenLocally();
            }
        }

        #region Canvas positioning

        /// <summary>
        /// the x coordinate of this portray is relative to the portray holding it
        /// </summary>
        public double X
        {
            get
            {
                // Example: Canvas.Left 100 and a displacement of 5 give X = 105.
                double X = Canvas.GetLeft(this);
                // also take into account any movement applied by the translate transformation
                X += GetXDisplacement();

                return X;
            }
            set
            {
                // Subtracting the displacement keeps the getter round-trip exact: setting X to 105
                // with displacement 5 stores Left 100, and X then reads 105 again.
                Canvas.SetLeft(this, value - GetXDisplacement());

                // Subject must be assigned before X is set, since the block's OffsetX receives the
                // displayed value including displacement.
                Subject.OffsetX = value;

                // PositionChanged needs both EventsEnabled and at least one subscriber; otherwise
                // the move happens without notification.
                if (EventsEnabled)
                {
                    if (PositionChanged != null)
                    {
                        PositionChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// the y coordinate of this portray is relative to the portray holding it
        /// </summary>
        public double Y
        {
            get
            {
                // Same scheme as X: Canvas.Top plus GetYDisplacement, for example Top 40 with
                // displacement -10 reads as Y = 30.
                double Y = Canvas.GetTop(this);

                // also take into account any movement applied by the translate transformation
                Y += GetYDisplacement();

                return Y;
            }
            set
            {
                // Setting Y to 30 with displacement -10 stores Top 40, and Subject.OffsetY
                // receives 30.
                Canvas.SetTop(this, value - GetYDisplacement());

                Subject.OffsetY = value;

                if (EventsEnabled)
                {
                    if (PositionChanged != null)
                    {
                        PositionChanged(this, new EventArgs());
                    }
                }
            }
        }

        #endregion

        protected virtual double GetXDisplacement()
        {
            // Zero here, so X and Canvas.Left agree unless a derived class shifts the drawing, for
            // instance with a translate transform.
            return 0.00;
        }

        protected virtual double GetYDisplacement()
        {
            return 0.00;
        }

        protected virtual bool GetShowChildrenLocally()
        {
            return false;
        }

        protected virtual Point GetAutoPositionOffset()
        {
            return new Point(0.0,0.0);
        }

        protected virtual System.Windows.Rect GetBounds()
        {
            // Built from raw Canvas.Left/Top and the explicit Width/Height, so displacement is not
            // included, and unset WPF sizes come through as NaN.
            return new System.Windows.Rect(Canvas.GetLeft(this), Canvas.GetTop(this), Width, Height);
        }

        public virtual Point GetInputPinPosition(String name)
        {
            // Returns (0,0) for any pin name; derived blocks supply real pin coordinates so links
            // can be drawn to them.
            return new Point();
        }

        public virtual Point GetOutputPinPosition(String name)
        {
            return new Point();
        }

        /// <summary>
        /// Called after every Subject assignment, including a null one from the object-typed
        /// interface setter.
        /// </summary>
        protected virtual void OnSubjectChanged()
        {

        }

        protected virtual void OnSelectedChanged()
        {
            
        }

        #region IBaseNode Members

        public IBaseNode FindAncestor(Func<IBaseNode, bool> matchCondition)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IBaseNode Members


        private IBaseNode _parent;

        bool _isVisible;
        
        public override string ToString()
        {
            return base.ToString();
        }
        public void StartRename()
        {
            throw new NotImplementedException();
        }

        public void OnEndRename()
        {
            throw new NotImplementedException();
        }

        public bool CanHaveChildren()
        {
            throw new NotImplementedException();
        }

        public void AddChild(IBaseNode child)
        {
            throw new NotImplementedException();
        }

        public void RemoveChild(IBaseNode baseNode)
        {
            throw new NotImplementedException();
        }

        public bool CheckIfNodeIsAncestor(IBaseNode node)
        {
            throw new NotImplementedException();
        }

        public bool CheckIfNodeIsDescendent(IBaseNode node)
        {
            throw new NotImplementedException();
        }

        public bool CanDrag()
        {
            throw new NotImplementedException();
        }

        public void StartDrag(DependencyObject dragSource, IBaseNode[] nodes)
        {
            throw new NotImplementedException();
        }

        public bool CanDrop(DragEventArgs e)
        {
            throw new NotImplementedException();
        }

        public void IBaseNode_Drop(DragEventArgs e)
        {
            throw new NotImplementedException();
        }

        public IDataObject Copy(IBaseNode[] nodes)
        {
            throw new NotImplementedException();
        }

        public string GetPathToNode(IBaseNode node)
        {
            throw new NotImplementedException();
        }

        public void MoveTo(IBaseNode target)
        {
            throw new NotImplementedException();
        }

        public bool CanRemove()
        {
            throw new NotImplementedException();
        }

        public void Remove()
        {
            throw new NotImplementedException();
        }

        public bool RemoveRequiresConfirmation()
        {
            throw new NotImplementedException();
        }

        public bool CanDelete()
        {
            throw new NotImplementedException();
        }

        public void Delete()
        {
            throw new NotImplementedException();
        }           
        #endregion

        /// <summary>
        /// Raises PropertyChanged with the given name; the setters shown here do not call it, so
        /// derived code must raise it itself.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Empty here; derived blocks override these two to show an execution status, one for the
        /// normal look and one for the disabled look.
        /// </summary>
        public virtual void ShowStatus(BlockStatus status)
        {

        }

        public virtual void ShowStatusDisabled(BlockStatus status)
        {

        }

        #region IComparable<IBaseNode> Members

        /// <summary>
        /// Returns 0 for any other node, so every pair of nodes compares as equal.
        /// </summary>
        public int CompareTo(IBaseNode other)
        {
            return 0;
        }

        #endregion
    }
}
