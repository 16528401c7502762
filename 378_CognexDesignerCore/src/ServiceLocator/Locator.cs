using System;

namespace Cognex.ServiceLocator
{
    /// <summary>
    /// Holds the application's service locator: the boot code sets it with <see cref="Init"/>,
    /// everything else resolves through <see cref="Current"/>.
    /// </summary>
    public static class Locator
    {
        private static IServiceLocator current;

        /// <summary>The locator given to <see cref="Init"/>, or null before it and after <see cref="Reset"/>.</summary>
        public static IServiceLocator Current => current;

        public static void Init(IServiceLocator serviceLocator)
        {
            current = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
        }

        /// <summary>Forgets the locator; its owner disposes it.</summary>
        public static void Reset()
        {
            current = null;
        }
    }
}
