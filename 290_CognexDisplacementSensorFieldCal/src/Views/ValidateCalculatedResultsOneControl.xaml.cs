// System
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

// using statements for calibration device
using Cognex.DisplacementSensorFieldCalibrator.Models;

// using statements for results control device
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.FieldCalibrationApplication.Core;
using Cognex.DisplacementSensorFieldCalibrator.UserControls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// Interaction logic for ValidateCalculatedResultsOneControl.xaml
    /// </summary>
    public partial class ValidateCalculatedResultsOneControl
    {
        /// <summary>
        /// Taken from the XAML display control during setup; it stays null when that setup is
        /// skipped, and the update method then returns early.
        /// </summary>
        private ICog3DDisplayV2 display;

        public ValidateCalculatedResultsOneControl()
        {
            this.InitializeComponent();
            // When this flag is set, the 3D display is never wired up or filled, so the view shows
            // an empty display.
            if (!SystemConfig.Instance.ValidationToolNoSubobjectExceptionCaught) //initializing the components with SystemDataNotCreated Error Handling
            {
                this.InitializeCognexComponents();
            }
        }

        #region Cognex's methods

        private void InitializeCognexComponents()
        {
            this.display = this.cogDisplayValidate3D.Display3D;
            this.UpdateRunDisplayMelded();
        }

        private void UpdateRunDisplayMelded()
        {
            // Both melded images are needed; if either is missing, the display is left as it was,
            // not even cleared.
            if (FieldCalibrationApi.Instance.ImageGenerationMeldedRangeImage == null || FieldCalibrationApi.Instance.ImageGenerationMeldedGreyImage == null)
            {
                return;
            }

            if (this.display == null)
            {
                return;
            }

            this.display.Clear();
            // The grey image is expanded before it is paired with the range image in one graphic,
            // and its grey overlay is then hidden.
            var image = ImageHandler.ExpandPixelMap(FieldCalibrationApi.Instance.ImageGenerationMeldedGreyImage);
            var image2 = FieldCalibrationApi.Instance.ImageGenerationMeldedRangeImage;
            Cog3DRangeImageGraphic displayImage = new Cog3DRangeImageGraphic(image2, image);
            displayImage.ShowGreyImage = false;
            // Drawing is turned off while graphics are added so the display is not redrawn after
            // every add; ResetView at the end refits the view to everything added.
            this.display.EnableDrawing = false;
            this.display.Add(displayImage, "__default");
            var displayBox = GraphicHandler.DrawImageCog3DBoxGraphic(image2);
            // The bounding box is attached as a child of the range-image graphic.
            this.display.Add(displayBox, displayImage, "__default");


            // Both nested collections are flattened in the same order, so position i in the id
            // list is taken to pair with position i in the feature list.
            var valSubobjectIdsList = FieldCalibrationApi.Instance.ValidationSubobjectIds.SelectMany(n => n).ToList();
            var valPhys3dFeaturesList = FieldCalibrationApi.Instance.ValidationPhys3DFeatures.SelectMany(n => n).ToList();

            // GroupBy keeps groups in first-seen order, so ids [3, 5, 3, 7] become [3, 5, 7].
            List<int> valSubobjectIdsRemoveDuplicatesList = valSubobjectIdsList.GroupBy(test => test).Select(grp => grp.First()).ToList();

            List<List<List<double>>> valPhys3dFeaturesListFittedToSubobjectIdsRemoveDuplicatesList = new List<List<List<double>>>();
            for (int j = 0; j < valSubobjectIdsRemoveDuplicatesList.Count; j++)
            {
                // IndexOf finds the first occurrence, so each id keeps the features from its first
                // appearance; in the example, 3, 5 and 7 map to positions 0, 1 and 3.
                int getIndexInList = valSubobjectIdsList.IndexOf(valSubobjectIdsRemoveDuplicatesList[j]);
                valPhys3dFeaturesListFittedToSubobjectIdsRemoveDuplicatesList.Add(valPhys3dFeaturesList[getIndexInList]);
            }
            // One sphere is built for each distinct subobject's features, and the labels below use
            // the same deduplicated lists, so markers and labels line up.
            List<Cog3DGeometryGraphicBase> featureMarkers = GraphicHandler.DrawFeatureCog3DSphere(valPhys3dFeaturesListFittedToSubobjectIdsRemoveDuplicatesList).ToList();
            this.addFeatureMarkersToDisplay(featureMarkers, displayImage);

            List<Tuple<int, List<double>, bool, double>> subobjectLabels = GraphicHandler.GetSubobject3DLabelData(valSubobjectIdsRemoveDuplicatesList, valPhys3dFeaturesListFittedToSubobjectIdsRemoveDuplicatesList);
            this.addLabels(subobjectLabels, displayImage);

            this.display.EnableDrawing = true;
            this.display.ResetView();
        }

        /// <summary>
        /// Markers are attached to the given image graphic under the "detectedFeatures" name;
        /// drawing is set back to true on exit whatever the caller had set, so the display can
        /// redraw before the labels are added.
        /// </summary>
        private void addFeatureMarkersToDisplay(List<Cog3DGeometryGraphicBase> featureMarkers, Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            this.display.EnableDrawing = false;
            foreach (var markerGraphic in featureMarkers)
            {
                this.display.Add(markerGraphic, visionDataGraphic, "detectedFeatures");
            }

            this.display.EnableDrawing = true;
        }

        private void addLabels(List<Tuple<int, List<double>, bool, double>> subobjectLabels, Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            // Label3DHelper turns each (id, position, flag, value) tuple into label graphics,
            // which are attached under "detectedLabels" and likewise leave drawing enabled.
            List<Cog3DGeometryGraphicBase> labelGraphics = Label3DHelper.GetLabelGraphics(subobjectLabels);
            this.display.EnableDrawing = false;
            foreach (var labelGraphic in labelGraphics)
            {
                this.display.Add(labelGraphic, visionDataGraphic, "detectedLabels");
            }

            this.display.EnableDrawing = true;
        }


        #endregion
    }
}
