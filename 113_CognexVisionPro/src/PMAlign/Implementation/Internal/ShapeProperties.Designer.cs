namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public class ShapeProperties : System.Windows.Forms.Form
    {
        private Cognex.VisionPro.ICogShapeModel _subject;
        private bool _subjectChanging;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

            private System.Windows.Forms.GroupBox groupBoxPolarity;
            private System.Windows.Forms.Label lblWeight;
            private System.Windows.Forms.Panel panelShapeProperties;
            private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            private System.Windows.Forms.Panel panel1;
            private System.Windows.Forms.RadioButton rbPolPositive;
            private System.Windows.Forms.RadioButton rbPolUndefined;
            private System.Windows.Forms.RadioButton rbPolNegative;
            private System.Windows.Forms.NumericUpDown numWeight;

        public ShapeProperties()
        {
            InitializeComponent();

            LoadLocalizedControlCaptions();
        }

        /// <summary>
        /// Gets or sets the ICogShapeModel object to be displayed and edited.
        /// </summary>
        public Cognex.VisionPro.ICogShapeModel Subject
        {
            set
            {
                string prevShapeType = "";
                if (_subject != null)
                {
                    prevShapeType = _subject.Shape.GetType().Name;
                }
                _subject = value;
                bool sameTypeShape = false;
                if (prevShapeType != "" && _subject != null)
                {
                    sameTypeShape = _subject.Shape.GetType().Name == prevShapeType;
                }

                _subjectChanging = true;// don't set feature's weight when weight is updated in numWeight
                RefreshContent(sameTypeShape);
                _subjectChanging = false;
            }
        }

        /// <summary>
        /// Load localized strings in the control here.
        /// </summary>
        private void LoadLocalizedControlCaptions()
        {
            groupBoxPolarity.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiesPolarity");
            // load polarity radiobutton
            rbPolNegative.Text =  Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonNegative");
            rbPolUndefined.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonUndefined");
            rbPolPositive.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonPositive");
            lblWeight.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertieslblWeight");
        }

        private void RefreshContent(bool sameTypeShape)
        {
            if (_subject == null)
            {
                // disable controls
                EnableCogPropertyControls(false);
                return;
            }

            panelShapeProperties.ResumeLayout(false);
            string shapeTypeText = _subject.Shape.GetType().Name;

            //reset the title
            this.Text = shapeTypeText.Substring(3);

            // set icon                
            if (shapeTypeText == typeof(Cognex.VisionPro.CogCircle).Name)
            {
                this.Icon = Properties.Resources.CogCircle;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogEllipse).Name)
            {
                this.Icon = Properties.Resources.CogEllipse;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogEllipticalArc).Name)
            {
                this.Icon = Properties.Resources.CogEllipticalArc;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogLineSegment).Name)
            {
                this.Icon = Properties.Resources.CogLineSegment;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogPolygon).Name)
            {
                this.Icon = Properties.Resources.CogPolygon;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogRectangle).Name)
            {
                this.Icon = Properties.Resources.CogRectangle;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogRectangleAffine).Name)
            {
                this.Icon = Properties.Resources.CogRectangleAffine;
            }
            else if (shapeTypeText == typeof(Cognex.VisionPro.CogGeneralContour).Name)
            {
                this.Icon = Properties.Resources.CogGeneralContour;
            }

            //refresh the shape polarity radiobutton and Weight edit box
            refreshPolarityAndWeight();
            // display the shape editor
            if (sameTypeShape == false)
            {
                Cognex.VisionPro.CogShapeEditControlBaseV2 newShapeEdit = null;
                if (shapeTypeText == typeof(Cognex.VisionPro.CogCircle).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogCircleEditV2();
                    ((Cognex.VisionPro.CogCircleEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogCircle)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogEllipse).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogEllipseEditV2();
                    ((Cognex.VisionPro.CogEllipseEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogEllipse)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogEllipticalArc).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogEllipticalArcEditV2();
                    ((Cognex.VisionPro.CogEllipticalArcEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogEllipticalArc)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogLineSegment).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogLineSegmentEditV2();
                    ((Cognex.VisionPro.CogLineSegmentEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogLineSegment)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogPolygon).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogPolygonEditV2();
                    ((Cognex.VisionPro.CogPolygonEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogPolygon)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogRectangle).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogRectangleEditV2();
                    ((Cognex.VisionPro.CogRectangleEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogRectangle)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogRectangleAffine).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogRectangleAffineEditV2();
                    ((Cognex.VisionPro.CogRectangleAffineEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogRectangleAffine)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogGeneralContour).Name)
                {
                    newShapeEdit = new Cognex.VisionPro.CogGeneralContourEditV2();
                    ((Cognex.VisionPro.CogGeneralContourEditV2)newShapeEdit).Subject = (Cognex.VisionPro.CogGeneralContour)_subject.Shape;
                    ((Cognex.VisionPro.CogGeneralContourEditV2)newShapeEdit).SegmentSelectionChanged += ShapeProperties_SegmentSelectionChanged;
                }

                if (newShapeEdit != null)
                {
                    newShapeEdit.HideSelectedSpaceName = true;
                    newShapeEdit.HideFitInImage = true;
                    newShapeEdit.Width = 227;
                    newShapeEdit.Height -= 54; // 54 <- fixed number determined by looking at Shape Property Form Display
                }

                Cognex.VisionPro.CogShapeEditControlBaseV2 oldShapeEdit = (panelShapeProperties.Controls.Count > 0) ? (panelShapeProperties.Controls[0] as Cognex.VisionPro.CogShapeEditControlBaseV2) : null;
                panelShapeProperties.Controls.Clear();
                if (oldShapeEdit != null)
                {
                    if (oldShapeEdit is Cognex.VisionPro.CogGeneralContourEditV2)
                    {
                        ((Cognex.VisionPro.CogGeneralContourEditV2)oldShapeEdit).SegmentSelectionChanged -= ShapeProperties_SegmentSelectionChanged;
                    }
                    oldShapeEdit.Dispose();
                }
                panelShapeProperties.Controls.Add(newShapeEdit);
                // enable controls
                EnableCogPropertyControls(true);
            }
            else
            {
                // update ShapeEdit
                Cognex.VisionPro.CogShapeEditControlBaseV2 currentShapeEdit = (panelShapeProperties.Controls[0] as Cognex.VisionPro.CogShapeEditControlBaseV2);

                if (shapeTypeText == typeof(Cognex.VisionPro.CogCircle).Name)
                {
                    ((Cognex.VisionPro.CogCircleEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogCircle)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogEllipse).Name)
                {
                    ((Cognex.VisionPro.CogEllipseEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogEllipse)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogEllipticalArc).Name)
                {
                    ((Cognex.VisionPro.CogEllipticalArcEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogEllipticalArc)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogLineSegment).Name)
                {
                    ((Cognex.VisionPro.CogLineSegmentEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogLineSegment)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogPolygon).Name)
                {
                    ((Cognex.VisionPro.CogPolygonEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogPolygon)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogRectangle).Name)
                {
                    ((Cognex.VisionPro.CogRectangleEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogRectangle)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogRectangleAffine).Name)
                {
                    ((Cognex.VisionPro.CogRectangleAffineEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogRectangleAffine)_subject.Shape;
                }
                else if (shapeTypeText == typeof(Cognex.VisionPro.CogGeneralContour).Name)
                {
                    ((Cognex.VisionPro.CogGeneralContourEditV2)currentShapeEdit).Subject = (Cognex.VisionPro.CogGeneralContour)_subject.Shape;
                }
            }

            //resume layout
            panelShapeProperties.ResumeLayout(true);
        }

        /// <summary>
        ///  a selected segment index in a general countour shape was changed by user
        /// </summary>
        private void ShapeProperties_SegmentSelectionChanged()
        {
            _subjectChanging = true; // don't set feature's weight when weight is updated in numWeight
            refreshPolarityAndWeight();
            _subjectChanging = false;
        }

        /// <summary>
        ///  refreshes shape polarity(radiobuttons) and Weight(edit box) for the current shapemodel
        /// </summary>
        private void refreshPolarityAndWeight()
        {
            // refresh polarity now
            Cognex.VisionPro.CogShapeModelPolarityConstants polarity = getShapePolarity();
            if (polarity == Cognex.VisionPro.CogShapeModelPolarityConstants.BrightOnDark)
            {
                rbPolNegative.Checked = true;
            }
            if (polarity == Cognex.VisionPro.CogShapeModelPolarityConstants.Unknown)
            {
                rbPolUndefined.Checked = true;
            }
            if (polarity == Cognex.VisionPro.CogShapeModelPolarityConstants.DarkOnBright)
            {
                rbPolPositive.Checked = true;
            }

            // depending on Closed attribute of shape or segment (general contour) type, 
            // modify polarity option names accordingly
            if (isClosedShape(_subject) == false)
            {
                rbPolNegative.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonNegative");
                rbPolUndefined.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonUndefined");
                rbPolPositive.Text =  Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonPositive");
            }
            else
            {
                rbPolNegative.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonBrightOnDark");
                rbPolUndefined.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonUndefined0");
                rbPolPositive.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiescogRadioButtonDarkOnBright");
            }

            groupBoxPolarity.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiesPolarity");
            if (_subject.Shape.GetType() == typeof(Cognex.VisionPro.CogGeneralContour)) // general contour
            {
                groupBoxPolarity.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertiesSegmentPolarity");
            }

            // refresh Weight edit box now
            numWeight.Value = System.Convert.ToDecimal(getWeight());
            lblWeight.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertieslblWeight");
            if (_subject.Shape.GetType() == typeof(Cognex.VisionPro.CogGeneralContour)) // general contour
            {
                lblWeight.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkShapePropertieslblSegmentWeight");
            }
        }

        /// <summary>
        /// check whether a model shape is closed or not
        /// </summary>
        /// <param name="shapeModel"></param>
        /// <returns></returns>
        private bool isClosedShape(Cognex.VisionPro.ICogShapeModel shapeModel)
        {
            if (shapeModel == null)
            {
                return false;
            }

            Cognex.VisionPro.ICogRegion shape = shapeModel.Shape as Cognex.VisionPro.ICogRegion;
            if (shape != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// updates Shape group items(ShapePropertyPage, GroupBoxPolarity, numWeight) enabled state
        /// </summary>
        /// <param name="enabled"></param>
        private void EnableCogPropertyControls(bool enabled)
        {
            panelShapeProperties.ResumeLayout(false);

            panelShapeProperties.Enabled = enabled;
            if (enabled == false)
            {
                panelShapeProperties.Controls.Clear();
            }

            groupBoxPolarity.Enabled = enabled;
            numWeight.Enabled = enabled;

            //resume layout
            panelShapeProperties.ResumeLayout(true);
        }

        /// <summary>
        /// negative polarity radio button handler
        /// </summary>        
        private void rbPolNegative_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbPolNegative.Checked)
            {
                setShapePolarity(Cognex.VisionPro.CogShapeModelPolarityConstants.BrightOnDark);
            }
        }

        /// <summary>
        /// undefined polarity radio button handler
        /// </summary>        
        private void rbPolUndefined_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbPolUndefined.Checked)
            {
                setShapePolarity(Cognex.VisionPro.CogShapeModelPolarityConstants.Unknown);
            }
        }

        /// <summary>
        /// positive polarity radio button handler
        /// </summary>        
        private void rbPolPositive_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbPolPositive.Checked)
            {
                setShapePolarity(Cognex.VisionPro.CogShapeModelPolarityConstants.DarkOnBright);
            }
        }

        /// <summary>
        /// set the shape polarity --(used for setting polarity to (1  dark on bright),(-1 bright on dark), (0 undefined) 
        /// it will set the polarity of the selected fragment if the fragment has sub features like general contour there can be subfeatures
        /// and it will set the polarity of the shape if the shape doesn't have subfeatures like ellipse there is no subfeatures
        /// </summary>
        /// <param name="polarity"></param>
        private void setShapePolarity(Cognex.VisionPro.CogShapeModelPolarityConstants polarity)
        {
            // disable setting polarity when updating from a ShapeModel
            if (_subjectChanging)
                return;

            if (_subject != null)
            {
                if (HasSubFeatures(_subject) == true)//general contour
                {
                    int selectedShapeIndex = SelectedFeatureIndex(_subject);
                    if (selectedShapeIndex > -1)
                    {
                        Cognex.VisionPro.ICogModelFeatureIterator selectedIterator = _subject.CreateSubFeatureIterator(selectedShapeIndex);

                        if (_subject.Polarity == Cognex.VisionPro.CogShapeModelPolarityConstants.Unknown)
                        {
                            // need to hardcode the parent shape's polarity to CogShapeModelPolarityConstants.DarkOnBright,
                            // and move the polarity to the selected child iterator,other child iterators are hold to their own polarities
                            Cognex.VisionPro.ICogModelFeatureIterator enumerator = _subject.CreateSubFeatureIterator(0);
                            while (enumerator.IsEnd == false)
                            {
                                if (enumerator.Position != selectedIterator.Position)
                                {
                                    enumerator.Polarity = enumerator.GetEffectivePolarity();
                                }

                                enumerator.MoveToNext();
                            }

                            selectedIterator.Polarity = polarity;
                            _subject.Polarity = Cognex.VisionPro.CogShapeModelPolarityConstants.DarkOnBright;
                        }
                        else
                        {
                            // move the polarity to the selected child iterator, so you don't need to
                            // set the feature's polarity
                            selectedIterator.Polarity = (Cognex.VisionPro.CogShapeModelPolarityConstants)((int)polarity / (int)_subject.Polarity);
                        }
                    }
                }
                else // regular shape
                {
                    _subject.Polarity = polarity;
                }
            }
        }

        /// <summary>
        /// get the shape polarity it will return the subfeatures polarity if the shape has subfeatures otherwise
        /// returns the shapemodel polarity
        /// </summary>
        /// <returns></returns>
        private Cognex.VisionPro.CogShapeModelPolarityConstants getShapePolarity()
        {
            if (_subject == null)
            {
                return Cognex.VisionPro.CogShapeModelPolarityConstants.Unknown;
            }

            Cognex.VisionPro.CogShapeModelPolarityConstants polarity = Cognex.VisionPro.CogShapeModelPolarityConstants.Unknown;

            if (HasSubFeatures(_subject) == true)//general contour
            {
                int selectedShapeIndex = SelectedFeatureIndex(_subject);
                if (selectedShapeIndex == -1)
                {
                    polarity = Cognex.VisionPro.CogShapeModelPolarityConstants.Unknown;
                }
                else
                {
                    Cognex.VisionPro.ICogModelFeatureIterator enumerator = _subject.CreateSubFeatureIterator(selectedShapeIndex);
                    polarity = enumerator.GetEffectivePolarity();
                }
            }
            else
            {
                polarity = _subject.Polarity;
            }
            
            return polarity;
        }

        /// <summary>
        /// check whether a pattern shape has any subfeatures 
        /// </summary>
        /// <param name="shapeModel"></param>
        /// <returns></returns>
        private bool HasSubFeatures(Cognex.VisionPro.ICogShapeModel shapeModel)
        {
            if (shapeModel == null)
            {
                return false;
            }

            Cognex.VisionPro.ICogModelFeatureIterator enumerator = shapeModel.CreateSubFeatureIterator(0);
            if (enumerator != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// return the currently selected feature index,implementation specific to shapes
        /// if no feature is selected ,return -1 for parent feature, otherwise the iterator's fragment index
        /// </summary>
        /// <param name="shapeModel"></param>
        /// <returns></returns>
        private int SelectedFeatureIndex(Cognex.VisionPro.ICogShapeModel shapeModel)
        {
            if (shapeModel == null)
            {
                return -1;
            }

            if (HasSubFeatures(shapeModel))
            {
                if (shapeModel.Shape.GetType() == typeof(Cognex.VisionPro.CogGeneralContour))
                {
                    return (HighlightSegment((shapeModel.Shape as Cognex.VisionPro.CogGeneralContour)));
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// sets the first segment (if no segment was previously selected) of the general contour 
        /// as the current highlighted segment
        /// </summary>
        /// <param name="contour"></param>
        /// <returns></returns>
        private int HighlightSegment(Cognex.VisionPro.CogGeneralContour contour)
        {
			if (contour == null)
				{
					return -1;
				}
				if (contour.HighlightIndex == -1)
				{
					contour.HighlightIndex = 0;
				}
				return contour.HighlightIndex;
        }

        /// <summary>
        /// value of Weight Edit box was changed, set the new weight the shape
        /// </summary>
        private void numWeight_ValueChanged(object sender, System.EventArgs e)
        {
            setWeight((double)numWeight.Value);
        }

        /// <summary>
        /// set the weight of the shape selected it will set the weight of subfeatures if it's a general contour 
        /// that has subfeatures otherwise it will set the shapemodel weight 
        /// </summary>
        /// <param name="newWeight"></param>
        private void setWeight(double newWeight)
        {
            // return when value is changed due to update from ShapeModel
            if (_subjectChanging == true)
                return;

            if (_subject != null)
            {
                if (HasSubFeatures(_subject) == true)//general contour
                {
                    int selectedShapeIndex = SelectedFeatureIndex(_subject);
                    if (selectedShapeIndex > -1)
                    {
                        Cognex.VisionPro.ICogModelFeatureIterator selectedIterator = _subject.CreateSubFeatureIterator(selectedShapeIndex);

                        if (System.Math.Abs(_subject.Weight) < 1e-10)
                        {
                            // need to hardcode the parent shape's Weight to 1,
                            // and move the Weight to the selected child iterator,other child iterators are hold to their own Weights
                            Cognex.VisionPro.ICogModelFeatureIterator enumerator = _subject.CreateSubFeatureIterator(0);
                            while (enumerator.IsEnd == false)
                            {
                                if (enumerator.Position != selectedIterator.Position)
                                {
                                    enumerator.Weight = enumerator.GetEffectiveWeight();
                                }
                                enumerator.MoveToNext();
                            }
                            selectedIterator.Weight = newWeight;
                            _subject.Weight = 1;
                        }
                        else
                        {
                            // move the Weight to the selected child iterator
                            selectedIterator.Weight = newWeight / _subject.Weight;
                        }
                    }
                }
                else // regular shape
                {
                    _subject.Weight = newWeight;
                }
            }
        }

        /// <summary>
        /// get the weight of the shape if the shape has subfeatures it will return the subfeature weight 
        /// </summary>
        /// <returns></returns>
        private double getWeight()
        {
            if (_subject == null)
            {
                return -1;
            }

            double weight = 0;

            if (HasSubFeatures(_subject) == true)//general contour
            {
                int selectedShapeIndex = SelectedFeatureIndex(_subject);
                if (selectedShapeIndex == -1)
                {
                    weight = 0;
                }
                else
                {
                    Cognex.VisionPro.ICogModelFeatureIterator enumerator = _subject.CreateSubFeatureIterator(selectedShapeIndex);
                    weight = enumerator.GetEffectiveWeight();
                }
            }
            else
            {
                weight = _subject.Weight;
            }
            
            return weight;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxPolarity = new System.Windows.Forms.GroupBox();
            this.lblWeight = new System.Windows.Forms.Label();
            this.panelShapeProperties = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbPolNegative = new System.Windows.Forms.RadioButton();
            this.rbPolUndefined = new System.Windows.Forms.RadioButton();
            this.rbPolPositive = new System.Windows.Forms.RadioButton();
            this.numWeight = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPolarity.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPolarity
            // 
            this.groupBoxPolarity.Controls.Add(this.rbPolPositive);
            this.groupBoxPolarity.Controls.Add(this.rbPolUndefined);
            this.groupBoxPolarity.Controls.Add(this.rbPolNegative);
            this.groupBoxPolarity.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPolarity.Name = "groupBoxPolarity";
            this.groupBoxPolarity.Size = new System.Drawing.Size(227, 89);
            this.groupBoxPolarity.TabIndex = 1;
            this.groupBoxPolarity.TabStop = false;
            this.groupBoxPolarity.Text = "~Polarity";
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Location = new System.Drawing.Point(0, 7);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(51, 13);
            this.lblWeight.TabIndex = 2;
            this.lblWeight.Text = "~Weight:";
            // 
            // panelShapeProperties
            // 
            this.panelShapeProperties.AutoSize = true;
            this.panelShapeProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelShapeProperties.Location = new System.Drawing.Point(0, 0);
            this.panelShapeProperties.Margin = new System.Windows.Forms.Padding(0);
            this.panelShapeProperties.Name = "panelShapeProperties";
            this.panelShapeProperties.Size = new System.Drawing.Size(0, 0);
            this.panelShapeProperties.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.groupBoxPolarity, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelShapeProperties, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(233, 135);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.Controls.Add(this.numWeight);
            this.panel1.Controls.Add(this.lblWeight);
            this.panel1.Location = new System.Drawing.Point(3, 98);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 32);
            this.panel1.TabIndex = 2;
            // 
            // rbPolNegative
            // 
            this.rbPolNegative.Location = new System.Drawing.Point(6, 17);
            this.rbPolNegative.Name = "rbPolNegative";
            this.rbPolNegative.Size = new System.Drawing.Size(215, 24);
            this.rbPolNegative.TabIndex = 3;
            this.rbPolNegative.TabStop = true;
            this.rbPolNegative.Text = "~Negative";
            this.rbPolNegative.UseVisualStyleBackColor = true;
            this.rbPolNegative.CheckedChanged += rbPolNegative_CheckedChanged;
            // 
            // rbPolUndefined
            // 
            this.rbPolUndefined.Location = new System.Drawing.Point(6, 40);
            this.rbPolUndefined.Name = "rbPolUndefined";
            this.rbPolUndefined.Size = new System.Drawing.Size(215, 24);
            this.rbPolUndefined.TabIndex = 4;
            this.rbPolUndefined.TabStop = true;
            this.rbPolUndefined.Text = "~Undefined";
            this.rbPolUndefined.UseVisualStyleBackColor = true;
            this.rbPolUndefined.CheckedChanged += rbPolUndefined_CheckedChanged;
            // 
            // rbPolPositive
            // 
            this.rbPolPositive.Location = new System.Drawing.Point(6, 63);
            this.rbPolPositive.Name = "rbPolPositive";
            this.rbPolPositive.Size = new System.Drawing.Size(215, 24);
            this.rbPolPositive.TabIndex = 5;
            this.rbPolPositive.TabStop = true;
            this.rbPolPositive.Text = "~Positive";
            this.rbPolPositive.UseVisualStyleBackColor = true;
            this.rbPolPositive.CheckedChanged += rbPolPositive_CheckedChanged;
            // 
            // numWeight
            // 
            this.numWeight.DecimalPlaces = 1;
            this.numWeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numWeight.Location = new System.Drawing.Point(101, 5);
            this.numWeight.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numWeight.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.numWeight.Name = "numWeight";
            this.numWeight.Size = new System.Drawing.Size(120, 20);
            this.numWeight.TabIndex = 4;
            this.numWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWeight.ValueChanged += numWeight_ValueChanged;
            // 
            // ShapeProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(256, 160);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ShapeProperties";
            this.Text = "~ShapeProperties";
            this.groupBoxPolarity.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
