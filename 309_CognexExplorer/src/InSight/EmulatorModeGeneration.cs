/*
 * Maps each EmulatorMode value to a version string taken from its EmulatorGenerationAttribute,
 * building the whole table once in the static constructor. GetVersion and Versions only read that
 * table, so later configuration values do not change their results. Modes without the attribute,
 * or whose generation type is not handled, map to an empty string.
 */
using Cognex.Configuration;
using Cognex.Explorer.InSight.Internal;
using Cognex.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer.InSight
{
    public static class EmulatorModeGeneration
    {
        /// <summary>
        /// Used as the fallback argument to AppConfiguration.GetOrDefault for the 4.x and 5.x
        /// settings.
        /// </summary>
        private const string Current4xVerion = "4.10.2";
        private const string Current5xVersion = "5.3.0";

        /// <summary>
        /// The lookup table
        /// </summary>
        private static readonly IDictionary<EmulatorMode, string> mEmulatorModeVersion;

        /// <summary>
        /// Initializes the <see cref="EmulatorModeGeneration"/> class.
        /// </summary>
        static EmulatorModeGeneration()
        {
            mEmulatorModeVersion = CreateLookupDictionary();
        }

        /// <summary>
        /// Gets the emulator version.
        /// </summary>
        /// <param name="emulatorMode">The emulator mode.</param>
        private static string GetEmulatorVersion(EmulatorMode emulatorMode)
        {
            // Stays null when the mode has no attribute or its type hits the default branch.
            string version = null;

            EmulatorGenerationAttribute emulatorVersionAttribute = emulatorMode.GetAttribute<EmulatorGenerationAttribute>();

            if (emulatorVersionAttribute != null)
            {
                switch (emulatorVersionAttribute.Type)
                {
                    case EmulatorGenerationType.v4x:
                        version = AppConfiguration.GetOrDefault("InSightEmulatorVersion4x", Current4xVerion);
                        break;
                    case EmulatorGenerationType.v5x:
                        version = AppConfiguration.GetOrDefault("InSightEmulatorVersion5x", Current5xVersion);
                        break;
                    case EmulatorGenerationType.Explicit:
                        // May be null; CreateLookupDictionary then stores an empty string.
                        version = emulatorVersionAttribute.ExplicitVersion;
                        break;
                    default:
                        break;
                }
            }

            return version;
        }

        /// <summary>
        /// Creates the lookup dictionary of values
        /// </summary>
        private static IDictionary<EmulatorMode, string> CreateLookupDictionary()
        {
            var modeType = typeof(EmulatorMode);
            // EmulatorMode members need distinct values, because GetValues repeats aliased values
            // and ToDictionary throws on a repeated key, failing the static constructor.
            return System.Enum.GetValues(modeType).Cast<EmulatorMode>().ToDictionary(m => m, m => GetEmulatorVersion(m) ?? string.Empty);
        }

        /// <summary>
        /// Gets the collection of Versions.
        /// </summary>
        /// <value>
        /// The version names.
        /// </value>
        public static IEnumerable<string> Versions
        {
            // Sorting is textual, and empty strings from unversioned modes are included: "5.3.0",
            // "4.10.2" and "" come out as "", "4.10.2", "5.3.0".
            get { return mEmulatorModeVersion.Values.Distinct().OrderBy(v => v); }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public static string GetVersion(this EmulatorMode mode)
        {
            // Every defined member is a key, so the empty default only applies to an undefined
            // cast value.
            return mEmulatorModeVersion.GetValueOrDefault(mode, string.Empty);
        }
    }
}
