using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NLog;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Converters.JsonConverters;

namespace Cognex.Designer.ProjectConverter.Json
{
    /// <summary>
    /// Static helper that writes project objects as indented JSON carrying type names. Every call
    /// shares one serializer built once in the static constructor.
    /// </summary>
    public abstract class DefaultJsonSerializer
    {
        /// <summary>
        /// The <see cref="NLog.ILogger"/> instance
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(nameof(DefaultJsonSerializer));

        /// <summary>
        /// Holds the serializer options used to convert the configuration to a JSON file.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSerializerSettings;

        /// <summary>
        /// Object that is used for the JSON serialization.
        /// </summary>
        private static readonly JsonSerializer JsonSerializerInstance;
        
        static DefaultJsonSerializer()
        {
            // TypeNameHandling.Objects writes a "$type" entry on every object, and the binder
            // decides that entry's text. The contract resolver gets an empty map, so it assigns no
            // per-type converters.
            JsonSerializerSettings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Objects,
                Formatting = Formatting.Indented,
                ContractResolver = new ConverterContractResolver(new Dictionary<Type, JsonConverter>()),
                SerializationBinder = new TypeConverterBinder(),
                Error = ErrorHandler
            };
            
            // Converters are tried in the order they are added, and the first whose CanConvert
            // matches handles the value. ObjectConverter never writes, so on output it only
            // affects reading.
            JsonSerializerSettings.Converters.Add(new ObjectConverter());
            JsonSerializerSettings.Converters.Add(new EnumConverter());
            JsonSerializerSettings.Converters.Add(new SystemTypeJsonConverter());
            JsonSerializerSettings.Converters.Add(new TupleArrayConverter());
            JsonSerializerSettings.Converters.Add(new CustomSerializationConverter());
            // The instance takes a snapshot of these settings, so the converter list must be
            // complete before this line.
            JsonSerializerInstance = JsonSerializer.Create(JsonSerializerSettings);
        }

        /// <summary>
        /// Serializes the specified <paramref name="value">object</paramref> to the specified <see cref="Stream"/>.
        /// </summary>
        /// <param name="value">The object to serialize</param>
        /// <param name="stream">The stream to serialize to.</param>
        /// <see cref="Newtonsoft.Json.Formatting"/>
        public static void Serialize(object value, Stream stream)
        {       
            // Disposing the writers also closes the caller's stream, so it cannot be written to
            // after this returns.
            using (var sw = new StreamWriter(stream))
            using (var jtw = new JsonTextWriter(sw))
            {
                JsonSerializerInstance.Serialize(jtw, value);
            }
        }

        /// <summary>
        /// Marks every error as handled, so serialization carries on past the failing member and
        /// the output silently lacks it.
        /// </summary>
        private static void ErrorHandler(object sender, [NotNull] Newtonsoft.Json.Serialization.ErrorEventArgs args)
        {
            args.ErrorContext.Handled = true;
            Logger.Error($"Error {sender.GetType().Name} {Environment.NewLine} {args.ErrorContext.Error.Message}");
        }
    }
}
