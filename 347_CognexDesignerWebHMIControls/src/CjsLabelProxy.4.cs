/*
 * Defines a label control whose Text and several inherited font and border properties are kept in
 * fields of this class. Every setter follows one pattern: compare with Equals, return on a match,
 * otherwise store the value and call NotifyChange with the property name. Listeners therefore hear
 * only of real changes.
 */
using System.Drawing;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsLabel"), 
    Category("Controls"),
    DisplayName("Label"),
    Description(typeof(ControlResources), "CjsLabelProxy_Description"),
    DefaultComponentName("Label")]
    public class CjsLabelProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Stays null until Text is first assigned, so a new label starts with no text.
        /// </summary>
        private string _text;
        


        [Saved, Bindable, Category("Frequently Used"), DisplayName("Text"), Editable(RuntimeBlocking.NotRunning)]
        public string Text
        {
            get => _text;
            set
            { 
                if (!Equals(value, _text))
                { 
                    _text = value; 
                    NotifyChange(nameof(Text));
                }
            }
        }

        private int _fontSize;
        /// <summary>
        /// Since these members override the base ones, every caller reads and writes these fields
        /// rather than the base values. _fontSize and _borderSize stay at 0 until they are
        /// assigned.
        /// </summary>
        [Saved, Bindable, Category("Frequently Used"), DisplayName("Font Size"), Editable(RuntimeBlocking.NotRunning)] public override int FontSize {
            get => _fontSize;
            set { if (Equals(value, _fontSize)) { return; } _fontSize = value; NotifyChange(nameof(FontSize)); }
        }

        private CjsTextAlignment _textAlignment;
        [Saved, Bindable, Category("Frequently Used"), DisplayName("Text Alignment"), Editable(RuntimeBlocking.NotRunning)] public override CjsTextAlignment TextAlignment {
            get => _textAlignment;
            set { if (Equals(value, _textAlignment)) { return; } _textAlignment = value; NotifyChange(nameof(TextAlignment)); }
        }

        private int _borderSize;
        [Saved, Bindable, Category("Frequently Used"), DisplayName("Border Size"), Editable(RuntimeBlocking.NotRunning)] public override int BorderSize {
            get => _borderSize;
            set { if (Equals(value, _borderSize)) { return; } _borderSize = value; NotifyChange(nameof(BorderSize)); }
        }

        private CjsColor _borderColor;
        /// <summary>
        /// Equals is called through object here, so whether an equal but separate CjsColor skips
        /// the notification depends on how CjsColor compares itself.
        /// </summary>
        [Saved, Bindable, Category("Frequently Used"), DisplayName("Border Color"), Editable(RuntimeBlocking.NotRunning)] public override CjsColor BorderColor {
            get => _borderColor;
            set { if (Equals(value, _borderColor)) { return; } _borderColor = value; NotifyChange(nameof(BorderColor)); }
        }
    }
}
