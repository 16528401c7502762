/*
 * A user control that replaces one reference string across a set of located references. The caller
 * sets LocatedReferences and Reference, which fills both text boxes, and the user then edits the
 * new text and clicks Replace. The click handler asks FindReplaceTool whether the substitution is
 * valid. A valid one is applied at once, a questionable one is applied only after a Yes
 * confirmation, and an invalid one shows a message instead. The SingleReferenceReplaced event
 * fires only after a replacement has actually run, and it carries the count of instances replaced.
 */
namespace Cognex.Designer.Scripting.IDE.Internal.Windows
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
    using Cognex.Designer.Scripting.IDE.Properties;

    /// <summary>
    /// Interaction logic for SingleTagReplacer.xaml
    /// </summary>
    public partial class SingleTagReplacer : UserControl
    {
        /// <summary>
        /// Guards Init so the Click handler is attached only once, since a second attachment would
        /// run the replacement twice per click.
        /// </summary>
        private bool initialized;

        private LocatedReference[] tagSearchReferences;

        private string reference;

        // the event handler for when a single tag was replaced
        private EventHandler<SingleReplacementEventArgs> singleReferenceReplaced;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleTagReplacer"/> class.
        /// </summary>
        public SingleTagReplacer()
        {
            this.InitializeComponent();
            // Init must follow InitializeComponent because it uses ReplaceButton, which the XAML
            // load creates.
            this.Init();
        }

        /// <summary>
        /// Event that raised when a reference was replaced.
        /// </summary>
        public event EventHandler<SingleReplacementEventArgs> SingleReferenceReplaced
        {
            add
            {
                // Lock-free subscribe: the loop reads the current delegate and builds the combined
                // one. It stores the result only if the field still holds what was read, and
                // otherwise retries with the newer value CompareExchange returned, so concurrent
                // subscriptions are not lost.
                var handler = this.singleReferenceReplaced;
                EventHandler<SingleReplacementEventArgs> eventHandler;
                do
                {
                    eventHandler = handler;
                    var newEventHandler = (EventHandler<SingleReplacementEventArgs>)Delegate.Combine(eventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.singleReferenceReplaced, newEventHandler, eventHandler);
                }
                while (handler != eventHandler);
            }

            remove
            {
                // Same retry loop as add, but built with Delegate.Remove.
                var handler = this.singleReferenceReplaced;
                EventHandler<SingleReplacementEventArgs> handler2;
                do
                {
                    handler2 = handler;
                    var handler3 = (EventHandler<SingleReplacementEventArgs>)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.singleReferenceReplaced, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Gets or sets the references
        /// </summary>
        public LocatedReference[] LocatedReferences
        {
            get
            {
                return this.tagSearchReferences;
            }

            set
            {
                // The array is stored as given and passed unchanged to FindReplaceTool on each
                // click.
                this.tagSearchReferences = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference
        /// </summary>
        public string Reference
        {
            get
            {
                return this.reference;
            }

            set
            {
                // Both boxes start equal to the reference, and the user edits txtNew. The click
                // handler reads the boxes rather than this field, so an edit to txtOriginal also
                // changes what is searched for.
                this.reference = value;
                this.txtOriginal.Text = this.reference;
                this.txtNew.Text = this.reference;
            }
        }

        private void ReplaceButton_Click(object sender, RoutedEventArgs e)
        {
            int instancesReplaced;
            bool areYouSure;
            // When validation fails, areYouSure separates a questionable substitution, which the
            // user may confirm, from one that is rejected outright.
            if (FindReplaceTool.IsReplaceValid(this.tagSearchReferences, this.txtOriginal.Text, this.txtNew.Text, LocatedReferenceType.All, out areYouSure))
            {
                FindReplaceTool.Replace(this.tagSearchReferences, this.txtOriginal.Text, this.txtNew.Text, true, out instancesReplaced);
            }
            else if (areYouSure)
            {
                if (MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheRequestedSubstitutionMayNotBeValidWouldYouLike, Cognex.Designer.Scripting.IDE.Properties.Resources.Replace__2, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    FindReplaceTool.Replace(this.tagSearchReferences, this.txtOriginal.Text, this.txtNew.Text, true, out instancesReplaced);
                }
                else
                {
                    // Declining returns before the event, so subscribers hear nothing when no
                    // replacement ran.
                    return;
                }
            }
            else
            {
                MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheRequestedSubstitutionIsNotValid);
                return;
            }

            // Every path reaching here has called Replace, so instancesReplaced is assigned, and
            // the null check covers the case with no subscribers.
            if (this.singleReferenceReplaced != null)
            {
                this.singleReferenceReplaced(this, new SingleReplacementEventArgs(instancesReplaced));
            }
        }

        private void Init()
        {
            if (this.initialized)
            {
                return;
            }

            this.initialized = true;
            this.ReplaceButton.Click += this.ReplaceButton_Click;
        }

        /// <summary>
        /// Used for sending information about single tag replacements
        /// </summary>
        public class SingleReplacementEventArgs : EventArgs
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SingleReplacementEventArgs"/> class.
            /// </summary>
            /// <param name="instancesReplaced">The instances replaced.</param>
            public SingleReplacementEventArgs(int instancesReplaced)
            {
                // The count comes straight from the out value of FindReplaceTool.Replace.
                this.InstancesReplaced = instancesReplaced;
            }

            /// <summary>
            /// Gets or sets the instances replaced.
            /// </summary>
            public int InstancesReplaced
            {
                get;
                set;
            }
        }
    }
}
