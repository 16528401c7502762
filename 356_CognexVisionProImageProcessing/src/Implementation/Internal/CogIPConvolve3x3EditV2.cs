/*
 * Provides a Windows Forms edit control for a 3x3 convolution operator. Nine numeric boxes laid
 * out as the kernel grid edit the kernel values, and nine radio buttons choose the kernel origin.
 * The controls bind by property path through mPropertyProvider to a private wrapper rather than to
 * the operator itself. The wrapper exposes KernelValue0 to KernelValue8 and KernelOrigin, forwards
 * them to the operator's getters and setters, and re-raises the operator's Changed events with its
 * own flags. Setting the subject replaces the wrapper, and the old wrapper is disposed first so
 * its handler leaves the old operator.
 */
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.ComponentModel;

	using Cognex.VisionPro;
	using Cognex.VisionPro.Exceptions;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.ImageProcessing;

	
	[ToolboxItem (false)]
	public class CogIPConvolve3x3EditV2 : CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblWest;
		private System.Windows.Forms.Label lblNorth;
		private System.Windows.Forms.Label lblEast;
		private System.Windows.Forms.Label lblSouth;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.RadioButton radOrg8;
		private System.Windows.Forms.RadioButton radOrg7;
		private System.Windows.Forms.RadioButton radOrg6;
		private System.Windows.Forms.RadioButton radOrg5;
		private System.Windows.Forms.RadioButton radOrg4;
		private System.Windows.Forms.RadioButton radOrg3;
		private System.Windows.Forms.RadioButton radOrg2;
		private System.Windows.Forms.RadioButton radOrg1;
		private System.Windows.Forms.RadioButton radOrg;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo0;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo2;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo1;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo3;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo4;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo5;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo6;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo7;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numCo8;

		public CogIPConvolve3x3EditV2() : this(false, false)
		{
		}

		/// <summary>
		/// Passes false for subject-in-use to the base and applies the caller's value only after
		/// InitializeComponent and LocalizeStrings have built and labelled the bound controls.
		/// </summary>
		public CogIPConvolve3x3EditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			LocalizeStrings();
			this.SubjectInUse = subjectInUse;
		}
		
		/// <summary>
		/// Reads through the current wrapper, so it returns null when none is set. Setting it first
		/// disposes the old wrapper, which unhooks that wrapper from its operator's Changed event,
		/// and then wraps the new operator; null clears the subject.
		/// </summary>
		public CogIPOneImageConvolve3x3 Subject
		{
			get
			{
				if (InternalSubject != null)
				{
					return InternalSubject.Subject;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (InternalSubject != null)
				{
					InternalSubject.Dispose();
				}
				SetSubject((value != null) ? new CogKernelValueWrapper((CogIPOneImageConvolve3x3)value) : null);
			}
		}

		
		/// <summary>
		/// Does the same replacement as the Subject setter but through the base's initializing
		/// overload. The cast throws InvalidCastException for a non-null value that is not a
		/// CogIPOneImageConvolve3x3.
		/// </summary>
		public override void SetSubjectAndInitialize(object value)
		{
			if (InternalSubject != null)
			{
				InternalSubject.Dispose();
			}

			SetSubjectAndInitialize((value != null) ? new CogKernelValueWrapper((CogIPOneImageConvolve3x3)value) : null);
		}

		
		/// <summary>
		/// Casts whatever the base holds as the subject; in this class only CogKernelValueWrapper
		/// instances or null are passed to it.
		/// </summary>
		private CogKernelValueWrapper InternalSubject
		{
			get
			{
				return (CogKernelValueWrapper)GetSubject();
			}
		}

		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.ImageProcessing.Implementation.Resources.CogControlsResourceKeys), key);
		}

		private void SetToolTip(Control ctrl, string key)
		{
			this.mToolTips.SetToolTip(ctrl, LocalizeString(key));
		}

		/// <summary>
		/// Replaces the designer's placeholder label texts, which start with a tilde, with resource
		/// strings, and attaches a tooltip to every radio button and numeric box.
		/// </summary>
		private void LocalizeStrings()
		{
			lblSouth.Text = LocalizeString("RkIPOneImage1014");
			lblEast.Text = LocalizeString("RkIPOneImage1015");
			lblNorth.Text = LocalizeString("RkIPOneImage1016");
			lblWest.Text = LocalizeString("RkIPOneImage1018");

			lblDescription.Text = LocalizeString("RkIPOneImage1123");
			SetToolTip(radOrg, "RkIPOneImage1026");
			SetToolTip(radOrg1, "RkIPOneImage1027");
			SetToolTip(radOrg2, "RkIPOneImage1028");
			SetToolTip(radOrg3, "RkIPOneImage1029");
			SetToolTip(radOrg4, "RkIPOneImage1030");
			SetToolTip(radOrg5, "RkIPOneImage1031");
			SetToolTip(radOrg6, "RkIPOneImage1083");
			SetToolTip(radOrg7, "RkIPOneImage1084");
			SetToolTip(radOrg8, "RkIPOneImage1085");

			SetToolTip(numCo0, "RkIPOneImage1086");
			SetToolTip(numCo1, "RkIPOneImage1087");
			SetToolTip(numCo2, "RkIPOneImage1088");
			SetToolTip(numCo3, "RkIPOneImage1089");
			SetToolTip(numCo4, "RkIPOneImage1090");
			SetToolTip(numCo5, "RkIPOneImage1091");
			SetToolTip(numCo6, "RkIPOneImage1092");
			SetToolTip(numCo7, "RkIPOneImage1119");
			SetToolTip(numCo8, "RkIPOneImage1122");
		}

		#region Subject Properties Wrapper

		/// <summary>
		/// Gives the property-path bindings flat, per-cell properties over the operator's
		/// position-based kernel API and turns the operator's change notifications into this
		/// wrapper's own Changed events.
		/// </summary>
		private sealed class CogKernelValueWrapper : CogChangedEventBase, IDisposable
		{
			private readonly CogIPOneImageConvolve3x3 mSubject;

			/// <summary>
			/// Each wrapper property has one bit: SfKernelOrigin is 1, SfKernelValue0 is 2
			/// (1&lt;&lt;1) and SfKernelValue8 is 512 (1&lt;&lt;9), so the mask of all nine kernel
			/// values is 1022.
			/// </summary>
			private const long Sf0 = 1L;

			public const long SfKernelOrigin = Sf0;
			public const long SfKernelValue0 = Sf0 << 1;
			public const long SfKernelValue1 = Sf0 << 2;
			public const long SfKernelValue2 = Sf0 << 3;
			public const long SfKernelValue3 = Sf0 << 4;
			public const long SfKernelValue4 = Sf0 << 5;
			public const long SfKernelValue5 = Sf0 << 6;
			public const long SfKernelValue6 = Sf0 << 7;
			public const long SfKernelValue7 = Sf0 << 8;
			public const long SfKernelValue8 = Sf0 << 9;

			/// <summary>
			/// A null operator is accepted; the getters then return defaults (Center origin and 0
			/// values) and the setters do nothing.
			/// </summary>
			public CogKernelValueWrapper(CogIPOneImageConvolve3x3 convolveOp)
			{
				mSubject = convolveOp;
				if (mSubject != null) mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
			}

			public CogIPOneImageConvolve3x3 Subject
			{
				get
				{
					return mSubject;
				}
			}


			#region The Subject's Properties

			public CogIPOneImageConvolve3x3PositionConstants KernelOrigin
			{
				get
				{
					if (mSubject == null)
						return CogIPOneImageConvolve3x3PositionConstants.Center;
					else
						return mSubject.KernelOrigin;
				}
				// Writes only when the origin differs, so assigning the current origin leaves the
				// operator untouched.
				set
				{
					if (mSubject != null)
					{
						if (value != mSubject.KernelOrigin)
						{
							mSubject.KernelOrigin = value;
						}
					}
				}
			}

			/// <summary>
			/// KernelValue0 to KernelValue8 run row by row from NorthWest to SouthEast, and the
			/// numeric boxes numCo0 to numCo8 bound to them sit in the same 3x3 order on screen.
			/// </summary>
			public double KernelValue0
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.NorthWest);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.NorthWest, value);
				}
			}

			public double KernelValue1
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.North);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.North, value);
				}
			}

			public double KernelValue2
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.NorthEast);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.NorthEast, value);
				}
			}

			public double KernelValue3
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.West);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.West, value);
				}
			}

			public double KernelValue4
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.Center);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.Center, value);
				}
			}

			public double KernelValue5
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.East);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.East, value);
				}
			}

			public double KernelValue6
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.SouthWest);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.SouthWest, value);
				}
			}

			public double KernelValue7
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.South);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.South, value);
				}
			}

			public double KernelValue8
			{
				get
				{
					return GetKernelValue(CogIPOneImageConvolve3x3PositionConstants.SouthEast);
				}
				set
				{
					SetKernelValue(CogIPOneImageConvolve3x3PositionConstants.SouthEast, value);
				}
			}

			#region Event handling code

			/// <summary>
			/// Translates the operator's Changed flags into this wrapper's own flag bits and raises
			/// them inside a CogChangedEventSuspender scope.
			/// </summary>
			private void mSubject_Changed(object sender, CogChangedEventArgs e)
			{
				using (new CogChangedEventSuspender(this))
				{
					if ((e.StateFlags & SfKernelValue3) != 0)
						OnChanged(Sf0);

					if ((e.StateFlags & (SfKernelValue1|SfKernelValue2)) != 0)
						OnChanged(SfKernelValue0 | SfKernelValue1 | SfKernelValue2 | SfKernelValue3 | SfKernelValue4 | SfKernelValue5 | SfKernelValue6 | SfKernelValue7 | SfKernelValue8);
				}
			}

			#endregion
			#endregion

			/// <summary>
			/// These helpers keep the bindings working with no operator: reads give 0 and writes
			/// are dropped.
			/// </summary>
			private double GetKernelValue(CogIPOneImageConvolve3x3PositionConstants pos)
			{
				if (mSubject != null)
					return mSubject.GetKernelValue(pos);
				else
					return 0;
			}

			private void SetKernelValue(CogIPOneImageConvolve3x3PositionConstants pos, double value)
			{
				if (mSubject != null)
					mSubject.SetKernelValue(pos, value);
			}


			#region IDisposable Members


			/// <summary>
			/// Only unsubscribes from the operator; it does not dispose the operator itself.
			/// </summary>
			public void Dispose()
			{
				mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Disposes the current wrapper so the operator no longer holds a handler into this
		/// control, and then disposes the designer components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (InternalSubject != null)
				{
					InternalSubject.Dispose();
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each numeric box binds by path to one KernelValue property and steps by 0.01. All nine
		/// radio buttons bind to KernelOrigin and are told apart by SetValue 1 to 8 on radOrg1 to
		/// radOrg8, with none set on radOrg. Only radOrg shows the electric icon. Every bound
		/// control uses WriteStateWhileInUse.
		/// </summary>
		private void InitializeComponent()
		{
			this.numCo8 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo7 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo6 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo5 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo4 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo3 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo2 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numCo0 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.radOrg = new System.Windows.Forms.RadioButton();
			this.radOrg1 = new System.Windows.Forms.RadioButton();
			this.radOrg2 = new System.Windows.Forms.RadioButton();
			this.radOrg3 = new System.Windows.Forms.RadioButton();
			this.radOrg4 = new System.Windows.Forms.RadioButton();
			this.radOrg5 = new System.Windows.Forms.RadioButton();
			this.radOrg6 = new System.Windows.Forms.RadioButton();
			this.radOrg7 = new System.Windows.Forms.RadioButton();
			this.radOrg8 = new System.Windows.Forms.RadioButton();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblSouth = new System.Windows.Forms.Label();
			this.lblEast = new System.Windows.Forms.Label();
			this.lblNorth = new System.Windows.Forms.Label();
			this.lblWest = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// numCo8
			// 
			this.mElectricProvider.SetElectric(this.numCo8, true);
			this.numCo8.Increment = 0.01;
			this.numCo8.Location = new System.Drawing.Point(328, 133);
			this.numCo8.Name = "numCo8";
			this.mPropertyProvider.SetPath(this.numCo8, "KernelValue8");
			this.numCo8.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo8, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo8.TabIndex = 0;
			this.numCo8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo7
			// 
			this.mElectricProvider.SetElectric(this.numCo7, true);
			this.numCo7.Increment = 0.01;
			this.numCo7.Location = new System.Drawing.Point(199, 133);
			this.numCo7.Name = "numCo7";
			this.mPropertyProvider.SetPath(this.numCo7, "KernelValue7");
			this.numCo7.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo7, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo7.TabIndex = 0;
			this.numCo7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo6
			// 
			this.mElectricProvider.SetElectric(this.numCo6, true);
			this.numCo6.Increment = 0.01;
			this.numCo6.Location = new System.Drawing.Point(69, 133);
			this.numCo6.Name = "numCo6";
			this.mPropertyProvider.SetPath(this.numCo6, "KernelValue6");
			this.numCo6.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo6, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo6.TabIndex = 0;
			this.numCo6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo5
			// 
			this.mElectricProvider.SetElectric(this.numCo5, true);
			this.numCo5.Increment = 0.01;
			this.numCo5.Location = new System.Drawing.Point(328, 91);
			this.numCo5.Name = "numCo5";
			this.mPropertyProvider.SetPath(this.numCo5, "KernelValue5");
			this.numCo5.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo5, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo5.TabIndex = 0;
			this.numCo5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo4
			// 
			this.mElectricProvider.SetElectric(this.numCo4, true);
			this.numCo4.Increment = 0.01;
			this.numCo4.Location = new System.Drawing.Point(199, 91);
			this.numCo4.Name = "numCo4";
			this.mPropertyProvider.SetPath(this.numCo4, "KernelValue4");
			this.numCo4.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo4, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo4.TabIndex = 0;
			this.numCo4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo3
			// 
			this.mElectricProvider.SetElectric(this.numCo3, true);
			this.numCo3.Increment = 0.01;
			this.numCo3.Location = new System.Drawing.Point(69, 91);
			this.numCo3.Name = "numCo3";
			this.mPropertyProvider.SetPath(this.numCo3, "KernelValue3");
			this.numCo3.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo3, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo3.TabIndex = 0;
			this.numCo3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo1
			// 
			this.mElectricProvider.SetElectric(this.numCo1, true);
			this.numCo1.Increment = 0.01;
			this.numCo1.Location = new System.Drawing.Point(199, 49);
			this.numCo1.Name = "numCo1";
			this.mPropertyProvider.SetPath(this.numCo1, "KernelValue1");
			this.numCo1.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo1, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo1.TabIndex = 0;
			this.numCo1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo2
			// 
			this.mElectricProvider.SetElectric(this.numCo2, true);
			this.numCo2.Increment = 0.01;
			this.numCo2.Location = new System.Drawing.Point(328, 49);
			this.numCo2.Name = "numCo2";
			this.mPropertyProvider.SetPath(this.numCo2, "KernelValue2");
			this.numCo2.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo2, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo2.TabIndex = 0;
			this.numCo2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numCo0
			// 
			this.mElectricProvider.SetElectric(this.numCo0, true);
			this.numCo0.Increment = 0.01;
			this.numCo0.Location = new System.Drawing.Point(69, 49);
			this.numCo0.Name = "numCo0";
			this.mPropertyProvider.SetPath(this.numCo0, "KernelValue0");
			this.numCo0.Size = new System.Drawing.Size(96, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCo0, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.numCo0.TabIndex = 0;
			this.numCo0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// radOrg
			// 
			this.radOrg.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg, true);
			this.radOrg.Location = new System.Drawing.Point(44, 52);
			this.radOrg.Name = "radOrg";
			this.mPropertyProvider.SetPath(this.radOrg, "KernelOrigin");
			this.radOrg.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg.TabIndex = 0;
			this.radOrg.UseVisualStyleBackColor = true;
			// 
			// radOrg1
			// 
			this.radOrg1.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg1, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg1, true);
			this.radOrg1.Location = new System.Drawing.Point(175, 52);
			this.radOrg1.Name = "radOrg1";
			this.mPropertyProvider.SetPath(this.radOrg1, "KernelOrigin");
			this.radOrg1.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg1, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg1.TabIndex = 0;
			this.radOrg1.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg1, 1);
			// 
			// radOrg2
			// 
			this.radOrg2.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg2, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg2, true);
			this.radOrg2.Location = new System.Drawing.Point(304, 52);
			this.radOrg2.Name = "radOrg2";
			this.mPropertyProvider.SetPath(this.radOrg2, "KernelOrigin");
			this.radOrg2.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg2, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg2.TabIndex = 0;
			this.radOrg2.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg2, 2);
			// 
			// radOrg3
			// 
			this.radOrg3.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg3, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg3, true);
			this.radOrg3.Location = new System.Drawing.Point(44, 94);
			this.radOrg3.Name = "radOrg3";
			this.mPropertyProvider.SetPath(this.radOrg3, "KernelOrigin");
			this.radOrg3.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg3, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg3.TabIndex = 0;
			this.radOrg3.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg3, 3);
			// 
			// radOrg4
			// 
			this.radOrg4.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg4, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg4, true);
			this.radOrg4.Location = new System.Drawing.Point(175, 94);
			this.radOrg4.Name = "radOrg4";
			this.mPropertyProvider.SetPath(this.radOrg4, "KernelOrigin");
			this.radOrg4.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg4, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg4.TabIndex = 0;
			this.radOrg4.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg4, 4);
			// 
			// radOrg5
			// 
			this.radOrg5.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg5, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg5, true);
			this.radOrg5.Location = new System.Drawing.Point(304, 94);
			this.radOrg5.Name = "radOrg5";
			this.mPropertyProvider.SetPath(this.radOrg5, "KernelOrigin");
			this.radOrg5.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg5, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg5.TabIndex = 0;
			this.radOrg5.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg5, 5);
			// 
			// radOrg6
			// 
			this.radOrg6.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg6, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg6, true);
			this.radOrg6.Location = new System.Drawing.Point(44, 136);
			this.radOrg6.Name = "radOrg6";
			this.mPropertyProvider.SetPath(this.radOrg6, "KernelOrigin");
			this.radOrg6.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg6, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg6.TabIndex = 0;
			this.radOrg6.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg6, 6);
			// 
			// radOrg7
			// 
			this.radOrg7.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg7, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg7, true);
			this.radOrg7.Location = new System.Drawing.Point(175, 136);
			this.radOrg7.Name = "radOrg7";
			this.mPropertyProvider.SetPath(this.radOrg7, "KernelOrigin");
			this.radOrg7.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg7, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg7.TabIndex = 0;
			this.radOrg7.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg7, 7);
			// 
			// radOrg8
			// 
			this.radOrg8.AutoSize = true;
			this.mElectricProvider.SetElectric(this.radOrg8, true);
			this.mElectricProvider.SetElectricIconHidden(this.radOrg8, true);
			this.radOrg8.Location = new System.Drawing.Point(304, 136);
			this.radOrg8.Name = "radOrg8";
			this.mPropertyProvider.SetPath(this.radOrg8, "KernelOrigin");
			this.radOrg8.Size = new System.Drawing.Size(14, 13);
			this.mPropertyProvider.SetSubjectInUseMode(this.radOrg8, CogSubjectInUseModeConstants.WriteStateWhileInUse);
			this.radOrg8.TabIndex = 0;
			this.radOrg8.UseVisualStyleBackColor = true;
			this.mPropertyProvider.SetValue(this.radOrg8, 8);
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(7, 2);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(192, 13);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "~Radio button selects the kernel origin.";
			// 
			// lblSouth
			// 
			this.lblSouth.AutoSize = true;
			this.lblSouth.Location = new System.Drawing.Point(200, 163);
			this.lblSouth.Name = "lblSouth";
			this.lblSouth.Size = new System.Drawing.Size(42, 13);
			this.lblSouth.TabIndex = 0;
			this.lblSouth.Text = "~South";
			// 
			// lblEast
			// 
			this.lblEast.AutoSize = true;
			this.lblEast.Location = new System.Drawing.Point(430, 93);
			this.lblEast.Name = "lblEast";
			this.lblEast.Size = new System.Drawing.Size(35, 13);
			this.lblEast.TabIndex = 0;
			this.lblEast.Text = "~East";
			// 
			// lblNorth
			// 
			this.lblNorth.AutoSize = true;
			this.lblNorth.Location = new System.Drawing.Point(200, 26);
			this.lblNorth.Name = "lblNorth";
			this.lblNorth.Size = new System.Drawing.Size(40, 13);
			this.lblNorth.TabIndex = 0;
			this.lblNorth.Text = "~North";
			// 
			// lblWest
			// 
			this.lblWest.AutoSize = true;
			this.lblWest.Location = new System.Drawing.Point(1, 93);
			this.lblWest.Name = "lblWest";
			this.lblWest.Size = new System.Drawing.Size(39, 13);
			this.lblWest.TabIndex = 0;
			this.lblWest.Text = "~West";
			// 
			// CogIPConvolve3x3EditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblWest);
			this.Controls.Add(this.lblNorth);
			this.Controls.Add(this.lblEast);
			this.Controls.Add(this.lblSouth);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.radOrg8);
			this.Controls.Add(this.radOrg7);
			this.Controls.Add(this.radOrg6);
			this.Controls.Add(this.radOrg5);
			this.Controls.Add(this.radOrg4);
			this.Controls.Add(this.radOrg3);
			this.Controls.Add(this.radOrg2);
			this.Controls.Add(this.radOrg1);
			this.Controls.Add(this.radOrg);
			this.Controls.Add(this.numCo0);
			this.Controls.Add(this.numCo2);
			this.Controls.Add(this.numCo1);
			this.Controls.Add(this.numCo3);
			this.Controls.Add(this.numCo4);
			this.Controls.Add(this.numCo5);
			this.Controls.Add(this.numCo6);
			this.Controls.Add(this.numCo7);
			this.Controls.Add(this.numCo8);
			this.Name = "CogIPConvolve3x3EditV2";
			this.Size = new System.Drawing.Size(475, 184);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

}
