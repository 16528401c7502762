using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.MainMenu.Internal
{
    /// <summary>
    ///     Where a toolbar sits on the main tool bar tray: its band and its place in that band.
    /// </summary>
    internal struct ToolBarInfo
    {
        public int Band;
        public int BandIndex;
    }

    /// <summary>
    ///     The main window's tool bar tray and the slot each toolbar on it holds; a custom toolbar
    ///     adds itself to the tray, takes a vacant slot and has the tray laid out again.
    /// </summary>
    internal static class MainWindowUI
    {
        private static ToolBarTray _mainToolBarTray;

        private static readonly Dictionary<ToolBar, ToolBarInfo> _toolBarInfoDictionary = new Dictionary<ToolBar, ToolBarInfo>();

        /// <summary>
        ///     The tray of the main window; made on first use, on the thread of the window.
        /// </summary>
        public static ToolBarTray MainToolBarTray
        {
            get { return _mainToolBarTray ?? (_mainToolBarTray = new ToolBarTray()); }
        }

        /// <summary>
        ///     The slot of each toolbar that took one.
        /// </summary>
        public static Dictionary<ToolBar, ToolBarInfo> ToolBarInfoDictionary
        {
            get { return _toolBarInfoDictionary; }
        }

        /// <summary>
        ///     The first slot that no toolbar still on the tray holds: the first free place on the
        ///     first band, so toolbars line up in the order they were made.
        /// </summary>
        public static ToolBarInfo LocateVacantSlotOnToolbarTray()
        {
            var taken = new HashSet<ToolBarInfo>(
                _toolBarInfoDictionary.Where(pair => MainToolBarTray.ToolBars.Contains(pair.Key)).Select(pair => pair.Value));

            var slot = new ToolBarInfo();
            while (taken.Contains(slot))
            {
                slot.BandIndex++;
            }
            return slot;
        }

        /// <summary>
        ///     Puts each toolbar of the tray at its recorded slot; toolbars that left the tray give
        ///     their slots up.
        /// </summary>
        public static void ResetToolbarTrayLayout()
        {
            foreach (ToolBar toolBar in _toolBarInfoDictionary.Keys.ToList())
            {
                if (!MainToolBarTray.ToolBars.Contains(toolBar))
                {
                    _toolBarInfoDictionary.Remove(toolBar);
                }
            }

            foreach (ToolBar toolBar in MainToolBarTray.ToolBars)
            {
                ToolBarInfo info;
                if (_toolBarInfoDictionary.TryGetValue(toolBar, out info))
                {
                    toolBar.Band = info.Band;
                    toolBar.BandIndex = info.BandIndex;
                }
            }
        }
    }
}
