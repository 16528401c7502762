using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk.API
{
    public class IPAddressConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof (IPAddress);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var ip = (IPAddress) value;
            writer.WriteValue(ip.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Reads the current token as a string and hands it to IPAddress.Parse, which throws on
            // text that is not an address.
            return IPAddress.Parse(JToken.Load(reader).Value<string>());
        }
    }

    public class IPEndPointConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof (IPEndPoint);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var ep = (IPEndPoint) value;
            writer.WriteStartObject();
            writer.WritePropertyName("Address");
            // Writing the address through the serializer lets its registered converters, such as
            // IPAddressConverter, choose the written form.
            serializer.Serialize(writer, ep.Address);
            writer.WritePropertyName("Port");
            writer.WriteValue(ep.Port);
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var item = JObject.Load(reader);
            // ToObject with the serializer applies the same converters on the way in, so a
            // registered IPAddressConverter parses the Address string.
            IPAddress address = item["Address"].ToObject<IPAddress>(serializer);
            int port = item["Port"].Value<int>();
            return new IPEndPoint(address, port);
        }
    }
}
