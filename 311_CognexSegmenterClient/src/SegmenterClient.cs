/*
 * Static entry point that configures the shared ComponentManager for the segmenter web app. Each
 * call forwards to it under ApplicationDirectory. Locale, keyboard and hotkey calls start
 * asynchronous work and do not wait for it.
 */
using Cognex.Segmenter.Client.Tool;
using Cognex.Segmenter.Client.Tool.Interfaces;
using Cognex.WebToolEditControl.Core;
using System;
using Cognex.WebCommunicationBridge.Wpf;
namespace Cognex.Segmenter.Client
{
    public static class SegmenterClient
    {
        /// <summary>
        /// The key that every page registration and every state service lookup uses.
        /// </summary>
        internal static readonly string ApplicationDirectory = "segmenter-web-app";

        public static void RegisterAdapter(ISegmenterToolAdapter adapter)
        {
            // Registers a factory, not an instance: each time it is invoked it builds a new
            // SegmenterToolService holding the same adapter.
            ComponentManager.Instance.AddToolService(() => new SegmenterToolService() { ToolAdapter = adapter }, ApplicationDirectory);
        }

        public static void SetInitialTheme(string themeName)
        {
            // The callback gets a component, opens a bridge to the ThemeService on its WebView,
            // calls setTheme with the captured name, and disposes the bridge after that call.
            ComponentManager.Instance.AddComponentInitializationCallback(async (c) =>
            {
                using (var bridge = new WebMethodBridge<WebEditControlMessage>(c.WebView, "ThemeService"))
                {
                    await bridge.CallWebActionAsync("setTheme", themeName);
                }
            });
        }

        public static void SetLocale(string language, params LocalizationOverride[] localizationOverrides)
        {
            // Forget drops the returned task, so this returns before the locale is applied.
            ComponentManager.Instance.SetLocale(language, localizationOverrides).Forget();
        }

        public static void BroadcastKeyboradEvent(string toolId, string pressedKey)
        {
            ComponentManager.Instance.BroadcastKeyDownEvent(toolId, pressedKey).Forget();
        }

        public static void OverrideHotkeySettings(HotkeyOverride[] customHotkeySettings)
        {
            ComponentManager.Instance.OverrideHotkeySettings(customHotkeySettings).Forget();
        }

        public static void EnableAllHotkeys(bool hotkeysEnabled)
        {
            ComponentManager.Instance.EnableAllHotkeys(hotkeysEnabled).Forget();
        }

        /// <summary>
        /// Returns the State singleton.
        /// </summary>
        public static State State => Cognex.Segmenter.Client.State.Instance;
    }
}
