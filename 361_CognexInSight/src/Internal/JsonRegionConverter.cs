/*
 * Reads a camera region from JSON into a SolmetorGraphicRegion and accepts either of two sets of
 * property names. ReadJson loads the whole JSON object and pulls six float values through
 * ReadValue. ReadValue tries the RegionTag560 name first and the RegionTag550 name second. Any
 * failure while reading gives a null region instead of an exception, and writing is left to the
 * serializer's default behavior.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight.Graphic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.InSight.Internal
{
    class JsonRegionConverter : JsonConverter
    {
        /// <summary>
        /// Because this returns false, Json.NET does not call WriteJson, so its exception is not
        /// reached through normal serialization.
        /// </summary>
        override public bool CanWrite
        {
            get
            {
                return false;
            }
        }

        override public void WriteJson(
            JsonWriter writer,
            object value,
            JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the value under the first name when it is present, otherwise the value under the
        /// legacy name, converted to float. If neither is found it throws KeyNotFoundException
        /// naming both, which ReadJson catches.
        /// </summary>
        static float ReadValue(JObject obj, string propertyName, string legacyPropertyName)
        {
            JToken token = null;
            if (obj.TryGetValue(propertyName, out token))
            {
                return token.Value<float>();
            }
            else if (!(string.IsNullOrEmpty(propertyName)) && obj.TryGetValue(legacyPropertyName, out token))
            {
                return token.Value<float>();
            }

            var message = string.Format("Region property not found: '{0}',  legacy '{1}'", propertyName, legacyPropertyName != null ? legacyPropertyName : string.Empty);
            throw new KeyNotFoundException(message);
        }

        override public object ReadJson(
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer)
        {
            SolmetorGraphicRegion region = null;
            if (objectType == typeof(Cognex.InSight.Graphic.SolmetorGraphicRegion))
            {
                try
                {
                    // Loading the full object first lets each property be looked up by name, in
                    // any order and under either naming scheme.
                    var obj = JObject.Load(reader);

                    SolmetorImageLocation location;
                    location = new SolmetorImageLocation();
                    location.Column = ReadValue(obj, RegionTag560.Column, RegionTag550.Column);
                    location.Row = ReadValue(obj, RegionTag560.Row, RegionTag550.Row);

                    region = new SolmetorGraphicRegion();
                    region.Location = location;
                    region.Width = ReadValue(obj, RegionTag560.Width, RegionTag550.Width);
                    region.Height = ReadValue(obj, RegionTag560.Height, RegionTag550.Height);
                    region.Curve = ReadValue(obj, RegionTag560.Curve, RegionTag550.Curve);
                    region.Angle = ReadValue(obj, RegionTag560.Angle, RegionTag550.Angle);
                }
                catch (Exception)
                {
                    // A missing property, a value that cannot convert to float and malformed JSON
                    // all end here, so callers get null rather than a partly filled region.
                    region = null;
                }
            }

            return region;
        }

        /// <summary>
        /// Matches only the exact SolmetorGraphicRegion type, not types derived from it.
        /// </summary>
        override public bool CanConvert(Type objectType)
        {
            return (objectType == typeof(Cognex.InSight.Graphic.SolmetorGraphicRegion));
        }

        private static class RegionTag550
        {
            public const string Column = "col";
            public const string Row = "row";
            public const string Width = "wide";
            public const string Height = "high";
            public const string Angle = "angle";
            public const string Curve = "curve";
        }

        /// <summary>
        /// These names are tried first; RegionTag550 holds the fallback names for the same six
        /// values.
        /// </summary>
        private static class RegionTag560
        {
            public const string Column = "y";
            public const string Row = "x";
            public const string Width = "w";
            public const string Height = "h";
            public const string Angle = "angle";
            public const string Curve = "curve";
        }
    }
}
