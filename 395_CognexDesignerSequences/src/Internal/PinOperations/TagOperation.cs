using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Sequences.Internal.PinOperations
{
    /// <summary>
    /// Binds a pin to a tag: run on an input pin, it copies the tag's value into the pin; run on an
    /// output pin, it copies the pin's value into the tag.
    /// </summary>
    public class TagOperation : NotifyObject, IPinOperation
    {
        public event EventHandler Disconnected;

        public TagOperation(string tagName, bool writesToPin)
        {
            TagName = tagName;
            WritesToPin = writesToPin;
            TagProxy = new TagProxy();
            TagProxy.Disconnected += (s, e) => Disconnected?.Invoke(this, EventArgs.Empty);
            TagProxy.Source = Host.Register.GetComponent(tagName) as ITag;
        }

        /// <summary>The full name of the tag; a new name binds the proxy to the tag of that name.</summary>
        public string TagName
        {
            get { return tagName; }
            set
            {
                tagName = value;
                if (TagProxy != null)
                    TagProxy.Source = Host.Register.GetComponent(value) as ITag;
            }
        }

        string tagName;

        /// <summary>True when the tag's value goes into the pin, false when the pin's value goes into the tag.</summary>
        public bool WritesToPin { get; }

        /// <summary>The proxy that reaches the tag.</summary>
        public ITagProxy TagProxy { get; }

        public string DisplayName => TagName;

        public Pin AttachedPin { get; set; }

        public void Run()
        {
            if (AttachedPin == null)
                return;
            if (WritesToPin)
                AttachedPin.Value = TagProxy.Value;
            else
                TagProxy.Value = AttachedPin.Value;
        }

        /// <summary>Binds the block's input pin to the tag, which gives the pin its value.</summary>
        public static void WriteToPinFromTag(IBlock block, string pinName, string tagName)
        {
            Attach(block.Inputs[pinName], new TagOperation(tagName, true));
        }

        /// <summary>Binds the block's output pin to the tag, which takes the pin's value.</summary>
        public static void WriteToTagFromPin(IBlock block, string pinName, string tagName)
        {
            Attach(block.Outputs[pinName], new TagOperation(tagName, false));
        }

        static void Attach(Pin pin, TagOperation operation)
        {
            operation.AttachedPin = pin;
            pin.Operation = operation;
        }
    }
}
