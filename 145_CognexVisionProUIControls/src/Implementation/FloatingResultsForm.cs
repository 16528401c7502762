using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// Provides a floating window for a results control.
	/// </summary>
	/// <remarks>
	/// This form manages a results control (the <see cref="ResultsControl"/> property).
	/// All the results controls provided in the VisionProUI assembly can be managed by
	/// FloatingResultsForm, and it can manage any control that meets the following guidelines:
	/// <list type="bullet">
	///		<item>Provides a property named Subject whose type is supported by the Property Provider (refer to <see cref="ToolEditControlBase.PropertyProvider"/>)
	/// and a ShowToolTips property of type bool is desired</item>
	/// </list>
	/// </remarks>
	public class FloatingResultsForm : Form
	{
		/// <summary>
		/// Construct an instance of the FloatingResultsForm for a specific results control.
		/// </summary>
		/// <param name="resultsControl">the type of control</param>
		public FloatingResultsForm(Control resultsControl)
		{
			// The window opens at the results control's own size because ClientSize is taken from
			// the control before it is added.
			this.InitializeComponent();
			this.ResultsControl = resultsControl;
			this.ClientSize = this.ResultsControl.Size;
			this.Controls.Add(this.ResultsControl);

			// EditControlBase subjects go through SetSubjectAndInitialize, so only other controls
			// need a reflected Subject property. Without one, construction fails here and never
			// later in SetSubject.
			if(!(this.ResultsControl is EditControlBase))
			{
                // The lookup is limited to the control's own type first, so a Subject declared
                // there is preferred. The second lookup falls back to an inherited one.
                _mSubjectPropInfo = resultsControl.GetType().GetProperty("Subject", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (_mSubjectPropInfo == null)
                {
                    _mSubjectPropInfo = resultsControl.GetType().GetProperty("Subject", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public);
                }

                if (_mSubjectPropInfo == null)
                {
                    throw new ApplicationException("Cannot create a results form for a control that does not expose a subject property");
                }
            }

			if(!(this.ResultsControl is IMultiThreadedComponent))
			{
				// Unlike Subject, SubjectInUse and ShowToolTips are only looked up on the
				// control's own type. An inherited property leaves the field null, and the setter
				// then does nothing.
				_mSubjectInUsePropInfo = resultsControl.GetType().GetProperty("SubjectInUse", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			}
			
			if(!(this.ResultsControl is IEditControl))
			{
				_mShowToolTipsPropInfo = resultsControl.GetType().GetProperty("ShowToolTips", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			}
		}

		/// <summary>
		/// Gets the results control managed by this form.
		/// </summary>
		public Control ResultsControl { get; private set; }

		/// <summary>
		/// Set the ShowToolTips property of the results control.
		/// </summary>
		/// <param name="show"></param>
		public void SetShowToolTips(bool show)
		{
			IEditControl ctrl = this.ResultsControl as IEditControl;
			if(ctrl != null)
			{
				ctrl.ShowToolTips = show;
			}
			else if(_mShowToolTipsPropInfo != null)
			{
				try
				{
					_mShowToolTipsPropInfo.SetValue(this.ResultsControl, show, null);
				}
				catch(Exception ex)
				{
					// A failed reflected set is reported to the user rather than thrown, so the
					// caller continues.
					MessageBox.Show(ex.Message, Properties.Resources.Unable_to_set_the_ShowToolTips_property_of_the_result_control);
				}
			}
		}

		/// <summary>
		/// Set the subject of the result control to trigger a refresh of the results.
		/// </summary>
		public void SetSubject(Object subject)
		{
			if(this.ResultsControl is EditControlBase)
			{
				((EditControlBase)this.ResultsControl).SetSubjectAndInitialize(subject);
				return;
			}

			try
			{
				// This is non-null here because the constructor throws for any non-EditControlBase
				// control without a Subject property.
				_mSubjectPropInfo.SetValue(this.ResultsControl, subject, null);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, Properties.Resources.Unable_to_set_the_Subject_property_of_the_result_control);
			}
		}

		/// <summary>
		/// Set whether the subject is in use, if supported by the results control.
		/// </summary>
		/// <param name="inUse"></param>
		public void SetSubjectInUse(bool inUse)
		{
			IMultiThreadedComponent ctrl = this.ResultsControl as IMultiThreadedComponent;
			if(ctrl != null)
			{
				ctrl.SubjectInUse = inUse;
				return;
			}

			if(_mSubjectInUsePropInfo != null)
			{
				try
				{
					_mSubjectInUsePropInfo.SetValue(this.ResultsControl, inUse, null);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, Properties.Resources.Unable_to_set_the_SubjectInUse_property_of_the_result_control);
				}
			}
		}

		/// <summary>
		/// Overrides for minimum and maximum sizes of the form.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if(!this.ResultsControl.MinimumSize.IsEmpty)
			{
				// Size minus ClientSize is the border and title bar. For example, a 308x305 form
				// with a 292x266 client area adds 16x39 to the control's minimum.
				this.MinimumSize = this.Size - this.ClientSize + this.ResultsControl.MinimumSize;
			}
			if(!this.ResultsControl.MaximumSize.IsEmpty)
			{
				this.MaximumSize = this.Size - this.ClientSize + this.ResultsControl.MaximumSize;
			}

			// Docking happens after the limits are set, so the control follows every later resize
			// of the form.
			this.ResultsControl.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloatingResultsForm));
			this.SuspendLayout();
			// 
			// FloatingResultsForm
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("FloatingResults")));
			this.Name = "FloatingResultsForm";
			this.Text = "FloatingResultsForm";
			this.ResumeLayout(false);
		}
		#endregion
		#region private fields
        private PropertyInfo _mShowToolTipsPropInfo;
        private PropertyInfo _mSubjectInUsePropInfo;
        private PropertyInfo _mSubjectPropInfo;
        private IContainer components;
        #endregion

        
    }
}
