/*
 * Wraps an IFilmstripButton so it can be used as an ISolmetorActionObject. Tooltip, checked state,
 * visibility, enabled state and tag are read and written straight through to the button, and
 * Activate subscriptions are attached to the button's Click event. Menu text, context menu text,
 * image index, image and icon size return fixed empty values, and their setters discard what they
 * are given. The two binding flags are set once at construction and only read afterwards.
 */
using System;
using System.Drawing;
using Cognex.Common;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Adapt a filmstrip button to the ISolmetorUIAction behavior.
	/// </summary>
	public class FilmstripAction : ISolmetorActionObject
	{
        private readonly IFilmstripButton mObj;
        private readonly bool mBindToEnabled;
        private readonly bool mBindToEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public FilmstripAction(IFilmstripButton obj)
            : this(obj, true, true)
        {
        }

        /// <summary>
        /// The one-argument constructor calls this with true for both flags.
        /// </summary>
        public FilmstripAction(IFilmstripButton obj, bool bindToEnabled, bool bindToEvent)
        {
            // The button is stored without a null check, so a null button makes every forwarding
            // member throw NullReferenceException.
            mObj = obj;
            mBindToEnabled = bindToEnabled;
            mBindToEvent = bindToEvent;
        }

        #region ISolmetorActionObject Members

        public string MenuText
        {
            get { return String.Empty; }
            set { }
        }

        public string ContextMenuText
        {
            get { return String.Empty; }
            set { }
        }

        public string ToolTipText
        {
            get { return mObj.Tooltip; }
            set { mObj.Tooltip = value; }
        }

        /// <summary>
        /// Returns the opposite of the button's current Checked value without changing it, for
        /// example true while the button is unchecked.
        /// </summary>
        public bool NewCheckedStatus
        {
            get { return !mObj.Checked; }
        }

        public bool CheckedStatus
        {
            get { return mObj.Checked; }
            set { mObj.Checked = value; }
        }

        public int ImageIndex
        {
            // Always -1, and assignments are ignored.
            get { return -1; }
            set { }
        }

        public Image Image
        {
            get { return null; }
            set { }
        }

        public Size IconSize
        {
            get { return Size.Empty; }
        }

        public bool Visible
        {
            get { return mObj.Visible; }
            set { mObj.Visible = value; }
        }

		// I have to pass the event through because the Filmstrip Expansion View will
		//    subscribe to this event.  If we don't pass it through, then the subscription isn't
		//    valid anymore.
        public event EventHandler Activate
        {
            add { mObj.Click += value; }
            remove { mObj.Click -= value; }
        }

        public bool Enabled
        {
            get { return mObj.Enabled; }
            set { mObj.Enabled = value; }
        }

        public bool BindToEnabled
        {
            get { return mBindToEnabled; }
        }

        public bool BindToEvent
        {
            get { return mBindToEvent; }
        }

        public object Tag
        {
            get { return mObj.Tag; }
            set { mObj.Tag = value; }
        }

        /// <summary>
        /// Empty: the wrapped button is not disposed here, and Click handlers added through
        /// Activate stay attached.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
	}
}
