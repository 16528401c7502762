using System.ComponentModel;
using System.IO;
using System.Text;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Serialization.Json.Internal;
using Cognex.Diagnostics.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Cognex.Designer.Serialization.Json
{
    /// <summary>
    /// Json serializer
    /// </summary>
    [System.Composition.Export(typeof (ISerializer))]
    public class DefaultJsonSerializer :
        ISerializer
    {
        #region Fields

        /// <summary>
        /// The log
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger("DefaultJsonSerializer");

        /// <summary>
        /// The UTF8 encoding that json assumes
        /// when the non-text based methods are
        /// called
        /// </summary>
        public static readonly Encoding JsonEncoding = new UTF8Encoding(false, true);

        /// <summary>
        /// The default settings that are used by
        /// the serializer
        /// </summary>
        private static readonly JsonSerializerSettings defaultSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Objects,
            Formatting = Formatting.Indented
        };

        /// <summary>
        /// The serializer
        /// </summary>
        private readonly JsonSerializer serializer;

        #endregion

        #region Constructors

        /// <summary>Initializes static members of the <see cref="DefaultJsonSerializer"/> class. </summary>
        static DefaultJsonSerializer()
        {
            DefaultSettings.Converters.Add(new JsonObjectConverter());
            DefaultSettings.Converters.Add(new JsonEnumConverter());
            DefaultSettings.Converters.Add(new DataTypeConverter());
            DefaultSettings.Converters.Add(new TupleArrayConverter());
            DefaultSettings.Converters.Add(new ByteArrayConverter());

            DefaultSettings.ContractResolver = new CustomContractResolver();
            DefaultSettings.SerializationBinder = new TypeNameBinder();
            DefaultSettings.Error = delegate(object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
            {
                args.ErrorContext.Handled = true;

                log.ErrorException("Error serializing " + sender.GetType().Name + " : " + args.ErrorContext.Error.Message, args.ErrorContext.Error);

            };

            TypeDescriptor.AddAttributes(typeof(double), new TypeConverterAttribute(typeof(ExtendedDoubleConverter)));
        }

        /// <summary>Initializes a new instance of the <see cref="DefaultJsonSerializer"/> class with the <see cref="DefaultSettings"/>. </summary>
        public DefaultJsonSerializer()
            : this(DefaultSettings)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DefaultJsonSerializer"/> class. </summary>
        /// <param name="settings"> The default settings to use. </param>
        public DefaultJsonSerializer(JsonSerializerSettings settings)
        {
            this.serializer = JsonSerializer.Create(settings);
        }

        #endregion

        #region Members

        /// <summary>
        /// The default settings that will be used
        /// </summary>
        public static JsonSerializerSettings DefaultSettings
        {
            get { return DefaultJsonSerializer.defaultSettings; }
        }

        /// <summary>
        /// Deserializes the specified content.
        /// </summary>
        /// <param name="content"> The content. </param>
        /// <returns> The object. </returns>
        public object DeserializeObject(string content)
        {
            return JsonConvert.DeserializeObject(content, DefaultSettings);
        }

        /// <summary>
        /// Serializes the specified object.
        /// </summary>
        /// <param name="obj"> The object. </param>
        /// <returns> The serialized object. </returns>
        public string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj, DefaultSettings);
        }

        /// <summary>
        /// Serializes the specified value.
        /// </summary>
        /// <param name="value"> The value. </param>
        /// <param name="stream"> The stream. </param>
        public void Serialize(object value, Stream stream)
        {
            using (TextWriter writer = new StreamWriter(stream, JsonEncoding, 1024, true))
            using (JsonWriter jw = new JsonTextWriter(writer))
                this.serializer.Serialize(jw, value);
        }

        /// <summary>
        /// Serializes the specified value.
        /// </summary>
        /// <param name="value"> The value. </param>
        /// <returns> the serialized value </returns>
        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, DefaultSettings);
        }

        /// <summary>
        /// Deserializes the specified serialized information.
        /// </summary>
        /// <typeparam name="T">
        /// The type of object to deserialize
        /// </typeparam>
        /// <param name="stream">
        /// The serialized information.
        /// </param>
        /// <returns>
        /// The deserialized object.
        /// </returns>
        public T Deserialize<T>(Stream stream)
        {
            using (TextReader reader = new StreamReader(stream, JsonEncoding, false, 1024, true))
            using (JsonReader jr = new JsonTextReader(reader))
                return this.serializer.Deserialize<T>(jr);
        }

        /// <summary>
        /// Deserializes the specified text.
        /// </summary>
        /// <typeparam name="T"> The type of object to deserialize</typeparam>
        /// <param name="text"> The text. </param>
        /// <returns> The deserialized object. </returns>
        public T Deserialize<T>(string text)
        {
            return JsonConvert.DeserializeObject<T>(text, DefaultSettings);
        }

        /// <summary>
        /// Deserializes the specified serialized information.
        /// </summary>
        /// <param name="type"> The type of object to deserialize</param>
        /// <param name="stream"> The serialized information. </param>
        /// <returns> The deserialized object. </returns>
        public object Deserialize(System.Type type, Stream stream)
        {
            using (TextReader reader = new StreamReader(stream, JsonEncoding, false, 1024, true))
            using (JsonReader jr = new JsonTextReader(reader))
                return this.serializer.Deserialize(jr, type);
        }

        /// <summary>
        /// Deserializes the specified text.
        /// </summary>
        /// <param name="type"> The type. </param>
        /// <param name="text"> The text. </param>
        /// <returns> The deserialized object. </returns>
        public object Deserialize(System.Type type, string text)
        {
            return JsonConvert.DeserializeObject(text, type, DefaultSettings);
        }

        /// <summary>
        /// Deep clones the value
        /// </summary>
        /// <typeparam name="T">
        /// The type of the object to deep clone.
        /// </typeparam>
        /// <param name="value">
        /// The object to deep clone.
        /// </param>
        /// <returns>
        /// The deep clone.
        /// </returns>
        public T DeepClone<T>(T value)
        {
            return this.Deserialize<T>(Serialize(value));
        }

        public object Deserialize(Stream stream, System.Type expectedType)
        {
            using (TextReader reader = new StreamReader(stream, JsonEncoding, false, 1024, true))
                return this.serializer.Deserialize(reader, expectedType);
        }

        public object Deserialize(string text, System.Type expectedType)
        {
            return JsonConvert.DeserializeObject(text, expectedType, DefaultSettings);
        }

        public object DeepClone(object value, System.Type expectedType)
        {
            return Deserialize(Serialize(value), expectedType);
        }

        #endregion
    }
}
