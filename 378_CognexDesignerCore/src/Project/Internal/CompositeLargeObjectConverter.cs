/*
 * Makes several converters act as one ILargeObjectConverter by handing each call to the first
 * converter whose CanConvert accepts the type. Every conversion method finds that converter
 * through GetConverterByType and passes its arguments on unchanged. ToByteArray and ToStream look
 * up the value's runtime type, while both ToObject overloads use the type the caller passes. A
 * type that no converter accepts raises ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Core.Project.Internal
{
    internal class CompositeLargeObjectConverter : ILargeObjectConverter
    {
        private readonly IEnumerable<ILargeObjectConverter> converters;


        public CompositeLargeObjectConverter(IEnumerable<ILargeObjectConverter> converters)
        {
            this.converters = converters;
        }

        #region ILargeObjectConverter Members

        public bool CanConvert(Type type)
        {
            // True if at least one converter accepts the type; false for an empty sequence.
            return converters.Any(c => c.CanConvert(type));
        }

        public byte[] ToByteArray(object value)
        {
            // A null value needs no converter and becomes an empty array.
            if (value == null)
            {
                return new byte[0];
            }

            var type = value.GetType();

            var tracker = GetConverterByType(type);
            if (tracker == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            return tracker.ToByteArray(value);
        }

        public void ToStream(object value, Stream destinationStream)
        {
            // A null value writes nothing to the stream.
            if (value == null)
            {
                return;
            }

            var type = value.GetType();

            var tracker = GetConverterByType(type);
            if (tracker == null)
            {
                throw new ArgumentOutOfRangeException();
            }
            tracker.ToStream(value, destinationStream);
        }

        public object ToObject(Type type, byte[] data)
        {
            var tracker = GetConverterByType(type);
            if (tracker == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            return tracker.ToObject(type, data);
        }

        public object ToObject(Type type, Stream sourceStream)
        {
            var tracker = GetConverterByType(type);
            if (tracker == null)
            {
                throw new ArgumentOutOfRangeException();
            }
            return tracker.ToObject(type, sourceStream);
        }

        #endregion

        private ILargeObjectConverter GetConverterByType(Type type)
        {
            // The order of the sequence decides ties: when two converters both accept a type, the
            // earlier one is used.
            var tracker = converters.FirstOrDefault(c => c.CanConvert(type));
            if (tracker == null)
            {
                throw new ArgumentOutOfRangeException();
            }
            return tracker;
        }
    }
}
