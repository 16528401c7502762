using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.Internal {
    /// <summary>
    /// Container for all visual Effects.
    /// </summary>
    public abstract class EffectLibrary {
        /// <summary>
        /// Keyed by effect name; RegisterEffect uses EffectBase.Name as the key, so a second effect
        /// with the same name throws.
        /// </summary>
        private static readonly Dictionary<string, EffectBase> effects;
        private static readonly object syncLock;

        static EffectLibrary() {
            // The "Drop Shadow" entry starts with a null value, so CreateEffect returns null for
            // it until a real effect is registered under that name, and registering one then
            // throws as a duplicate.
            effects = new Dictionary<string, EffectBase>() {
                {"Drop Shadow", null},
            };
            syncLock = new object();
        }

        /// <summary>
        /// Gets the names of the available effects.
        /// </summary>
        public static string[] AvailableEffects {
            // Reads without taking syncLock, unlike the methods that change or read a single
            // entry.
            get {
                return effects.Keys.ToArray();
            }
        }

        /// <summary>
        /// Gets all the available effects.
        /// </summary>
        public static EffectBase[] Effects {
            get {
                return effects.Values.ToArray();
            }
        }

        /// <summary>
        /// Creates an Effect by using its name.
        /// </summary>
        /// <param name="effectName">The name of the effect.</param>
        /// <returns>A Effect of the type specified.</returns>
        public static EffectBase CreateEffect(string effectName) {
            lock (syncLock) {
                // An unknown name throws KeyNotFoundException rather than returning null.
                var e = effects[effectName];
                // Callers get a clone, so changing it leaves the registered prototype untouched.
                return null == e ? null : e.Clone();
            }
        }

        /// <summary>
        /// Registers a new effect.
        /// </summary>
        /// <param name="effect">The effect to register.</param>
        public static void RegisterEffect(EffectBase effect) {
            lock (syncLock) {
                effects.Add(effect.Name, effect);
            }
        }

        /// <summary>
        /// Clears every entry, including "Drop Shadow"; it is not restored afterwards.
        /// </summary>
        public static void Reset() {
            lock (syncLock) {
                effects.Clear();
            }
        }
    }
}
