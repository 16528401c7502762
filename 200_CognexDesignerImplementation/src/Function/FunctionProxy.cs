using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Implementation.Function
{
    public class FunctionProxy : IFunctionProxy
    {
        private Handle sourceIsland;
        private IFunction sourceComponent;

        public event EventHandler Connected;
        public event EventHandler Disconnected;

        public FunctionProxy()
        {
        }

        public ArgumentDescriptor[] Arguments
        {
            get { return sourceComponent.Arguments; }
        }

        public bool IsConnected
        {
            get { return sourceComponent != null; }
        }

        public Type ReturnType
        {
            // aggregate to our Island's component in order to know the return type of the current function
            get { return sourceComponent.ReturnType; }
        }

        public IFunction Source
        {
            get { return sourceComponent; }
            set
            {
                // Only a null assignment raises Disconnected, and it does so even if Source was
                // already null; assigning a function raises Connected.
                sourceComponent = value;
                if (sourceComponent != null)
                {
                    if (Connected != null)
                    {
                        Connected.Invoke(this, new EventArgs());
                    }
                    return;
                }

                // let the world know that we lost the Function Island
                if (Disconnected != null)
                {
                    Disconnected.Invoke(this, new EventArgs());
                }
            }
        }

        public Handle SourceHandle
        {
            get { return sourceIsland; }
            set
            {
                // Reassigning the same handle returns early so its handlers are not subscribed
                // twice.
                if (sourceIsland == value)
                    return;

                // Detach from the old handle first so its later events cannot overwrite Source.
                if (sourceIsland != null)
                {
                    sourceIsland.Connected -= new EventHandler(OnSourceConnected);
                    sourceIsland.Disconnected -= new EventHandler(OnSourceDisconnected);
                }
                sourceIsland = value;
                // Note: if the handle is not connected yet then wait for it to connect 
                // before trying to get the component

                if (sourceIsland != null)
                {
                    sourceIsland.Connected += new EventHandler(OnSourceConnected);
                    sourceIsland.Disconnected += new EventHandler(OnSourceDisconnected);
                }
            }
        }

        public void Disconnect()
        {
            // This sets the field directly, bypassing the Source setter, so this line raises no
            // Disconnected itself.
            sourceComponent = null;
            if (SourceHandle != null)
            {
                SourceHandle.Disconnect();
            }
            SourceHandle = null;
        }

        /// <summary>
        /// Every pass-through throws NullReferenceException while IsConnected is false.
        /// </summary>
        public object ExecuteAlt(object[] args)
        {
            return sourceComponent.Execute(args);
        }

        public object Execute(params object[] args)
        {
            return sourceComponent.Execute(args);
        }

        private void OnSourceConnected(object sender, EventArgs e)
        {
            // Get the component from its handle (that's why we have it)
            try
            {
                // If the registered component is not an IFunction, the cast failure is swallowed
                // and Source keeps its previous value.
                Source = (IFunction)Host.Register.GetComponent(sourceIsland.Ptr);
            }
            catch (InvalidCastException)
            { }
        }

        private void OnSourceDisconnected(object sender, EventArgs e)
        {
            Source = null;
        }
    }
}
