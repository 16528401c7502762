/*
 * Turns a tag holding an Int32, long, double, string or bool value into web HMI elements placed on
 * a page. The output is an optional caption label, followed by an editable control for a writable
 * tag or a bound label for a read-only one. The converter is exported for composition, and
 * CanConvert decides which objects it accepts. Every element goes through the injected creator in
 * the same sequence: create at a position, configure and bind, request a unique name, load, then
 * collect into the returned array.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Composition;

using Cognex.Designer.Core.Expressions;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.Designer.WebHMI;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
    /// <summary>
    /// The Export attribute lets the composition container find this class among the
    /// IWebElementsConverter implementations; the importing constructor below receives the creator
    /// from that container.
    /// </summary>
    [Export(typeof(IWebElementsConverter))]
    public class MemoryTagConverter : IWebElementsConverter
    {
        [ImportingConstructor]
        public MemoryTagConverter(IWebElementCreator creator)
        {
            // The creator is the only state kept, and every element built later is made through
            // it.
            m_webElementCreator = creator;
        }

        // Preferred order of conversion the higher the better
        public int Order => 10000;

        // Check for ITag type from Memory device
        public bool CanConvert(object obj)
        {
            bool retVal = false; // Default: false

            // Only these five CLR types pass; a non-tag object or a tag of any other type returns
            // false.
            if (obj is Core.Tags.ITag tag
                && (tag.DataType == typeof(Int32)
                    || tag.DataType == typeof(String)
                    || tag.DataType == typeof(long)
                    || tag.DataType == typeof(double)
                    || tag.DataType == typeof(bool)))
            { 
                retVal = true; 
            }

            return retVal;
        }

        public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption)
        {
            // The result is empty when obj is not a tag or matches no branch, and any element the
            // creator returns as null is simply left out.
            List<WebElement> webElements = new List<WebElement>();

            if(obj is Core.Tags.ITag componentTag)
            {
                const string namePrefix = "MemElement";
                CjsLabelProxy nameLabel = null;
                if (addCaption)
                {
                    nameLabel = m_webElementCreator.CreateElement<CjsLabelProxy>(page, position);
                    if (nameLabel != null)
                    {
                        nameLabel.Text = componentTag.Handle.ShortName;
                        // The caption requests the prefixed name, e.g. short name "Speed" gives
                        // "MemElementSpeed", while the control below requests plain "Speed", so
                        // the two requests differ.
                        m_webElementCreator.SetUniqueElementName(page, nameLabel, $"{namePrefix}{componentTag.Handle.ShortName}");
                        m_webElementCreator.LoadControl(page, nameLabel);
                        webElements.Add(nameLabel);
                        // Point is a struct, so this shift only moves the local copy: with a
                        // caption at X=100 and width 80, the control is created at X=180.
                        position.X += nameLabel.Width;
                    }
                }

                // always show a read/write control for writable tags, show a label for read-only tags
                if (componentTag.DataType == typeof(double))
                {
                    if (componentTag.IsReadOnly)
                    {
                        AddLabel(componentTag, page, position, "{0}.Write(Enter new {0}.)", "{0}", webElements);
                    }
                    else
                    {
                        CjsNumericEntryProxy proxy = m_webElementCreator.CreateElement<CjsNumericEntryProxy>(page, position);
                        if (proxy != null)
                        {
                            // Doubled braces escape to literal braces, so a tag named "Mem.Speed"
                            // yields the expression "{Mem.Speed}", which is bound to the entry's
                            // Data property.
                            ExpressionData expressionData = new ExpressionData { Expression = string.Format("{{{0}}}", componentTag.Handle.Name) };
                            // Doubles are shown with up to three decimals, while the Int32 and
                            // long branch below uses zero.
                            proxy.MaxDecimals = 3;
                            proxy.AddBinding("Data", expressionData);
                            m_webElementCreator.SetUniqueElementName(page, proxy, componentTag.Handle.ShortName);
                            m_webElementCreator.LoadControl(page, proxy);
                            webElements.Add(proxy);
                        }
                    }
                }
                else if (componentTag.DataType == typeof(Int32) || componentTag.DataType == typeof(long))
                {
                    if (componentTag.IsReadOnly)
                    {
                        AddLabel(componentTag, page, position, "{0}.Write(Enter new {0}.)", "{0}", webElements);
                    }
                    else
                    {
                        CjsNumericEntryProxy proxy = m_webElementCreator.CreateElement<CjsNumericEntryProxy>(page, position);
                        if (proxy != null)
                        {
                            ExpressionData expressionData = new ExpressionData { Expression = string.Format("{{{0}}}", componentTag.Handle.Name) };
                            proxy.MaxDecimals = 0;
                            proxy.AddBinding("Data", expressionData);
                            m_webElementCreator.SetUniqueElementName(page, proxy, componentTag.Handle.ShortName);
                            m_webElementCreator.LoadControl(page, proxy);
                            webElements.Add(proxy);
                        }
                    }
                }
                else if (componentTag.DataType == typeof(String))
                {
                    if (componentTag.IsReadOnly)
                    {
                        // A read-only string tag gets a label bound to "{name}", with its initial
                        // text formatted from the tag's current value.
                        AddLabel(componentTag, page, position, "{{{0}}}", "{0}", webElements);
                    }
                    else
                    {
                        CjsTextBoxProxy proxy = m_webElementCreator.CreateElement<CjsTextBoxProxy>(page, position);
                        if (proxy != null)
                        {
                            ExpressionData expressionData = new ExpressionData { Expression = string.Format("{{{0}}}", componentTag.Handle.Name) };
                            // The box is seeded with the current value as text before its Text
                            // property is bound to the tag expression.
                            proxy.Text = string.Format("{0}", componentTag.GetValue());
                            proxy.AddBinding("Text", expressionData);
                            m_webElementCreator.SetUniqueElementName(page, proxy, componentTag.Handle.ShortName);
                            m_webElementCreator.LoadControl(page, proxy);
                            webElements.Add(proxy);
                        }
                    }
                } // Bool input from HMI
                else if (componentTag.DataType == typeof(bool))
                {
                    if (componentTag.IsReadOnly)
                    {
                        AddLabel(componentTag, page, position, "{{{0}}}", "{0}", webElements);
                    }
                    else
                    {
                        CjsCheckboxProxy proxy = m_webElementCreator.CreateElement<CjsCheckboxProxy>(page, position);
                        if (proxy != null)
                        {
                            // The checkbox binds CheckState to the tag and shows the short name as
                            // its own text.
                            proxy.AddBinding("CheckState", new ExpressionData() {Expression = string.Format("{{{0}}}", componentTag.Handle.Name)});
                            proxy.Text = componentTag.Handle.ShortName;
                            m_webElementCreator.SetUniqueElementName(page, proxy, componentTag.Handle.ShortName);
                            m_webElementCreator.LoadControl(page, proxy);
                            webElements.Add(proxy);
                        }
                    }
                }
            }

            return webElements.ToArray();
        }

        /// <summary>
        /// Fills expressionFormat with the tag's full name for the Text binding and textFormat with
        /// the tag's current value for the initial text. It then names and loads the label and
        /// appends it to the caller's list only when the creator returned one.
        /// </summary>
        private void AddLabel(ITag tag, WebPage page, Point position, string expressionFormat, string textFormat, List<WebElement> webElements)
        {
            CjsLabelProxy label = m_webElementCreator.CreateElement<CjsLabelProxy>(page, position);
            if (label != null)
            {
                ExpressionData expressionData = new ExpressionData {Expression = string.Format(expressionFormat, tag.Handle.Name)};
                label.Text = string.Format(textFormat, tag.GetValue());
                label.AddBinding("Text", expressionData);
                m_webElementCreator.SetUniqueElementName(page, label, tag.Handle.ShortName);
                m_webElementCreator.LoadControl(page, label);
                webElements.Add(label);
            }
        }

        /// <summary>
        /// Assigned once in the constructor and read by both Convert and AddLabel.
        /// </summary>
        readonly IWebElementCreator m_webElementCreator;
    }
}
