namespace Cognex.Designer.HMI.Internal.Bindings
{
   using Cognex.Designer.Core.Bindings;
   using Cognex.Designer.Core.Expressions;
   using Cognex.Designer.Core.Tags;
   using Cognex.Designer.Core.Tags.Internal;

   /// <summary>
   /// Connects an expression to a property of a destination object.
   /// </summary>
   internal class ControlBinding : IBinding
   {
      private readonly ExpressionData bindingData;

      private readonly object dest;

      private readonly string destProp;

      private ITagProxy destinationTag;

      private TagConnection connection;

      private ITagProxy sourceTag;

      private UIUpdateProxy updateProxy;

      /// <summary>
      /// Initializes a new instance of the ControlBinding class.
      /// </summary>
      /// <param name="destination">Destination object to bind to.</param>
      /// <param name="destinationPath">Destination property path to bind to.</param>
      /// <param name="bindingData">Binding expresssion data.</param>
      public ControlBinding(object destination, string destinationPath, ExpressionData bindingData)
      {
         this.bindingData = bindingData;
         this.destProp = destinationPath;
         this.dest = destination;
         // Both constructors start with the connection disabled, so no value moves until Enabled
         // is set to true.
         this.Initialize(false);
      }

      /// <summary>
      /// Initializes a new instance of the ControlBinding class, with an explicit defaultValue specified for a read-only destination property.
      /// </summary>
      /// <param name="destination">Destination object to bind to.</param>
      /// <param name="destinationPath">Destination property path to bind to.</param>
      /// <param name="bindingData">Binding expresssion data.</param>
      /// <param name="defaultValue">Default value for a read-only destination property.</param>
      public ControlBinding(object destination, string destinationPath, ExpressionData bindingData, object defaultValue)
      {
         this.bindingData = bindingData;
         this.destProp = destinationPath;
         this.dest = destination;
         this.Initialize(false);
      }

      /// <summary>
      /// Gets a value indicating whether the binding is connected.
      /// </summary>
      public bool Connected
      {
         get
         {
            // This is false until Initialize has built a connection.
            if (this.connection == null)
            {
               return false;
            }

            return this.connection.Connected;
         }
      }

      /// <summary>
      /// Gets the destination of the binding.
      /// </summary>
      public object Destination
      {
         get
         {
            return this.dest;
         }
      }

      /// <summary>
      /// Gets the destination path of the binding.
      /// </summary>
      public string DestinationPath
      {
         get
         {
            return this.destProp;
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the binding is enabled.
      /// </summary>
      public bool Enabled
      {
         get
         {
            // Without a connection the binding reports disabled, and the setter does nothing.
            if (this.connection == null)
            {
               return false;
            }

            return this.connection.Enabled;
         }

         set
         {
            if (this.connection == null)
            {
               return;
            }

            // The update proxy is switched before the connection because enabling the connection
            // runs an update straight away, and that update reads through the proxy.
            this.updateProxy.Enabled = value;
            this.connection.Enabled = value;
         }
      }

      /// <summary>
      /// Gets the source of this binding
      /// </summary>
      public ExpressionData ExpressionData
      {
         get
         {
            return this.bindingData;
         }
      }

      /// <summary>
      /// Internal helper to initialize the binding.
      /// </summary>
      private void Initialize(bool enabled)
      {
         // When the binding is rebuilt, the previous connection is disconnected first so it no
         // longer moves values between the old tags.
         TagConnection tagConnection = this.connection;
         if (tagConnection != null)
         {
            tagConnection.Disconnect();
         }

         this.destinationTag = new PropertyTag(this.Destination, this.DestinationPath).CreateProxy();

         this.sourceTag = this.bindingData.GetProxy();

         // The connection is fed from this proxy rather than from the source tag directly. Its
         // Enabled flag starts the same as the connection's.
         this.updateProxy = new UIUpdateProxy(this.sourceTag, -1, this.ExpressionData.Expression) { Enabled = enabled };

         string name;
         try
         {
            // A null Destination makes GetType throw here. The fixed fallback name is then used,
            // so building the name never stops the binding from being created.
            name = string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4204), this.ExpressionData.Expression, this.Destination.GetType().Name, this.DestinationPath);
         }
         catch (System.NullReferenceException)
         {
            name = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4236);
         }

         this.connection = new TagConnection(name, this.updateProxy, this.destinationTag, false, enabled);
      }

      Cognex.Designer.Core.Expressions.ExpressionData Cognex.Designer.Core.Bindings.IBinding.Source
      {
         get
         {
            return this.ExpressionData;
         }
      }
   }
}
