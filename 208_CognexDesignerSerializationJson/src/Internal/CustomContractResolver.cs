/*
 * Builds each contract as the default resolver does, then attaches a converter from the static
 * JsonConverters registry when the type, or a type it derives from, is registered there.
 */
namespace Cognex.Designer.Serialization.Json.Internal
{
    using Newtonsoft.Json.Serialization;

    /// <summary>
    /// Contract Resolver that check with JsonConverters staticly too
    /// </summary>
    internal class CustomContractResolver : DefaultContractResolver
    {
        #region Methods

        protected override Newtonsoft.Json.Serialization.JsonContract CreateContract(System.Type objectType)
        {
            JsonContract jsonContract = base.CreateContract(objectType);
            // CanConvert checks first, because GetConverter throws when no registration matches.
            if (JsonConverters.CanConvert(objectType))
                jsonContract.Converter = JsonConverters.GetConverter(objectType);
            return jsonContract;
        }

        #endregion
    }
}
