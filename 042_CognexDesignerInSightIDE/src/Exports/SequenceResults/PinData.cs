/*
 * Records one block pin's state during execution as a read-only snapshot: the task name from the
 * block's parent, the block's short name, the pin's direction and key, and a PinResult. Everything
 * is computed once in the constructor and exposed through getter-only properties. CreatePinResult
 * sets a type name for the pin while storing its value unchanged.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Recipes;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Utils;

namespace Cognex.Designer.InSight.IDE.Exports.SequenceResults
{
    /// <summary>
    /// Manages the data associated with a pin during execution
    /// </summary>
    internal class PinData
    {
        private readonly string _taskName;
        private readonly string _blockName;
        private readonly bool _isInputPin;
        private readonly string _pinName;
        private readonly PinResult _pinResult;

        public PinData(IBlock block, KeyValuePair<string, Pin> pin, object pinValue)
        {
            _taskName = block.Parent.Handle.Name;
            // The cast requires the block to implement IApplicationComponent; otherwise
            // construction throws InvalidCastException.
            _blockName = ((IApplicationComponent)block).Handle.ShortName;
            _isInputPin = pin.Value.IsInput;
            _pinName = pin.Key;
            _pinResult = CreatePinResult(pin.Value.Type, pinValue);
        }

        public string TaskName => _taskName;

        public string BlockName => _blockName;

        public bool IsInputPin => _isInputPin;

        public string PinName => _pinName;

        public PinResult PinResult => _pinResult;

        private PinResult CreatePinResult(Type pinType, object pinValue)
        {
            // images are passed by reference, raw byte arrays as ByteArray
            Type simpleType;
            // Matches IRemoteImage itself or any type implementing it, so a concrete image type is
            // also reported as Ref.
            if (pinType == typeof(IRemoteImage) || pinType.GetInterfaces().Contains(typeof(IRemoteImage)))
            {
                simpleType = typeof(Ref);
            }
            else if (pinType == typeof(byte[]))
            {
                simpleType = typeof(ByteArray);
            }
            else
            {
                // Any other type, including image-free arrays other than byte[], keeps its own
                // name.
                simpleType = pinType;
            }

            var pinResult = new PinResult();
            pinResult.PinType = SystemTypeResolver.TypeToName(simpleType);
            // Only the type name is simplified; the value is stored as given, even for images and
            // byte arrays.
            pinResult.Value = pinValue;
            return pinResult;
        }
    }
}
