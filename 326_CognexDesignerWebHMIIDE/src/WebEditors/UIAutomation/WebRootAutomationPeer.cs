/*
 * Presents a web page running in a remote browser as one custom UI Automation element, with the
 * page's own peer as its only child. Every query posts a JavaScript string to the socket server
 * under ExecuteCodeForUIAutomation for the stored page id, then deserializes the first result as
 * JSON text. The shown page is looked up by name in WebUIService.Pages and cached, and Page
 * retries the lookup while it is null. Screen positions combine the root element's screen origin
 * with the page element's CSS transform. Failures become zero, empty, null or default results, and
 * some failures also reset an ancestor peer's children cache.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.UIAutomation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Cognex.Designer.WebHMI.IDE.WebEditors.UIAutomation
{
    public class WebRootAutomationPeer : AutomationPeer, IWebPageAutomationRoot
    {
        private IWebEditorAdapter _adapter;
        private Remote.Interfaces.ICogSocketServer _server;
        private UIElement _root;
        /// <summary>
        /// Set by Init from the browser. A failed query leaves the previous value in place.
        /// </summary>
        private string _pagename;
        private string _pageID;
        /// <summary>
        /// Cached match for _pagename. While it is null, every read of Page repeats Init and its
        /// server round trip.
        /// </summary>
        private WebPage _webPage;
        /// <summary>
        /// One serializer shared by all instances for decoding results.
        /// </summary>
        private static readonly DefaultJsonSerializer _serializer = new DefaultJsonSerializer();

        public WebRootAutomationPeer(IWebEditorAdapter adapter, Remote.Interfaces.ICogSocketServer server, string pageID, UIElement root)
        {
            _root = root;
            _adapter = adapter;
            _server = server;
            _pageID = pageID;
            // Init runs immediately, so the server is queried for this page id during
            // construction.
            Init();
        }

        private void Init()
        {
            try
            {
                string code = "(window.ResourceManager.PageManager.CurrentPage.Name)";
                // Post returns results whose first element is JSON text, and deserializing it
                // yields the page name as a string.
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                _pagename = Convert.ToString(_serializer.DeserializeObject(result));
            }
            catch
            {
            }
            
            // Runs even after a failed query, matching on whatever _pagename already holds.
            _webPage = WebUIService.Pages.FirstOrDefault(p => ((ProjectComponentContainer)p).Name == _pagename);
        }

        private WebPage Page
        {
            get
            {
                if (_webPage == null)
                {
                    Init();
                }
                return _webPage;
            }
        }

        /// <summary>
        /// Prepares text for a single-quoted JavaScript literal. Backslashes are doubled first, so
        /// the backslashes added for quotes and line breaks are not doubled again: the input a'b\c
        /// becomes a\'b\\c.
        /// </summary>
        private static string EscapeJsString(string value)
        {
            if (value == null)
                return null;
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        #region AutomationPeer implementation

        /// <summary>
        /// This peer implements no pattern interfaces, so no pattern provider is returned.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            return null;
        }

        protected override string GetAcceleratorKeyCore()
        {
            return "GetAcceleratorKeyCore";
        }

        protected override string GetAccessKeyCore()
        {
            return "GetAccessKeyCore";
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override string GetAutomationIdCore()
        {
            // When Page is null, reading Name throws. The catch then resets the children cache of
            // this peer's grandparent and returns the bare prefix.
            try
            {
                return "FakeBrowser_" + ((ProjectComponentContainer)Page).Name;
            }
            catch
            {
                (GetParent() as AutomationPeer).GetParent().ResetChildrenCache();
                return "FakeBrowser_";
            }
        }

        protected override Rect GetBoundingRectangleCore()
        {
            // PointToScreen throws InvalidOperationException when _root is not connected to a
            // presentation source. Only that case also resets the parent's children cache.
            try
            {
                var pLocation = _root.PointToScreen(new Point(0, 0));
                return new Rect(
                    pLocation.X,
                    pLocation.Y,
                    _root.RenderSize.Width,
                    _root.RenderSize.Height);
            }
            catch (InvalidOperationException)
            {
                (GetParent() as AutomationPeer).ResetChildrenCache();
                return new Rect(0, 0, 0, 0);
            }
            catch
            {
                return new Rect(0, 0, 0, 0);
            }
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            // Exposes the page peer only once the shown page has been resolved.
            if (Page != null)
            {
                return new List<AutomationPeer>() { new WebPageAutomationPeer(this) };
            }
            return new List<AutomationPeer>();
        }

        protected override string GetClassNameCore()
        {
            return "FakeBrowser";
        }

        protected override Point GetClickablePointCore()
        {
            // Returns the centre of the bounding rectangle: for (100, 200, 400, 300) the point is
            // (300, 350), and a failed rectangle gives (0, 0).
            var boundingRectangle = GetBoundingRectangleCore();
            return new Point(boundingRectangle.X + boundingRectangle.Size.Width / 2.0,
                             boundingRectangle.Y + boundingRectangle.Size.Height / 2.0);
        }

        protected override string GetHelpTextCore()
        {
            return "GetHelpTextCore";
        }

        protected override string GetItemStatusCore()
        {
            return "GetItemStatusCore";
        }

        protected override string GetItemTypeCore()
        {
            return "GetItemTypeCore";
        }

        protected override AutomationPeer GetLabeledByCore()
        {
            return this;
        }

        protected override string GetNameCore()
        {
            // Produces the same text as the automation id, but a failure here does not reset any
            // cache.
            try
            {
                return "FakeBrowser_" + ((ProjectComponentContainer)Page).Name;
            }
            catch
            {
                return "FakeBrowser_";
            }
        }

        protected override AutomationOrientation GetOrientationCore()
        {
            return AutomationOrientation.Horizontal;
        }

        protected override bool HasKeyboardFocusCore()
        {
            return false;
        }

        protected override bool IsContentElementCore()
        {
            return true;
        }

        protected override bool IsControlElementCore()
        {
            return true;
        }

        protected override bool IsEnabledCore()
        {
            return true;
        }

        protected override bool IsKeyboardFocusableCore()
        {
            return true;
        }

        protected override bool IsOffscreenCore()
        {
            return false;
        }

        protected override bool IsPasswordCore()
        {
            return false;
        }

        protected override bool IsRequiredForFormCore()
        {
            return false;
        }

        protected override void SetFocusCore()
        {
        }

        #endregion

        #region IWebPageAutomationRoot implementation

        /// <summary>
        /// Maps a page coordinate to the screen by scaling around the page's transform origin,
        /// adding its translation, and converting relative to _root. With scale 2, translation 10,
        /// origin 100 and x 150, the X becomes 10 + 100 + 50 × 2 = 210.
        /// </summary>
        public Point PointToScreen(double x, double y)
        {
            try
            {
                // Makes five separate server calls, and each falls back to 0 on its own. A scale
                // of 0 places every point at translation plus origin.
                double scale = GetWebPageScale();
                double translateX = GetWebPageTransformX();
                double translateY = GetWebPageTransformY();
                int originX = GetWebPageTransformOriginX();
                int originY = GetWebPageTransformOriginY();

                return _root.PointToScreen(new Point(translateX + originX + (x - originX) * scale, translateY + originY + (y - originY) * scale));
            }
            catch (InvalidOperationException)
            {
                (GetParent() as AutomationPeer).ResetChildrenCache();
                return new Point(0, 0);
            }
            catch
            {
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// The computed CSS transform has the form matrix(a, b, c, d, tx, ty), and the fourth
        /// value, d, is taken as the scale. So matrix(1.5, 0, 0, 1.5, 20, 30) gives 1.5, and a page
        /// without a transform gives 1.
        /// </summary>
        public double GetWebPageScale()
        {
            try
            {
                string code = "var t = $(document.getElementById('page')).css('transform'); (t === 'none') ? 1 : parseFloat(t.split(',')[3]);";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                return Convert.ToDouble(_serializer.DeserializeObject(result));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the fifth matrix value, tx, which is 20 for matrix(1.5, 0, 0, 1.5, 20, 30);
        /// parseFloat skips the leading space.
        /// </summary>
        public double GetWebPageTransformX()
        {
            try
            {
                string code = "(parseFloat($(document.getElementById('page')).css('transform').split(',')[4]))";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                return Convert.ToDouble(_serializer.DeserializeObject(result));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the sixth matrix value, ty. parseFloat reads " 30)" as 30, dropping the closing
        /// parenthesis.
        /// </summary>
        public double GetWebPageTransformY()
        {
            try
            {
                string code = "(parseFloat($(document.getElementById('page')).css('transform').split(',')[5]))";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                return Convert.ToDouble(_serializer.DeserializeObject(result));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The computed transform-origin has the form "x y" in pixels, so "400px 300px" gives 400.
        /// Convert.ToInt32 rounds a fractional result to an integer.
        /// </summary>
        public int GetWebPageTransformOriginX()
        {
            try
            {
                string code = "(parseFloat($(document.getElementById('page')).css('transform-origin').split(' ')[0]))";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                return Convert.ToInt32(_serializer.DeserializeObject(result));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the second part of transform-origin, which is 300 for "400px 300px", rounded the
        /// same way.
        /// </summary>
        public int GetWebPageTransformOriginY()
        {
            try
            {
                string code = "(parseFloat($(document.getElementById('page')).css('transform-origin').split(' ')[1]))";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                return Convert.ToInt32(_serializer.DeserializeObject(result));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The page returns the property as JSON text, which arrives JSON-encoded a second time.
        /// The outer layer is decoded to a string and the inner one into T. A null inner string or
        /// any failure gives default(T).
        /// </summary>
        public T GetControlProperty<T>(string guid, string propertyName)
        {
            try
            {
                string code = "(window.ResourceManager.PageManager.GetControl('" + EscapeJsString(guid) + "').GetPropertyJSON('" + EscapeJsString(propertyName) + "'))";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                string data = Convert.ToString(_serializer.DeserializeObject(result));
                return (data != null) ? _serializer.Deserialize<T>(data) : default(T);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The page joins the ids of the element's direct children with semicolons. Children
        /// without an id add empty segments, which the split drops, so "a;;b;" gives a and b.
        /// </summary>
        public string[] GetChildrenHtmlElementDomIds(string id)
        {
            try
            {
                string code = "var r = ''; $('#" + EscapeJsString(id) + "').children().each(function (i,e) { r += (e.id + ';')}); r;";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                string data = Convert.ToString(_serializer.DeserializeObject(result));
                return data.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// The result text, such as [10,20,300,40], is split on commas and brackets, and the first
        /// four numbers are parsed with invariant culture. Only x and y are converted through _root
        /// to screen coordinates, while width and height are used as the browser reports them. Any
        /// failure gives an empty Rect.
        /// </summary>
        public Rect GetDivClientRect(string id)
        {
            try
            {
                string code = "var r = $('#" + EscapeJsString(id) + "')[0].getBoundingClientRect(); var a = []; a.push(r.x); a.push(r.y); a.push(r.width); a.push(r.height); a;";
                string[] data1 = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]).Split(new string[] { ",", "[", "]" }, StringSplitOptions.RemoveEmptyEntries);
                double[] data = new double[4];
                for(int i = 0; i < 4; i++)
                {
                    data[i] = Double.Parse(data1[i], CultureInfo.InvariantCulture);
                }
                var pLocation = _root.PointToScreen(new Point(data[0], data[1]));

                return new Rect(
                    pLocation.X,
                    pLocation.Y,
                    data[2],
                    data[3]);
            }
            catch (Exception)
            {
                return new Rect();
            }
        }

        /// <summary>
        /// Runs any caller-supplied script and returns the decoded first result, or null when
        /// posting or decoding throws.
        /// </summary>
        public string ExecuteWithResult(string command)
        {
            try
            {
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { command }, _pageID).Result[0]);
                return Convert.ToString(_serializer.DeserializeObject(result));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike Init, this guards against a page without window.ResourceManager and caches
        /// nothing, so each call queries the browser again.
        /// </summary>
        public WebPage GetWebPage()
        {
            try
            {
                string code = "((window.ResourceManager) ? window.ResourceManager.PageManager.CurrentPage.Name : '')";
                string result = Convert.ToString(_server.Post("ExecuteCodeForUIAutomation", new object[] { code }, _pageID).Result[0]);
                string pagename = Convert.ToString(_serializer.DeserializeObject(result));

                return WebUIService.Pages.FirstOrDefault(p => ((ProjectComponentContainer)p).Name == pagename);
            }
            catch
            {
                return null;
            }
        }

        #endregion

    }
}
