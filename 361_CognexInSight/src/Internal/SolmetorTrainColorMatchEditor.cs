/*
 * Mirrors the color models and library name of a train color match tool and forwards edits and
 * training to the sensor. Data is fetched lazily: reading a property whose cache is empty sends a
 * request. HandleColorToolDataMessage routes the replies by model id to the matching
 * SolmetorColorModel. Edits go out as formula text, through SendRunSingleRun in a dialog or
 * SendEvCommand with the cell location otherwise. List, data, sample and polygon traffic uses
 * binary custom protocol commands built by the nested command classes. CreateModel, DeleteModel
 * and InvalidateData mark the model list dirty so the next ColorModels read fetches it again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// <para>
    /// Represents a TrainColorMatch Tool
    /// </para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorTrainColorMatchEditor : SolmetorColorToolEditorBase
    {
        #region Public members

        /// <summary>
        /// ID of an invalid color model
        /// </summary>
        public const int INVALID_ID = -1;

        /// <summary>
        /// <para>
        /// Represents a color model in a TrainColorMatch tool.
        /// </para>
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public class SolmetorColorModel
        {
            #region Initialization

            /// <summary>
            /// Cached values from the last model-data reply. _name doubles as the loaded marker:
            /// null means the cache is stale, and the next getter sends a data request.
            /// </summary>
            string _name;
            float _red;
            float _blue;
            float _green;
            float _hue;
            float _saturation;
            float _intensity;
            float _lowerMatte;
            float _upperMatte;
            bool _enableMatte;

            /// <summary>
            /// One sample container per model. Every CreateColorSamples call returns this same
            /// instance, and HandleSampleData fills it in place.
            /// </summary>
            readonly SolmetorColorModelSamples _colorSamples = new SolmetorColorModelSamples();
            readonly SolmetorTrainColorMatchEditor _trainer;
            //ID for internal graph use
            //initialize to invalid ID
            readonly int _ID = INVALID_ID;
            /// <summary>
            /// Constructor - called internally by the editor
            /// </summary>
            /// <param name="trainer"></param>
            /// <param name="modelId"></param>
            internal SolmetorColorModel(
                SolmetorTrainColorMatchEditor trainer,
                int modelId)
            {
                this._trainer = trainer;
                this._ID = modelId;
                // A null name makes the first property read request the model data.
                this._name = null;
            }

            /// <summary>
            /// Reads a model-data reply body after the model id: an enable byte (nonzero is true),
            /// the lower and upper matte floats, then red, green, blue, hue, saturation and
            /// intensity floats, an int32 name length and the name. The read order must match the
            /// reply layout exactly. _name is set last, which marks the cache as loaded.
            /// </summary>
            internal void HandleModelData(IspReader br)
            {
                this._enableMatte = (0 != br.ReadByte());
                this._lowerMatte = br.ReadSingle();
                this._upperMatte = br.ReadSingle();
                this._red = br.ReadSingle();
                this._green = br.ReadSingle();
                this._blue = br.ReadSingle();
                this._hue = br.ReadSingle();
                this._saturation = br.ReadSingle();
                this._intensity = br.ReadSingle();
                int len = br.ReadInt32();
                this._name = br.ReadString(len);
            }

            internal void HandleSampleData(CustomProtocolResponse responseID, IspReader br)
            {
                if (null != this._colorSamples)
                {
                    this._colorSamples.HandleSampleData(responseID, br);
                }
            }
            #endregion

            /// <summary>
            /// The ID of the color model.
            /// </summary>
            public int Id
            {
                get { return this._ID; }
            }

            /// <summary>
            /// Gets / sets the model name.
            /// <para>
            /// Name must be unique within a color tool.
            /// </para>
            /// </summary>
            public string Name
            {
                get
                {
                    this.GetData();
                    return this._name;
                }
                set
                {
                    // Renaming to the cached name sends nothing; the comparison uses the cached
                    // field, not a fresh fetch.
                    if (this._name == value)
                    {
                        return;
                    }
                    // FindModel reads every model's Name, which can send a data request for each
                    // model whose cache is empty. If any model already has the new name,
                    // ArgumentException is raised before anything is sent.
                    SolmetorColorModel model = this._trainer.FindModel(value);
                    if (null != model)
                    {
                        throw new ArgumentException();
                    }
                    // The cached name is set only after the rename command has been sent.
                    this._trainer.SendModelRenameRequest(this.Id, value);
                    this._name = value;
                }
            }

            /// <summary>
            /// Gets / sets the upper matte line limit.
            /// </summary>
            public float UpperMatteLineLimit
            {
                get
                {
                    this.GetData();
                    return this._upperMatte;
                }
                set
                {
                    // The check uses the cached field directly. The other two parameters are read
                    // through their getters, which may fetch them first. Example: with the matte
                    // on and lower 0.2, setting 0.8 sends enable 1, lower 0.2 and upper 0.8.
                    if (value == this._upperMatte)
                    {
                        return;
                    }
                    this.SetColorParameters(this.EnableMatteLine, this.LowerMatteLineLimit, value);
                }
            }
            /// <summary>
            /// Gets / sets the lower matte line limit.
            /// </summary>
            public float LowerMatteLineLimit
            {
                get
                {
                    this.GetData();
                    return this._lowerMatte;
                }
                set
                {
                    if (value == this._lowerMatte)
                    {
                        return;
                    }
                    // Sends the whole matte triple, taking enable and upper from their getters, in
                    // the same way as the upper setter.
                    this.SetColorParameters(this.EnableMatteLine, value, this.UpperMatteLineLimit);
                }
            }

            /// <summary>
            /// Controls whether or not the matte line is used or ignored.
            /// </summary>
            public bool EnableMatteLine
            {
                get
                {
                    this.GetData();
                    return this._enableMatte;
                }
                set
                {
                    // The value is compared with the cached flag, then both limits are read
                    // through their getters and all three are sent together.
                    if (value == this._enableMatte)
                    {
                        return;
                    }
                    this.SetColorParameters(value, this.LowerMatteLineLimit, this.UpperMatteLineLimit);
                }
            }

            /// <summary>
            /// Sets the matte line - performs all operations as a single command.
            /// </summary>
            /// <param name="enable">Enable or disable the use of the matte line.</param>
            /// <param name="lowerLimit">Lower limit of the matte line.</param>
            /// <param name="upperLimit">Upper limit of the matte line.</param>
            public void SetMatteOptions(bool enable, float lowerLimit, float upperLimit)
            {
                // Unlike the property setters, this always sends, even when the values equal the
                // cache.
                this.SetColorParameters(enable, lowerLimit, upperLimit);
            }

            /// <summary>
            /// Gets the Red component of the color model.
            /// </summary>
            public float Red
            {
                // Read-only; the value changes only when a model-data reply is handled, and is
                // fetched first if the cache is stale.
                get
                {
                    this.GetData();
                    return this._red;
                }
            }
            /// <summary>
            /// Gets the Green component of the color model.
            /// </summary>
            public float Green
            {
                get
                {
                    this.GetData();
                    return this._green;
                }
            }
            /// <summary>
            /// Gets the Blue component of the color model.
            /// </summary>
            public float Blue
            {
                get
                {
                    this.GetData();
                    return this._blue;
                }
            }
            /// <summary>
            /// Gets the Hue component of the color model.
            /// </summary>
            public float Hue
            {
                get
                {
                    this.GetData();
                    return this._hue;
                }
            }
            /// <summary>
            /// Gets the Saturation component of the color model.
            /// </summary>
            public float Saturation
            {
                get
                {
                    this.GetData();
                    return this._saturation;
                }
            }
            /// <summary>
            /// Gets the intensity (gray scale value) of the color model.
            /// </summary>
            public float Intensity
            {
                get
                {
                    this.GetData();
                    return this._intensity;
                }
            }

            /// <summary>
            /// Creates the color match tool and populates the color sample.
            /// </summary>
            /// <param name="sampleSize">The number of color samples to create.</param>
            /// <returns>Returns the color sample.</returns>
            public SolmetorColorModelSamples CreateColorSamples(int sampleSize)
            {
                // Sends the sample request and returns at once. The returned object receives the
                // samples when the reply is handled.
                this._trainer.SendColorSampleRequest(this.Id, sampleSize);
                return this._colorSamples;
            }

            /// <summary>
            /// Trains the color match tool.
            /// </summary>
            /// <param name="region">The region in which to train.</param>
            public void Train(SolmetorGraphicRegion region)
            {
                // The region command goes out before the train command. Afterwards the cache is
                // cleared, so the next read fetches the trained values.
                this._trainer.SendSetTrainRegion(region);
                this._trainer.SendTrainCommand(this.Id);
                this.InvalidateModelData();
            }

            /// <summary>
            /// Trains the color match tool
            /// </summary>
            /// <param name="polygon">The region in which to train.</param>
            public void Train(SolmetorGraphicPolygon polygon)
            {
                // A polygon travels as binary custom protocol commands rather than formula text.
                this._trainer.SendSetTrainRegion(polygon);
                this._trainer.SendTrainCommand(this.Id);
                this.InvalidateModelData();
            }

            /// <summary>
            /// Trains the color match tool
            /// </summary>
            /// <param name="circle">The region around which to train.</param>
            public void Train(SolmetorGraphicCircle circle)
            {
                this._trainer.SendSetTrainRegion(circle);
                this._trainer.SendTrainCommand(this.Id);
                this.InvalidateModelData();
            }

            /// <summary>
            /// Trains the color match tool.
            /// </summary>
            /// <param name="annulus">The region around which to train.</param>
            public void Train(SolmetorGraphicAnnulus annulus)
            {
                this._trainer.SendSetTrainRegion(annulus);
                this._trainer.SendTrainCommand(this.Id);
                this.InvalidateModelData();
            }

            /// <summary>
            /// Trains the color match tool.
            /// </summary>
            /// <param name="point">The point around which to train.</param>
            public void Train(SolmetorGraphicPoint point)
            {
                this._trainer.SendSetTrainRegion(point);
                this._trainer.SendTrainCommand(this.Id);
                this.InvalidateModelData();
            }

            /// <summary>
            /// Clearing only _name is enough, because every getter goes through GetData, which
            /// checks _name.
            /// </summary>
            internal void InvalidateModelData()
            {
                this._name = null;
            }

            private void GetData()
            {
                // Sends nothing when the name is cached or there is no trainer; the getters then
                // return the cached values as they stand.
                if ((null == this._name) && (null != this._trainer))
                {
                    this._trainer.SendModelDataRequest(this.Id);
                }
            }

            private void SetColorParameters(bool enableMatteLine, float lowerMatte, float upperMatte)
            {
                // The cache below is updated whether or not there is a trainer to send the change.
                if (null != this._trainer)
                {
                    this._trainer.SendSetModelDataRequest(
                        this.Id,
                        enableMatteLine,
                        lowerMatte,
                        upperMatte
                    );
                }
                //set our cached data
                this._enableMatte = enableMatteLine;
                this._lowerMatte = lowerMatte;
                this._upperMatte = upperMatte;
            }
        }

        #endregion

        #region Private members


        /// <summary>
        /// Null means unknown. LibraryName requests the name, and HandleLibraryNameData fills it
        /// in.
        /// </summary>
        string mLibraryName;

        /// <summary>
        /// Payload-free request with zero length and nothing written; its reply is handled as
        /// MatchLibraryName.
        /// </summary>
        private class RequestLibraryNameCmd : SolmetorColorToolCustomProtocolCommand
        {
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.MatchGetLibraryName;
                }
            }
            public override int RequestDataLength
            {
                get
                {
                    return 0;
                }
            }
            public override void WriteRequestData(IspWriter bw)
            {
            }
            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Starts dirty so the first ColorModels read requests the list.
        /// </summary>
        bool mModelListDirty = true;
        /// <summary>
        /// Empty rather than null before the first list reply, so ColorModels returns an empty
        /// array and FindModel finds nothing until then.
        /// </summary>
        SolmetorColorModel[] mModels = new SolmetorColorModel[0];

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public SolmetorTrainColorMatchEditor()
            : base()
        {
        }

        /// <summary>
        /// Called by the base class when a new image is downloaded.
        /// </summary>
        public override void InvalidateData()
        {
            // Clears the library name as well, so both the model list and the name are fetched
            // again on their next read.
            this.InvalidateModelList();
            this.mLibraryName = null;
        }

        /// <summary>
        /// Returns the list of color models in the TrainColorMatch tool.
        /// Number of models is user configurable.
        /// </summary>
        public SolmetorColorModel[] ColorModels
        {
            get
            {
                // The returned array is mModels after the request has been sent; it changes only
                // when HandleModelList runs.
                if (this.ModelListDirty)
                {
                    this.SendModelListRequest();
                }
                return this.mModels;
            }
        }

        /// <summary>
        /// Gets / sets the name of the library.
        /// </summary>
        public string LibraryName
        {
            get
            {
                if (null == this.mLibraryName)
                {
                    this.SendGetLibraryNameRequest();
                }
                // If no reply has filled the name, an empty string is returned instead of null.
                return (null == this.mLibraryName) ? String.Empty : this.mLibraryName;
            }
            set
            {
                // The cache is cleared rather than set to the new value, so the next read fetches
                // the name the sensor reports.
                this.SendSetLibraryNameRequest(value);
                this.mLibraryName = null;
            }
        }

        /// <summary>
        /// <para>
        /// Creates a color match tool model and assigns the given name.
        /// </para>
        /// </summary>
        /// <param name="modelName">Name of the color model to be created.</param>
        public SolmetorColorModel CreateModel(string modelName)
        {
            // Duplicate names are refused before anything is sent. FindModel may send data
            // requests for models whose names are not cached.
            SolmetorColorModel m = this.FindModel(modelName);
            if (null != m)
            {
                throw new ArgumentException();
            }
            this.SendCreateModelRequest(modelName);
            // InvalidateData marks the list dirty and clears the library name before the list is
            // requested again.
            this.InvalidateData();
            this.SendModelListRequest();
            // Returns null when the current list holds no model with that name, for example when
            // the list reply has not yet been handled.
            return this.FindModel(modelName);
        }

        /// <summary>
        /// Deletes the color tool model with the specified ID.
        /// </summary>
        /// <param name="modelID">Model to be deleted.</param>
        public void DeleteModel(int modelID)
        {
            // There is no local check that the id exists. The deleted model stays in mModels until
            // the next list reply replaces the array.
            this.SendDeleteModelRequest(modelID);
            this.InvalidateModelList();
        }

        /// <summary>
        /// Linear search by name; reading Name on each model may send a model-data request.
        /// </summary>
        private SolmetorColorModel FindModel(string name)
        {
            foreach (SolmetorColorModel m in this.mModels)
            {
                if (m.Name == name)
                {
                    return m;
                }
            }
            return null;
        }
        /// <summary>
        /// Routes replies by id without touching any cached model data.
        /// </summary>
        private SolmetorColorModel FindModel(int Id)
        {
            foreach (SolmetorColorModel m in this.mModels)
            {
                if (m.Id == Id)
                {
                    return m;
                }
            }
            return null;
        }
        private void InvalidateModelList()
        {
            this.mModelListDirty = true;
        }

        private bool ModelListDirty
        {
            get
            {
                return this.mModelListDirty;
            }
        }

        private void SendGetLibraryNameRequest()
        {
            this.SendCommand(new RequestLibraryNameCmd());
        }

        private void SendSetLibraryNameRequest(string name)
        {
            if (this.InDialog)
            {
                // InvariantCulture keeps the number formatting the same on every machine culture.
                // In a dialog the cell argument is 0 and the text runs through SendRunSingleRun.
                // Otherwise the editor's cell location is used and the text goes to SendEvCommand.
                // The other formula-sending methods below follow the same split.
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorRenameLibrary(0,\"{0}\")",
                    name
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorRenameLibrary({0},\"{1}\")",
                    this.CellLocation.ToString(),
                    name
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendModelListRequest()
        {
            this.SendCommand(new RequestModelListCmd());
        }

        private void SendModelDataRequest(int modelID)
        {
            this.SendCommand(new RequestModelDataCmd(modelID));
        }

        private void SendCreateModelRequest(string name)
        {
            if (this.InDialog)
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorCreateModel(0,\"{0}\")",
                    name
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorCreateModel({0},\"{1}\")",
                    this.CellLocation.ToString(),
                    name
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendDeleteModelRequest(int modelID)
        {
            if (this.InDialog)
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorDeleteModel(0,{0})",
                    modelID);
                // Example: deleting model 4 in a dialog sends MatchColorDeleteModel(0,4).
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorDeleteModel({0},{1})",
                    this.CellLocation.ToString(),
                    modelID);
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendModelRenameRequest(int modelID, string name)
        {
            if (this.InDialog)
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorRenameModel(0,{0},\"{1}\")",
                    modelID, name);
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorRenameModel({0},{1},\"{2}\")",
                    this.CellLocation.ToString(),
                    modelID, name);
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendColorSampleRequest(int modelID, int sampleSize)
        {
            this.SendCommand(new RequestColorSampleCmd(modelID, sampleSize));
        }

        private void SendSetModelDataRequest(int modelID, bool enableMatteLine, float lowerMatte, float upperMatte)
        {
            if (this.InDialog)
            {
                // Matte limits are sent with two decimals while the cache keeps the full value.
                // Example: model 2, matte on, limits 0.456 and 0.9 gives
                // MatchColorSetModel(0,2,1,0.46,0.90).
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetModel(0,{0},{1},{2:f2},{3:f2})",
                    modelID, enableMatteLine ? 1 : 0, lowerMatte, upperMatte
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetModel({0},{1},{2},{3:f2},{4:f2})",
                    this.CellLocation.ToString(),
                    modelID, enableMatteLine ? 1 : 0, lowerMatte, upperMatte
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendSetTrainRegion(SolmetorGraphicRegion region)
        {
            if (this.InDialog)
            {
                // Six values, each with two decimals: the row and column of the region's location,
                // then height, width, angle and curve, in that order.
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainRegion(0,{0:f2},{1:f2},{2:f2},{3:f2},{4:f2},{5:f2})",
                    region.Location.Row, region.Location.Column,
                    region.Height, region.Width,
                    region.Angle, region.Curve
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainRegion({0},{1:f2},{2:f2},{3:f2},{4:f2},{5:f2},{6:f2})",
                    this.CellLocation.ToString(),
                    region.Location.Row, region.Location.Column,
                    region.Height, region.Width,
                    region.Angle, region.Curve
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendSetTrainRegion(SolmetorGraphicPoint point)
        {
            if (this.InDialog)
            {
                // Only the row and column of the point are sent.
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainPoint(0,{0:f2},{1:f2})",
                    point.Location.Row, point.Location.Column
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainPoint({0},{1:f2},{2:f2})",
                    this.CellLocation.ToString(),
                    point.Location.Row, point.Location.Column
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendSetTrainRegion(SolmetorGraphicCircle circle)
        {
            if (this.InDialog)
            {
                // Sends the center row, center column and radius, each with two decimals.
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainCircle(0,{0:f2},{1:f2},{2:f2})",
                    circle.Center.Row, circle.Center.Column, circle.Radius
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainCircle({0},{1:f2},{2:f2},{3:f2})",
                    this.CellLocation.ToString(),
                    circle.Center.Row, circle.Center.Column, circle.Radius
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendSetTrainRegion(SolmetorGraphicAnnulus annulus)
        {
            if (this.InDialog)
            {
                // Sends the center row, center column, inner radius and outer radius, in that
                // order.
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainAnnulus(0,{0:f2},{1:f2},{2:f2},{3:f2})",
                    annulus.Center.Row, annulus.Center.Column,
                    annulus.InnerRadius, annulus.OuterRadius
                );
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorSetTrainAnnulus({0},{1:f2},{2:f2},{3:f2},{4:f2})",
                    this.CellLocation.ToString(),
                    annulus.Center.Row, annulus.Center.Column,
                    annulus.InnerRadius, annulus.OuterRadius
                );
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void SendSetTrainRegion(SolmetorGraphicPolygon polygon)
        {
            //we need to send this as a custom protocol command because the
            //formulae spreadsheet cannot contain enough point data.
            this.SendCommand(new SetTrainingPolygon(polygon));
            //# of commands to send for point data
            const int maxPointsPerCmd = 250;
            // Ceiling division of the point count by the chunk size. Example: 600 points gives 2
            // with a remainder of 100, so there are 3 chunks starting at 0, 250 and 500, and the
            // last carries 100 points. Exactly 500 points gives 2 chunks, and 0 points sends only
            // the header command.
            int cnt = polygon.PointCount / maxPointsPerCmd;
            if (0 != (polygon.PointCount % maxPointsPerCmd))
            {
                ++cnt;
            }
            for (int i = 0; i < cnt; ++i)
            {
                // Each chunk asks for 250 points; SetTrainingPolygonPoints trims the last chunk to
                // the points that remain.
                this.SendCommand(new SetTrainingPolygonPoints(polygon, i * maxPointsPerCmd, maxPointsPerCmd));
            }
        }

        private void SendTrainCommand(int modelID)
        {
            if (this.InDialog)
            {
                // Takes the model id. The Train overloads call this right after sending the
                // region.
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorTrain(0,{0})", modelID);
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "MatchColorTrain({0},{1})",
                    this.CellLocation.ToString(),
                    modelID);
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }

        private void HandleLibraryNameData(IspReader br)
        {
            // Reply body: an int32 length, then the name string.
            int len = br.ReadInt32();
            this.mLibraryName = br.ReadString(len);
        }
        private void HandleModelList(IspReader br)
        {
            // Reply layout: an int32 count, then one int32 id per model. Known ids keep their
            // object, so callers holding a SolmetorColorModel see later updates; ids missing from
            // the reply drop out of the array.
            int cnt = br.ReadInt32();
            List<SolmetorColorModel> models = new List<SolmetorColorModel>();
            for (int i = 0; i < cnt; ++i)
            {
                int modelId = br.ReadInt32();
                SolmetorColorModel model = this.FindModel(modelId);
                if (null == model)
                {
                    model = new SolmetorColorModel(this, modelId);
                }
                else
                {
                    // Existing models have their cache cleared, so their data is fetched again on
                    // the next read.
                    model.InvalidateModelData();
                }
                models.Add(model);
            }
            this.mModels = models.ToArray();
            // The flag is cleared only after the whole array has been built and stored.
            this.mModelListDirty = false;
        }

        private void HandleModelData(IspReader br)
        {
            // The reply starts with the model id. For an unknown id the rest of the body is left
            // unread.
            int modelId = br.ReadInt32();
            SolmetorColorModel model = this.FindModel(modelId);
            if (null == model)
            {
                return;
            }
            model.HandleModelData(br);
        }

        private void HandleSampleData(CustomProtocolResponse responseID, IspReader br)
        {
            // Same routing as HandleModelData, but the response id is passed on to the model's
            // sample container.
            int modelId = br.ReadInt32();
            SolmetorColorModel model = this.FindModel(modelId);
            if (null == model)
            {
                return;
            }
            model.HandleSampleData(responseID, br);
        }

        /// <summary>
        /// Matching Tool Response handler
        /// </summary>
        /// <param name="responseID"></param>
        /// <param name="br"></param>
        /// <param name="MessageVersion"></param>
        protected internal override void HandleColorToolDataMessage(
            CustomProtocolResponse responseID,
            IspReader br,
            int MessageVersion)
        {
            // Only version 1 is handled. Other versions are traced and ignored, leaving any dirty
            // flag or null cache as it was.
            if (MessageVersion != 1)
            {
                Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got unexpected version of ColorToolData!!");
                return;
            }
            switch (responseID)
            {
                case CustomProtocolResponse.MatchModelList:
                    Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got TrainMatchColor Model List");
                    this.HandleModelList(br);
                    break;
                case CustomProtocolResponse.MatchModelData:
                    Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got TrainMatchColor Group Data");
                    this.HandleModelData(br);
                    break;
                case CustomProtocolResponse.MatchMatteLineColorSamples:
                    Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got Color Sample Data");
                    this.HandleSampleData(responseID, br);
                    break;
                case CustomProtocolResponse.MatchLibraryName:
                    this.HandleLibraryNameData(br);
                    break;
                default:
                    Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got unexpected ColorToolData data!!");
                    break;
            }
        }

        /// <summary>
        /// No payload; the reply is handled as MatchModelList.
        /// </summary>
        private class RequestModelListCmd : SolmetorColorToolCustomProtocolCommand
        {
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.MatchGetModelList;
                }
            }
            public override int RequestDataLength
            {
                get
                {
                    return 0;
                }
            }
            public override void WriteRequestData(IspWriter bw)
            {
                //do nothing
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }
        }

        private class RequestModelDataCmd : SolmetorColorToolCustomProtocolCommand
        {
            readonly int _modelID = INVALID_ID;
            public RequestModelDataCmd(int modelID)
            {
                this._modelID = modelID;
            }
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.MatchGetModelData;
                }
            }
            public override int RequestDataLength
            {
                get
                {
                    // One int32 model id, matching the single Write in WriteRequestData.
                    return 4;
                }
            }
            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._modelID);
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }
        }

        private class RequestColorSampleCmd : SolmetorColorToolCustomProtocolCommand
        {
            /// <summary>
            /// Number of samples to request, passed through as given.
            /// </summary>
            readonly int _sampleSize;
            readonly int _modelID = INVALID_ID;
            public RequestColorSampleCmd(int modelID, int sampleSize)
            {
                this._modelID = modelID;
                this._sampleSize = sampleSize;
            }
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.MatchGetColorSamples;
                }
            }
            public override int RequestDataLength
            {
                get
                {
                    // Two int32 values, the model id then the sample size, in the order
                    // WriteRequestData writes them.
                    return 4 + 4;
                }
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }
            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._modelID);
                bw.Write(this._sampleSize);
            }
        }

        /// <summary>
        /// Header of a polygon upload: sub-command byte 0 followed by the total point count. It
        /// reports WaitForColorDataMsg false, unlike the request commands.
        /// </summary>
        private class SetTrainingPolygon : SolmetorColorToolCustomProtocolCommand
        {
            readonly SolmetorGraphicPolygon _polygon;

            public SetTrainingPolygon(SolmetorGraphicPolygon polygon)
            {
                this._polygon = polygon;
            }
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.MatchSetTrainingPolygon;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    //command + point count
                    return 1 + 4;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                // Sub-command 0 marks the header; the point chunks use 1.
                bw.Write((byte)0);
                bw.Write((UInt32)this._polygon.PointCount);
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// One chunk of polygon points. It uses the same request id as the header, told apart by
        /// sub-command byte 1.
        /// </summary>
        private class SetTrainingPolygonPoints : SolmetorColorToolCustomProtocolCommand
        {
            readonly int _firstPoint;
            readonly int _count;
            readonly SolmetorGraphicPolygon _polygon;

            public SetTrainingPolygonPoints(SolmetorGraphicPolygon polygon, int firstPoint, int count)
            {
                this._polygon = polygon;
                this._firstPoint = firstPoint;
                this._count = count;
            }
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.MatchSetTrainingPolygon;
                }
            }

            /// <summary>
            /// Must equal the bytes WriteRequestData writes: 1 sub-command byte, 4 for the first
            /// index, 4 for the count and 8 per point, counting 4 each for row and column. Example:
            /// 100 points give 1+4+4+800 = 809.
            /// </summary>
            public override int RequestDataLength
            {
                get
                {
                    //calculate how many points we're actually going to send
                    int cnt = Math.Min(this._polygon.PointCount - this._firstPoint, this._count);
                    //command
                    int bytes = 1;
                    //first point
                    bytes += 4;
                    //point count
                    bytes += 4;
                    //points
                    bytes += (cnt * 2 * 4);
                    return bytes;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                // Uses the same trimmed count as RequestDataLength. A first index past the end
                // gives a negative count and nothing is written; a count of zero still writes the
                // chunk header.
                int cnt = Math.Min(this._polygon.PointCount - this._firstPoint, this._count);
                if (0 > cnt)
                {
                    return;
                }
                bw.Write((byte)1);
                bw.Write(this._firstPoint);
                bw.Write((UInt32)cnt);
                // Writes cnt points from the first index, row before column.
                for (int i = this._firstPoint; i < (cnt + this._firstPoint); ++i)
                {
                    SolmetorImageLocation loc = this._polygon.GetPoint(i);
                    bw.Write(loc.Row);
                    bw.Write(loc.Column);
                }
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }
        }
    }
}
