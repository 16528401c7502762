/*
 * Links a parent and a child tag proxy so that a value change on either side is converted to the
 * other side's type and written there. Each public constructor subscribes to value-changed events
 * of one priority and, through the Parent and Child setters, to connection events; when both
 * proxies are connected and the link is enabled, Update copies an initial value. Update picks that
 * direction from ReverseDirection and the read-only flags, while later changes flow whichever way
 * they arise. Transfer skips read-only destinations and logs, rather than throws, failures in
 * reading, converting or writing values.
 */
namespace Cognex.Designer.HMI.Internal.Bindings
{
   using System;

   using Cognex.Designer.Core.ObjectModel;
   using Cognex.Designer.Core.Tags;
   using Cognex.Diagnostics.Logging;

   internal class TagConnection
   {
      private readonly string name;

      private readonly bool useHighPriorityUpdate;

      private static readonly ILogger logger;

      private static readonly ILogger logger2;

      private bool enabled;

      private ITagProxy parent;

      private ITagProxy child;

      private bool reverseDirection;

      /// <summary>
      /// Initializes a new instance of the TagConnection class (protected constructor for subclasses).
      /// </summary>
      /// <param name="name">Connection name.</param>
      protected TagConnection(string name)
      {
         // These defaults apply when a subclass supplies only a name: enabled, with high-priority
         // events.
         this.enabled = true;

         this.useHighPriorityUpdate = true;

         this.name = name;
      }

      /// <summary>
      /// Initializes a new instance of the TagConnection class
      /// </summary>
      /// <param name="name">Connection name.</param>
      /// <param name="parent">Parent tag.</param>
      /// <param name="child">Child tag.</param>
      /// <param name="useHighPriorityUpdate">Whether to use high-priority updates.</param>
      public TagConnection(string name, ITagProxy parent, ITagProxy child, bool useHighPriorityUpdate) : this(name)
      {
         // Assigning through the setters also hooks Connected and Disconnected, so a later
         // connection triggers Update.
         this.Parent = parent;
         this.Child = child;

         this.useHighPriorityUpdate = useHighPriorityUpdate;

         // Only one priority's pair of events is subscribed; Disconnect reads the same flag to
         // unsubscribe the matching pair.
         if (this.useHighPriorityUpdate)
         {
            this.Parent.HighPriorityValueChanged += this.OnParentValueChanged;
            this.Child.HighPriorityValueChanged += this.OnChildValueChanged;
         }
         else
         {
            this.Parent.LowPriorityValueChanged += this.OnParentValueChanged;
            this.Child.LowPriorityValueChanged += this.OnChildValueChanged;
         }

         // The initial copy runs only when both proxies are already connected and the link is
         // enabled; otherwise it waits for a Connected event or for Enabled being set to true.
         if (!this.Connected)
         {
            return;
         }

         if (!this.Enabled)
         {
            return;
         }

         this.Update();
      }

      /// <summary>
      /// Initializes a new instance of the TagConnection class
      /// </summary>
      /// <param name="parent">Parent tag.</param>
      /// <param name="child">Child tag.</param>
      /// <param name="useHighPriorityUpdate">Whether to use high-priority updates.</param>
      /// <param name="enabled">Binding enable state.</param>
      /// <param name="reverseDirection">True to reverse the binding data direction.</param>
      public TagConnection(ITagProxy parent, ITagProxy child, bool useHighPriorityUpdate, bool enabled, bool reverseDirection)
      {
         // Unlike the name overload, the caller chooses the initial enabled state and the
         // direction that Update uses.
         this.enabled = enabled;
         this.Parent = parent;
         this.Child = child;

         this.ReverseDirection = reverseDirection;
         this.useHighPriorityUpdate = useHighPriorityUpdate;

         if (this.useHighPriorityUpdate)
         {
            this.Parent.HighPriorityValueChanged += this.OnParentValueChanged;
            this.Child.HighPriorityValueChanged += this.OnChildValueChanged;
         }
         else
         {
            this.Parent.LowPriorityValueChanged += this.OnParentValueChanged;
            this.Child.LowPriorityValueChanged += this.OnChildValueChanged;
         }

         if (!this.Connected)
         {
            return;
         }

         if (!this.Enabled)
         {
            return;
         }

         this.Update();
      }

      /// <summary>
      /// Gets a value indicating whether the connection is fully connected.
      /// </summary>
      public bool Connected
      {
         // True only when both proxies are set and each reports IsConnected; a null side, as after
         // Disconnect, counts as disconnected.
         get
         {
            if (this.child == null)
            {
               return false;
            }

            if (this.parent == null)
            {
               return false;
            }

            if (!this.child.IsConnected)
            {
               return false;
            }

            return this.parent.IsConnected;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the binding is enabled.
      /// </summary>
      public bool Enabled
      {
         get
         {
            return this.enabled;
         }

         // Turning on runs Update to resync the two sides; turning off only makes later Transfer
         // calls return early, leaving current values as they are.
         set
         {
            this.enabled = value;

            if (this.enabled)
            {
               this.Update();
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether to reverse the binding data direction.
      /// </summary>
      public bool ReverseDirection
      {
         get
         {
            return this.reverseDirection;
         }

         // Changing direction does not run Update; it takes effect on the next Update, from
         // Enabled or a Connected event.
         set
         {
            this.reverseDirection = value;
         }
      }

      /// <summary>
      /// Gets or sets the Parent tag.
      /// </summary>
      private ITagProxy Parent
      {
         get
         {
            return this.parent;
         }

         // Assigning the same proxy again returns early, so connection handlers are never attached
         // twice; a different proxy first has the old one's handlers removed.
         set
         {
            if (this.parent == value)
            {
               return;
            }

            if (this.parent != null)
            {
               this.parent.Connected -= this.OnParentConnected;
               this.parent.Disconnected -= this.OnParentDisconnected;
            }

            this.parent = value;

            if (this.parent == null)
            {
               return;
            }

            this.parent.Connected += this.OnParentConnected;
            this.parent.Disconnected += this.OnParentDisconnected;
         }
      }

      /// <summary>
      /// Gets or sets the Child tag.
      /// </summary>
      private ITagProxy Child
      {
         get
         {
            return this.child;
         }

         set
         {
            if (this.child == value)
            {
               return;
            }

            if (this.child != null)
            {
               this.child.Connected -= this.OnChildConnected;
               this.child.Disconnected -= this.OnChildDisconnected;
            }

            this.child = value;

            if (this.child == null)
            {
               return;
            }

            this.child.Connected += this.OnChildConnected;
            this.child.Disconnected += this.OnChildDisconnected;
         }
      }

      /// <summary>
      /// Returns null for null input and the value itself when it already fits destinationType;
      /// anything else goes to ConvertEx.ChangeType, whose exceptions reach Transfer's catch. For
      /// example, a string into an object property is returned unchanged, while an int 5 into a
      /// string property is handed to ChangeType.
      /// </summary>
      public static object ConvertToType(object value, Type destinationType)
      {
         if (value == null)
         {
            return null;
         }

         if (destinationType.IsInstanceOfType(value))
         {
            return value;
         }

         if (destinationType.IsAssignableFrom(value.GetType()))
         {
            return value;
         }

         return ConvertEx.ChangeType(value, destinationType, null, false);
      }

      /// <summary>
      /// Disconnects the Parent and Child tags. 
      /// </summary>
      public void Disconnect()
      {
         // The value-changed handlers removed are those of the priority chosen at construction;
         // nulling Parent and Child then drops the connection handlers, after which Connected is
         // false and Transfer does nothing.
         if (this.useHighPriorityUpdate)
         {
            this.Parent.HighPriorityValueChanged -= this.OnParentValueChanged;
            this.Child.HighPriorityValueChanged -= this.OnChildValueChanged;
         }
         else
         {
            this.Parent.LowPriorityValueChanged -= this.OnParentValueChanged;
            this.Child.LowPriorityValueChanged -= this.OnChildValueChanged;
         }

         this.Parent = null;
         this.Child = null;
      }

      /// <summary>
      /// Internal helper to write data from one ITagProxy to another
      /// </summary>
      private void Transfer(ITagProxy source, ITagProxy destination)
      {
         // Checked on every transfer, so events arriving while disabled or half-connected are
         // dropped, not queued.
         if (!this.Enabled || !this.Connected)
         {
            return;
         }

         // A read-only destination is skipped without logging, so a change on one side is never
         // written into a read-only partner.
         if (destination.IsReadOnly)
         {
            return;
         }

         // Each stage has its own catch so the warning names the failing step; a failure in
         // reading or converting abandons the transfer with the destination untouched.
         object sourceValue;
         try
         {
            sourceValue = source.Value;
         }
         catch (Exception e)
         {
            logger2.WarnException(string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4264), this.name), e);
            return;
         }

         try
         {
            sourceValue = ConvertToType(sourceValue, destination.Type);
         }
         catch (Exception e)
         {
            logger2.WarnException(string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4394), this.name, destination.Type.FullName), e);
            return;
         }

         try
         {
            destination.Value = sourceValue;
         }
         catch (Exception e)
         {
            logger2.WarnException(string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4546), this.name, destination.Type.FullName), e);
         }
      }

      private void OnParentConnected(object sender, EventArgs e)
      {
         this.Update();
      }

      private void OnParentDisconnected(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Parent changes flow to the child and child changes back to the parent, so both directions
      /// stay live whatever ReverseDirection says.
      /// </summary>
      private void OnParentValueChanged(object sender, ValueChangedEventArgs e)
      {
         this.Transfer(this.Parent, this.Child);
      }

      private void OnChildConnected(object sender, EventArgs e)
      {
         this.Update();
      }

      private void OnChildDisconnected(object sender, EventArgs e)
      {
      }

      private void OnChildValueChanged(object sender, ValueChangedEventArgs e)
      {
         this.Transfer(this.Child, this.Parent);
      }

      /// <summary>
      /// Picks one direction for the initial sync. Without reversal the parent normally wins,
      /// parent to child, unless the child is read-only, in which case the child's value is pushed
      /// to the parent. With ReverseDirection the roles swap: child to parent unless the parent is
      /// read-only.
      /// </summary>
      private void Update()
      {
         if (!this.Connected)
         {
            return;
         }

         if (this.ReverseDirection)
         {
            if (this.Parent.IsReadOnly)
            {
               this.Transfer(this.Parent, this.Child);
            }
            else
            {
               this.Transfer(this.Child, this.Parent);
            }
         }
         else
         {
            if (this.Child.IsReadOnly)
            {
               this.Transfer(this.Child, this.Parent);
            }
            else
            {
               this.Transfer(this.Parent, this.Child);
            }
         }
      }

      static TagConnection()
      {
         // Both fields get a logger of the same name; Transfer writes its warnings through
         // logger2.
         TagConnection.logger = LogManager.GetLogger("Cognex.Designer.HMI.Internal.Bindings.TagConnection");

         TagConnection.logger2 = LogManager.GetLogger("Cognex.Designer.HMI.Internal.Bindings.TagConnection");
      }
   }
}
