using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MivaNix;
using EventArgs = System.EventArgs;
using ArgumentNullException = System.ArgumentNullException;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>Holds the handler type with which a widget reports that its subject changed.</summary>
    public static class EventCatch
    {
        public delegate void CatchEventHandler(object sender, EventArgs e);
    }

    /// <summary>
    /// What the bound widgets (CheckBox, RadioButton) share (no part held it; written from its callers on the model
    /// of part 222's CogWidgetBase): the subject and the dotted path of the property they edit, the object and
    /// property that the path ends at, the subject's changes passed on as Changed (except the one the widget itself
    /// made, GuiChanged), the tooltip and the electric mark.
    /// </summary>
    public class WidgetBase
    {
        private readonly Control _owner;
        private readonly ToolTip _toolTip = new ToolTip();
        private object _subject;
        private string _path;
        private string _toolTipText;
        private bool _showToolTips = true;

        public WidgetBase(Control owner)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        /// <summary>Raised when the subject changes, unless the change was the widget's own (GuiChanged).</summary>
        public event EventCatch.CatchEventHandler Changed;

        /// <summary>Set by the widget before it writes the property, so that the change it causes is not reported back.</summary>
        public bool GuiChanged { get; set; }

        /// <summary>Whether the widget runs the subject after the user changes the value.</summary>
        public bool Electric { get; set; }

        public object Subject
        {
            get { return _subject; }
            set
            {
                if (_subject is IChangedEvent oldSubject)
                    oldSubject.Changed -= Subject_Changed;
                _subject = value;
                if (_subject is IChangedEvent newSubject)
                    newSubject.Changed += Subject_Changed;
                Resolve();
            }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; Resolve(); }
        }

        /// <summary>The object that holds the property the path ends at (null while the path does not resolve).</summary>
        public object ParentSource { get; private set; }

        /// <summary>The property the path ends at (null while the path does not resolve).</summary>
        public PropertyInfo ParentProperty { get; private set; }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set { _toolTipText = value; UpdateToolTip(); }
        }

        public bool ShowToolTips
        {
            get { return _showToolTips; }
            set { _showToolTips = value; UpdateToolTip(); }
        }

        /// <summary>The text after the last dot ("Mode.Fast" gives "Fast"); null for null or empty.</summary>
        public string LastString(string target)
        {
            if (string.IsNullOrEmpty(target))
                return null;
            int i = target.LastIndexOf('.');
            return i > 0 ? target.Substring(i + 1) : target;
        }

        /// <summary>Draws the electric mark (a small yellow flash in the top right corner) when Electric is set.</summary>
        public void DrawElectric(Type controlType, Control control)
        {
            if (!Electric || control == null || !control.IsHandleCreated)
                return;
            using (Graphics g = control.CreateGraphics())
            {
                int x = control.ClientSize.Width - 7;
                Point[] flash = { new Point(x + 4, 0), new Point(x, 4), new Point(x + 3, 4), new Point(x + 1, 8), new Point(x + 6, 3), new Point(x + 3, 3), new Point(x + 5, 0) };
                g.FillPolygon(Brushes.Gold, flash);
                g.DrawPolygon(Pens.DarkGoldenrod, flash);
            }
        }

        /// <summary>Removes the electric mark by repainting the control.</summary>
        public void EraseElectric(Type controlType, Control control)
        {
            control?.Invalidate();
        }

        private void Resolve()
        {
            ParentSource = null;
            ParentProperty = null;
            if (_subject == null || string.IsNullOrEmpty(_path))
                return;
            object source = _subject;
            string[] names = _path.Split('.');
            for (int i = 0; i < names.Length - 1 && source != null; i++)
                source = source.GetType().GetProperty(names[i])?.GetValue(source, null);
            if (source == null)
                return;
            ParentSource = source;
            ParentProperty = source.GetType().GetProperty(names[names.Length - 1]);
        }

        private void Subject_Changed(object sender, ChangedEventArgs e)
        {
            if (GuiChanged)
            {
                GuiChanged = false;
                return;
            }
            Resolve();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateToolTip()
        {
            _toolTip.SetToolTip(_owner, _showToolTips ? _toolTipText : null);
        }
    }
}
