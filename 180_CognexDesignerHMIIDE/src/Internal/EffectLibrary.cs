using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.Internal
{
    /// <summary>
    /// An effect library for IDE specific effects.
    /// </summary>
    public abstract class EffectLibrary
    {
        #region Private Members

        private static readonly Dictionary<string, EffectBase> availableEffects;
        private static readonly object lockObject;

        #endregion


        #region Constructors

        static EffectLibrary()
        {
            lockObject = new object();

            // "None" maps to null so the name list offers a no-effect choice.
            availableEffects = new Dictionary<string, EffectBase>()
            {
                { "None", null },
            };
        }

        #endregion


        #region Properties

        /// <summary>
        /// Returns the names of the available effects.
        /// </summary>
        public static string[] AvailableEffects
        {
            get { return availableEffects.Keys.ToArray(); }
        }

        /// <summary>
        /// Return the library of available effects.
        /// </summary>
        public static EffectBase[] Effects
        {
            get { return availableEffects.Values.ToArray(); }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Creates an instance of the effect associated with the string name.
        /// </summary>
        /// <param name="effectName">A string with the name of the effect.</param>
        /// <returns>A copy of the effect object associated with the string, or null if the name stands for no effect.</returns>
        public static EffectBase CreateEffect(string effectName)
        {
            lock (lockObject)
            {
                // An unknown name throws KeyNotFoundException. The "None" entry holds null, so it
                // yields null instead of a Clone result, and callers never receive the registered
                // instance itself.
                return (EffectBase)availableEffects[effectName]?.Clone();
            }
        }


        /// <summary>
        /// Adds a new effect to the effects library.
        /// </summary>
        /// <param name="effect">The effect to be added to the available effects.</param>
        public static void RegisterEffect(EffectBase effect)
        {
            lock (lockObject)
            {
                // A duplicate name, including "None", throws ArgumentException. A null effect
                // throws when its Name is read.
                availableEffects.Add(effect.Name, effect);
            }
        }


        /// <summary>
        /// Removes all effects from the effects library.
        /// </summary>
        public static void Reset()
        {
            lock (lockObject)
            {
                // This also removes the "None" entry, so CreateEffect("None") throws afterwards
                // until it is registered again.
                availableEffects.Clear();
            }
        }

        #endregion

    }
}
