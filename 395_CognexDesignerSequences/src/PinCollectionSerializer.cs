/*
 * Plugs into Json.NET as a custom JsonConverter, and its CanConvert check claims the PinCollection
 * type and no other.
 */
using Newtonsoft.Json;
using System;

namespace Cognex.Designer.Sequences
{
    public class PinCollectionSerializer : JsonConverter
    {
        /// <summary>
        /// NoInlining keeps each override as its own call frame, so it shows by name in stack
        /// traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses exact type equality, so a type derived from PinCollection gets false here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(PinCollection);
        }
    }
}
