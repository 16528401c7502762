/*
 * Defines four handle kinds: rotation, translation, plane translation and scaling.
 */
namespace Cognex.Tako
{
    public enum HandleType
    {
        /// <summary>
        /// As the first member, Rotate has value zero and is the default.
        /// </summary>
        Rotate,   

        Translate,

        TranslatePlane,

        Scale,
    }
}
