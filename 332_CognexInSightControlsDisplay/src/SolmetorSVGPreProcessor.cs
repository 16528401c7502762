/*
 * Rewrites an SVG string so composite-region markup shows as coloured outlines. Process parses the
 * text, ProcessCompositeRegion removes elements marked as fill and recolours everything inside add
 * regions yellow and inside subtract regions blue, and the changed tree is serialized back. Errors
 * while recolouring are traced, and the partly changed document is still returned.
 */
using Cognex.Documentation;
using Cognex.Explorer.Diagnostics;
using Cognex.Extensions;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Cognex.InSight.Controls.Display
{
    static class SolmetorSvgPreProcessor
    {
        public static string Process(string svg)
        {
            // Parse errors are not caught here and reach the caller.
            var svgDocument = XElement.Parse(svg);

            ProcessCompositeRegion(svgDocument);

            return svgDocument.ToString();

        }
        private static void ProcessCompositeRegion(XElement doc)
        {
            try
            {
                // remove fill
                doc.XPathSelectElements("//*[@data-cognex-compositeregion='fill']").Remove();
                // descendant::* picks only the elements below the marked group, so the group
                // element itself keeps its attributes.
                doc.XPathSelectElements("//*[@data-cognex-compositeregion='add']/descendant::*").ForEach(
                    e => ProcessCompositeRegionSubRegion(e, true));
                doc.XPathSelectElements("//*[@data-cognex-compositeregion='subtract']/descendant::*").ForEach(
                    e => ProcessCompositeRegionSubRegion(e, false));
            }
            catch (Exception e)
            {
                SolmetorTrace.Display.Svg.TraceMessage("Caught Exception processing CompositeRegion SVG: {0}", e.Message);
                return;
            }

        }

        private static void ProcessCompositeRegionSubRegion(XElement e, bool add)
        {

            string color = add ? "#FFFF00" : "#0000FF";
            e.SetAttributeValue("stroke", color);
            var styleAttribute = e.Attribute("style");
            if (styleAttribute != null)
            {
                // The whole style is lowercased, so every declaration written back is lowercase.
                var style = styleAttribute.Value.ToLowerInvariant();
                var css = new SolmetorCssParser();

                css.ParseStyleSheet(style);
                // Fill and stroke are also set inside the style because an inline style property
                // takes precedence over the stroke presentation attribute set above.
                css.SetStyleValue(string.Empty, "fill", color);
                css.SetStyleValue(string.Empty, "stroke", color);
                e.SetAttributeValue("style", css.ToString());

            }
        }
    }
}
