/*
 * Lets a host replace shutdown and restart with its own delegates, which Shutdown and Restart call
 * when set and otherwise skip silently; AssemblyReference.Get exposes the assembly holding this
 * code.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Reflection;
using System.Windows;

namespace Cognex.Designer.VisionPro.Common
{
    public class ApplicationControl
    {
        private static Action shutdownOverride;

        private static Action<int> restartOverride;

        public static void OverrideShutdown(System.Action newFunction) {
            // Each call replaces the previous delegate; passing null makes Shutdown do nothing
            // again.
            shutdownOverride = newFunction;
        }

        public static void OverrideRestart(System.Action<int> newFunction) {
            restartOverride = newFunction;
        }

        [Cognex.Designer.Core.PublishedAttribute()]
        [Cognex.Designer.Core.CategoryAttribute("System")]
        [Cognex.Designer.Core.Internal.Attributes.DispatcherAttribute("UI")]
        public static void Shutdown() {
            // Reading the field into a local once means a concurrent change between the null check
            // and the call cannot invoke null.
            System.Action s = shutdownOverride;
            if ((s != null)) {
                s();
                return;
            }
        }

        [Cognex.Designer.Core.PublishedAttribute()]
        [Cognex.Designer.Core.CategoryAttribute("System")]
        [Cognex.Designer.Core.Internal.Attributes.DispatcherAttribute("UI")]
        public static void Restart(int delay = 2000) {
            System.Action<int> s = restartOverride;
            if ((s != null)) {
                // The delay, 2000 unless given, is passed to the override unchanged.
                s(delay);
                return;
            }
        }
    }

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference() {
            // Runs once before Get is first read, so Get is the assembly containing
            // AssemblyReference.
            Get = Assembly.GetExecutingAssembly();
        }
    }
}
