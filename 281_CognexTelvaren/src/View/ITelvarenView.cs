using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.View
{
	/// <summary>
	/// Provides an interface for a components that want to provide a view.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Virtually all <see cref="ITelvarenComponent"/>s are viewable in some manner. To allow
	/// interaction with the user, some component interface has to be exposed to the
	/// framework interface. This interface is the one that provides the bulk of the
	/// functionality that is not data-specific, but allows a component to provide
	/// a visual presentation and respond to user input for the data.</para>
	/// <para>
	/// The normal pattern for a component's implementation is to provide a data-oriented
	/// service interface, an implementation of the <see cref="ITelvarenComponent"/> service,
	/// and an implementation of an <see cref="ITelvarenView"/> service that also provides
	/// some amount of implementation for the data-oriented service.  For example, many
	/// components provide their own <see cref="ITelvarenCommandProvider"/> interface and
	/// provide both the "view" and "data-oriented service" implementations within the
	/// same <see langword="class"/> or <see langword="struct"/>.</para>
	/// <para>So in the case of an ITelvarenView implementation, typically, only a small subset 
	/// of the overall functionality, and only a small subset of the overall method
	/// calls are intended to be called in any single context.  If your <see cref="ITelvarenView"/>
	/// is also a <b>different</b> interface that you need, be sure to call the properties
	/// and methods on the correct interface because an implementor is allowed the right to
	/// provide different implementations. This may be confusing because a class may provide
	/// overloads of properties and methods that allow different behaviors depending on 
	/// the interface used to invoke it.</para>
	/// <para>This possibility complicates using the <b>named</b> service-provider interface
	/// (<see cref="ITelvarenHost.TelvarenGetService"/>), since your object may provide
	/// another capability that it shares with another <see cref="ITelvarenView"/> implementation.
	/// Be sure to specify more than one requirement to help resolve the ambiguity.</para> 
	/// </remarks>
	public interface ITelvarenView : ITelvarenComponent, ITelvarenNamedItem, ITelvarenGraphic, IDisposable, ITelvarenTagContainer
	{
		/// <summary>
		/// Gets/sets the data object exposed by this view.
		/// </summary>
		/// <remarks>
		/// <para>A component that provides a view can also provide data to the
		/// view which is one way that it can interact with the data shared by all
		/// the views.  Frequently, this data is provided by its host via a
		/// <see cref="ITelvarenTag"/> binding, but in the case of <see cref="ITelvarenView"/>
		/// it uses the Content property.  Many views that don't provide
		/// bindings use StateServer tags to communicate, but because
		/// <see cref="Cognex.Telvaren.Data.ITelvarenTagContainer"/> is a type of 
		/// binding, it can be provided in concert with the Content property.</para>
		/// </remarks>
		object Content { get; set; }

		/// <summary>
		/// Gets the required coordinates <b>in the space of the host view</b>
		/// for the <see cref="ITelvarenView"/>.
		/// </summary>
		/// <remarks>
		/// <para>Views are normally hosted inside other views and converted on the
		/// screen using <see cref="ITelvarenHost.TelvarenTransformToScreen"/> coordinates in
		/// all situations.  If <see cref="ITelvarenView.FrameBounds"/> is (-1k, -1k),
		/// then <see cref="ITelvarenHost.TelvarenTransformToScreen"/> assumes its extent is the
		/// entire bounds of its host <see cref="ITelvarenView"/>.</para>
		/// <para>For service-provider views (<see cref="ITelvarenHost.TelvarenGetService"/>),
		/// an instance of an <see cref="ITelvarenView"/> is typically created to provide
		/// the part of its implementation or graphic for its service.  This is an easy
		/// way to avoid having to provide a special implementation such as an overlay
		/// <see langword="class"/> to provide all of your service implementations.</para>
		/// </remarks>
		/// <seealso cref="ITelvarenView.FrameToClientTransform"/>
		/// <seealso cref="ITelvarenView.FrameBoundsChanged"/>
		TelvarenRectangleF FrameBounds { get; }

		/// <summary>
		/// Raised when the <see cref="ITelvarenView.FrameBounds"/> change. 
		/// </summary>
		/// <seealso cref="ITelvarenView.FrameBounds"/>
		event EventHandler FrameBoundsChanged;

		/// <summary>
		/// Gets/sets the size and orientation of this view when it is
		/// being shown.
		/// </summary>
		/// <remarks>
		/// <para>If the <see cref="Cognex.Telvaren.View.ITelvarenView"/> object is implemented
		/// as a different service or you supply your own host for it (as is typically
		/// the case), the ClientBounds will define what portion of the screen the
		/// content of the <see cref="ITelvarenView"/> will be shown to the operator
		/// in.</para>
		/// <para>Alternatively, the host can be a view position on another
		/// <see cref="Cognex.Telvaren.UserInterface.ITelvarenScreenContainer"/>, 
		/// like the one passed to <see cref="Cognex.Telvaren.Plugins.ITelvarenSimplePlugin.VisualizeVew"/>.
		/// </para>
		/// <para>ClientBounds is specified in the coordinate system of the content
		/// to display in the view.  The <see cref="Cognex.Telvaren.Geometry.TelvarenRectangleF.Left"/>
		/// and <see cref="Cognex.Telvaren.Geometry.TelvarenRectangleF.Top"/> members of
		/// this property specify the origin of the coordinate system to draw content
		/// in in this view.</para>
		/// <para>With <see cref="Cognex.Telvaren.View.ITelvarenAutoFocusService"/>, both the
		/// Scale and Location are set in ClientBounds, however in most views direct
		/// automatic support is not available.  ClientBounds is  the typical
		/// response to FrameBounds, but FrameBounds is usually unavailable
		/// because the host of the view is unaware that the view needs the space.
		/// As a result, many implementations of this interface treat this field
		/// as a field that can be set (see also <see cref="Offset"/>).</para>
		/// <para>To allow for proper screen navigation, important points describing
		/// the content should be included in the Rectangle, Left and Top in the
		/// control's logical coordinates are specified on the screen to the origin
		/// coordinates.</para>
		/// </remarks>
		/// <seealso cref="Cognex.Telvaren.UserInterface.ITelvarenScreenContainer.InvokeWithScreenFor"/>
		TelvarenRectangleF ClientBounds { get; set; }

		/// <summary>
		/// Gets/sets a <see cref="Cognex.Telvaren.Geometry.TelvarenThickness"/> that describe
		/// the margin around the client rectangle.
		/// </summary>
		/// <remarks>
		/// <para>The margin property defines a region surrounding <see cref="ClientBounds"/>
		/// that is converted to coordinates in the space of the
		/// <see cref="Cognex.Telvaren.UserInterface.ITelvarenScreenContainer"/> that the
		/// view is shown in.</para>
		/// <para>The margin values are ratios to the width and height of ClientBounds,
		/// that is a Thickness of (5, 5, 5, 5) specifies a margin 5% in size.  Thickness
		/// of (2, 4, 2, 4) specifies a margin of 2% for its left and right margins, and
		/// a margin of 4% for its top and bottom margins.</para>
		/// <para>Alternatively, if the values are negative, the margin is interpreted
		/// as the distance in the units of the available data as expected by the
		/// flip-rotation transform, which are usually pixels.</para>
		/// </remarks>
		TelvarenThickness Margin { get; set; }

		/// <summary>
		/// Gets/sets the scale of the region specified by the 
		/// <see cref="ClientBounds"/> in "clients" per screen-coordinate.
		/// </summary>
		/// <remarks>
		/// <para>The Scale member specifies the size of a screen coordinate in the units of the
		/// client.  Images are usually in pixels, scale is used for "zoom" and similar
		/// operations on the image.  Setting scale causes proportional changes to both
		/// the width and height of <see cref="ClientBounds"/> by causing a change to
		/// Right and Bottom member of <see cref="ClientBounds"/>; it also causes changes in the
		/// methods <see cref="ITelvarenView.ClientToFrameTransform"/> and 
		/// <see cref="ITelvarenView.FrameToClientTransform"/> transforms.</para>
		/// </remarks>
		/// <seealso cref="ITelvarenView.ClientBounds"/>
		/// <seealso cref="ITelvarenView.Offset"/>
		/// <seealso cref="ITelvarenView.FrameToClientTransform"/>
		/// <seealso cref="ITelvarenView.ClientToFrameTransform"/>
		float Scale { get; set; }

		/// <summary>
		/// Raised when the <see cref="ITelvarenView.ClientBounds"/> change. 
		/// </summary>
		/// <seealso cref="ITelvarenView.ClientBounds"/>
		event EventHandler ClientBoundsChanged;

		/// <summary>
		/// Provides a transform matrix that can be used to convert from coordinates
		/// in the host <see cref="ITelvarenView"/> to local coordinates within this view.
		/// </summary>
		/// <remarks>
		/// <para>Frame coordinates as specified in the <see cref="ITelvarenView.FrameBounds"/>
		/// argument of <see cref="ITelvarenView.FrameBounds"/>, ClientBounds and FrameToClientTransform 
		/// are relative to the host's coordinates.The point (0, 0) is the top left of the
		/// host <see cref="Cognex.Telvaren.View.ITelvarenView"/> object or 
		/// <see cref="Cognex.Telvaren.UserInterface.ITelvarenScreenContainer"/> (whether
		/// <see cref="Cognex.Telvaren.View.ITelvarenView.EffectiveEnabled"/> is <see langword="true"/>
		/// or not).</para>
		/// <para>The FrameToClientTransform member can be used to convert from the
		/// frame coordinates to local coordinates within this view.  Some ITelvarenView
		/// instances may call <see cref="ITelvarenView.DrawFrame"/> to draw according
		/// to these coordinates unless the <see cref="ITelvarenView.OnPreDrawFrame"/>
		/// callback had indicated otherwise.</para>
		/// </remarks>
		ITelvarenTransform2DLinear FrameToClientTransform { get; }

		/// <summary>
		/// Provides a transform matrix that can be used to convert from coordinates
		/// local to this view to the host <see cref="Cognex.Telvaren.View.ITelvarenView"/> object
		/// or <see cref="Cognex.Telvaren.UserInterface.ITelvarenScreenContainer"/>.
		/// </summary>
		/// <remarks>
		/// <para>Frame coordinates as specified in the <see cref="ITelvarenView.FrameBounds"/>.
		/// ClientBounds and FrameToClientTransform are relative to the host's coordinates.
		/// The point (0, 0) is the top left of the host.</para>
		/// <para>The FrameToClientTransform member can be used to convert from local
		/// coordinates within this view to the frame coordinates.  Some implementations
		/// of ITelvarenView may call <see cref="ITelvarenView.DrawFrame"/> to draw according
		/// to these coordinates.</para>
		/// </remarks>
		ITelvarenTransform2DLinear ClientToFrameTransform { get; }

		/// <summary>
		/// Gets string that descrives information about this view.  
		/// </summary>
		/// <remarks>
		/// <para>
		/// The data in this string is intended for showing to the users.  The properties
		/// are not dynamic like <see cref="System.String.Format"/> uses in that
		/// <see cref="System.String.Format(System.IFormatProvider,System.String,System.Object[])"/>
		/// uses both an actual value to insert as well as a description.</para>
		/// </remarks>
		string StatusInformation { get; }

		/// <summary>
		/// Raised when the <see cref="ITelvarenView.StatusInformation"/> changes. 
		/// </summary>
		/// <seealso cref="ITelvarenView.StatusInformation"/>
		event EventHandler StatusInformationChanged;

		/// <summary>
		/// Gets a string describing this view and reflecting the
		/// position of the mouse pointer.
		/// </summary>
		string ToolTip { get; }

		/// <summary>
		/// Gets/sets a value that determines whether the view has the mouse.
		/// </summary>
		/// <remarks>
		/// <para>In general, this property is set by the hosting service,
		/// ie. the main view's tool-tip service.</para>
		/// </remarks>
		bool MouseCaptured { get; set; }

		/// <summary>
		/// Raised when the <see cref="ITelvarenView.ToolTip"/> changes. 
		/// </summary>
		/// <seealso cref="ITelvarenView.ToolTip"/>
		event EventHandler ToolTipChanged;

		/// <summary>
		/// Gets called when the mouse moves while the mouse is over the view.
		/// </summary>
		/// <param name="location">The location of the mouse pointer
		/// relative to the top left of the view in the
		/// current flip-rotation coordinate system.</param>
		/// <param name="buttons">Identifies which mouse buttons are
		/// currently depressed.</param>
		/// <param name="modifiers">Identifies which special modifier keys are
		/// currently depressed.</param>
		/// <returns><see langword="true"/> if the view wants to take responsibility
		/// for this event, <see langword="false"/> otherwise.</returns>
		bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers);

		/// <summary>
		/// Gets called when the mouse goes down while the mouse is over the view.
		/// </summary>
		/// <param name="location">The current mouse pointer location in screen coordinates.</param>
		/// <param name="buttons">Identifies which mouse buttons are
		/// currently depressed.</param>
		/// <param name="clicks">The number of clicks associated with the mouse event.</param>
		/// <param name="modifiers">Identifies which special modifier keys are
		/// currently depressed.</param>
		/// <returns><see langword="true"/> if the view wants to take responsibility
		/// for this event, <see langword="false"/> otherwise.</returns>
		bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers);

        /// <summary>
        /// Gets called when the mouse is released while the mouse is over the view.
        /// </summary>
        /// <param name="location">The current mouse pointer location in screen coordinates.</param>
        /// <param name="buttons">Identifies which mouse buttons are
        /// currently depressed.</param>
        /// <param name="modifiers">Identifies which special modifier keys are
        /// currently depressed.</param>
        /// <returns><see langword="true"/> if the view wants to take responsibility
        /// for this event, <see langword="false"/> otherwise.</returns>
        bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers);

        /// <summary>
		/// Gets a reference to this view or another view that contains the point.
		/// </summary>
		/// <param name="location">The same coordinates that were
		/// passed to the most recent OnMouseMove/OnMouseDown/OnMouseUp method call.</param>
		/// <returns>Returns a child instance of <see cref="Cognex.Telvaren.View.ITelvarenView"/>
		/// that contains the specified point or <see langword="null"/> if no container
		/// exists.</returns>
		ITelvarenView HitTest(TelvarenVector2F location);

		/// <summary>
		/// Offers the keystroke to the this view (and any children).
		/// </summary>
		/// <param name="keystroke">The keystroke that was pressed.</param>
		/// <returns><see langword="true"/> if some view wants to take responsibility
		/// for this event, <see langword="false"/> otherwise.</returns>
		bool OnKeystroke(TelvarenKeystroke keystroke);

		/// <summary>
		/// Gets/sets the ability of the user to select this view.
		/// </summary>
		/// <remarks>
		/// <para>This property can control whether the view can be selected.
		/// If the view doesn't support this function, the host can
		/// emulate an <see cref="ITelvarenView"/> that will be notified
		/// when the user selects the view.</para>
		/// </remarks>
		bool AllowSelection { get; set; }
		
		/// <summary>
		/// Gets/sets whether view is currently selected.
		/// </summary>
		/// <seealso cref="ITelvarenView.AllowSelection"/>
		/// <seealso cref="ITelvarenView.SelectedChanged"/>
		bool Selected { get; set; }

		/// <summary>
		/// Raised when the <see cref="ITelvarenView.Selected"/> changes. 
		/// </summary>
		/// <seealso cref="ITelvarenView.Selected"/>
		event EventHandler SelectedChanged;

		/// <summary>
		/// Gets/sets the logical enabled of the control.
		/// </summary>
		/// <seealso cref="ITelvarenView.Visible"/>
		/// <seealso cref="ITelvarenView.Enabled"/>
		/// <seealso cref="ITelvarenView.EffectiveEnabled" />
		/// <seealso cref="ITelvarenView.Secured" />
		bool Enabled { get; set; }

		/// <summary>
		/// Gets/sets the visible of the control.
		/// </summary>
		/// <seealso cref="ITelvarenView.Visible"/>
		/// <seealso cref="ITelvarenView.Enabled"/>
		/// <seealso cref="ITelvarenView.EffectiveEnabled" />
		/// <seealso cref="ITelvarenView.Secured" />
		bool Visible { get; set; }

		/// <summary>
		/// Searches the view to see if this view, or a parent of this view,
		/// requires the operator to be logged on to access this view.
		/// </summary>
		/// <seealso cref="ITelvarenView.Visible"/>
		/// <seealso cref="ITelvarenView.Enabled"/>
		/// <seealso cref="ITelvarenView.EffectiveEnabled" />
		/// <seealso cref="ITelvarenView.Secured" />
		bool Secured { get; set; }

        /// <summary>
        /// A method used to retrieve the preferred size of the view
        /// given a scale and a bounding size.
        /// </summary>
        /// <param name="scale">The units/pixel value to calculate the preferred
        /// view size at.</param>
        /// <param name="boundingSize">bounding size for the view's preferred size
        /// calculation.</param>
        /// <returns>A <see cref="TelvarenVector2F"/> object with the preferred size
        /// calculation.</returns>
        TelvarenVector2F GetPreferredSize(float scale, TelvarenVector2F boundingSize);

	}
}
