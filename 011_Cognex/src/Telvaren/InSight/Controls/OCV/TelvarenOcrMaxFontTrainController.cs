/*
 * Runs an editor for training an OCR font bound to one spreadsheet cell on a connected sensor. It
 * starts a single-cell edit session on the sensor and loads the font's character results and
 * trained data. The trained characters are shown as a tree of label nodes, each holding its
 * individual instance nodes. View callbacks for selection, relabel, delete, training, auto-tune
 * and live mode change the font through OcrMaxFont, and the edit paths then call RebuildModelTree
 * so the tree and region image are re-queried. Selection fields are reset on each selection change
 * and read by the relabel and delete handlers. OnClose ends the session once, with either OK or
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.InSight.Controls.OCRMax;
using Cognex.Telvaren.InSight.Controls.OCV;
using Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Extensions;
using Cognex.InSight.Internal;
using Cognex.InSight.Net;

using Strings = Cognex.Telvaren.InSight.Strings;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
	class TelvarenOcrMaxFontTrainController
	{
        /// <summary>
        /// Each tree node stores its tag under this key. A label node holds the first
        /// OcrMaxFont.Character with that label, and an instance node holds a
        /// TelvarenOcrMaxCharacterInstance. OnSelectedFontModelChanged tells the two apart by the
        /// tag's type.
        /// </summary>
        public const string TelvarenOcrMaxNodeTagKey = "TelvarenOcrMaxNodeTag";
        private readonly ITelvarenOcrMaxFontTrainerView _view;

        private SolmetorCell _fontTrainingCell;
        private SolmetorInSight _inSight;
        private TelvarenInSightSystem _services;
        private OcrMaxFont _ocrMaxFont;
        private TelvarenOcvNode _rootNode;

        private TelvarenOcvNode _selectedNode;
        /// <summary>
        /// Label of the current selection. It is reset to '0' on every selection change and fills
        /// the relabel prompt and its default text.
        /// </summary>
        private char _selectedCharacter = '0';
        /// <summary>
        /// Set only when a label node is selected. The instance field below is set only for an
        /// instance node, so at most one of the two is non-null.
        /// </summary>
        private OcrMaxFont.Character _selectedCharacterModel;
        private TelvarenOcrMaxCharacterInstance _selectedCharacterInstance;
        /// <summary>
        /// True for any selected node other than the root. The relabel and delete requests return
        /// early while it is false.
        /// </summary>
        private bool _characterIsSelected;
        /// <summary>
        /// Text typed by the user for modes 0 and 1. Its length must equal the number of character
        /// results before Train is enabled.
        /// </summary>
        private string _trainingString = string.Empty;
        /// <summary>
        /// Chooses the path in OnTrainCharactersRequest: 0 and 1 train from the training string,
        /// and 2 opens a separate screen and ignores the string.
        /// </summary>
        private int _trainingMode;
        private bool _inLiveMode;
        /// <summary>
        /// Set in OnClose's finally block, so a repeated close call does nothing.
        /// </summary>
        private bool _alreadyClosed;

        /// <summary>
        /// Format string whose {0} receives the selected character's label.
        /// </summary>
        private readonly string OcrMaxRelabelCharacterPrompt = Strings.ChooseANewLabelFor0;

        /// <summary>
        /// Event that is raised when the edit is complete.
        /// </summary>
        public event EventHandler EditComplete;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorIspClient IspClient
        {
            // Taken from the sensor service resolved in the constructor. Every session command
            // (init, OK, cancel, graphics) goes through this client.
            get { return _inSight.GetInternalIsp(); }
        }

        public SolmetorCell FontTrainingCell
        {
            get { return _fontTrainingCell; }
        }

        /// <summary>
        /// Initialize queries the font at once, so the font is created and linked to the sensor
        /// first.
        /// </summary>
        public TelvarenOcrMaxFontTrainController(ITelvarenOcrMaxFontTrainerView view, TelvarenInSightSystem inSight, SolmetorCell fontTrainingCell)
		{
            _services = inSight;
            _view = view;
            _inSight = _services.GetService(typeof(SolmetorInSight)) as SolmetorInSight;
            _ocrMaxFont = new OcrMaxFont();
            _ocrMaxFont.InSight = _inSight;
            Initialize(fontTrainingCell);
        }

        #region Fiels

        /// <summary>
        /// Builds the root node named after the font and sets enable flags. It then replays
        /// training mode 0 and an empty selection so every view flag has a value before the first
        /// tree is shown. Auto-tune is enabled only on sensor version 4.9.0 or later.
        /// </summary>
        private void InitializeGui()
        {
            string fontName = _ocrMaxFont.Name;

            _rootNode = new TelvarenOcvNode(Strings.DefaultOcvFontName);
            _rootNode.Text = fontName;

            _view.DeleteCharacterEnabled = false;
            _view.TrainingModeSelectionEnabled = TrainingEnabled;
            _view.AutoTuneEnabled = _inSight.Sensor.Version.CompareTo(4, 9, 0) >= 0;

            OnTrainingModeChanged(0);
            OnSelectedFontModelChanged(null);

            RebuildModelTree();
        }

        /// <summary>
        /// True only when the last results query returned at least one character. With none there
        /// is nothing to label or train.
        /// </summary>
        private bool TrainingEnabled
        {
            get { return _ocrMaxFont.Results.CharactersResults.Length > 0; }
        }

        /// <summary>
        /// Re-queries trained data, then groups characters by label. Example: trained characters A,
        /// B, A give node "A" with children "A:1" and "A:2", then node "B" with "B:1". It ends by
        /// handing the tree to the view and refreshing the region image, so every edit path that
        /// calls it also updates the image.
        /// </summary>
        private void RebuildModelTree()
        {
            _ocrMaxFont.QueryTrainedData(true);

            _rootNode.Nodes.Clear();
            Dictionary<char, List<OcrMaxFont.Character>> modelsByLabel = new Dictionary<char, List<OcrMaxFont.Character>>();
            for (int index = 0; index < _ocrMaxFont.CharacterCount; index++)
            {
                OcrMaxFont.Character model = _ocrMaxFont.GetCharacter(index);
                char label = model.Label;
                List<OcrMaxFont.Character> models;
                if (modelsByLabel.TryGetValue(label, out models))
                    models.Add(model);
                else
                {
                    modelsByLabel[label] = models = new List<OcrMaxFont.Character>();
                    models.Add(model);
                }
            }
            // Dictionary gives no key order, so labels are sorted by character value to keep the
            // tree order stable.
            char[] charactersByLabel = modelsByLabel.Keys.ToArray();
            Array.Sort(charactersByLabel);
            foreach (char c in charactersByLabel)
            {
                TelvarenOcvNode node = new TelvarenOcvNode(c.ToString());
                // The label node's tag is the first character in font index order for that label.
                // Relabel and delete on this node use only its Label to find the whole group.
                node[TelvarenOcrMaxNodeTagKey] = modelsByLabel[c][0];
                _rootNode.Nodes.Add(node);

                // Numbering restarts at 1 for every label and follows the font's index order.
                int instanceIndex = 1;
                foreach (OcrMaxFont.Character character in modelsByLabel[c])
                {
                    TelvarenOcrMaxCharacterInstance instance = new TelvarenOcrMaxCharacterInstance(character);
                    TelvarenOcvNode instanceNode = new TelvarenOcvNode(string.Format("{0}:{1}", character.Label, instanceIndex++));
                    instanceNode[TelvarenOcrMaxNodeTagKey] = instance;
                    node.Nodes.Add(instanceNode);
                }
            }
            _view.SetModelTree(_rootNode);
            RefreshOcrRegion();
        }

        /// <summary>
        /// A fresh image view is made each call. The view gets null whenever no image can be
        /// produced, such as on an older sensor or when there are no results.
        /// </summary>
        private void RefreshOcrRegion()
        {
            TelvarenImageView ocrRegion = new TelvarenImageView((ITelvarenNamedItem)null);
            // Graphics display is switched on so the region and segment components attached to the
            // image are drawn.
            ocrRegion.ShowGraphicsProperty.Value = true;
            ITelvarenImage inspectionRegionImage = CreateImageForUnwrappedInspectionRegion();
            if (inspectionRegionImage == null)
                _view.OcrRegion = null;
            else
            {
                ocrRegion.Image = inspectionRegionImage;
                _view.OcrRegion = ocrRegion;
            }
        }

        private void SignalEditComplete(EventArgs e)
        {
            if (EditComplete != null)
                EditComplete(this, e);
        }

        private void SignalEditComplete()
        {
            SignalEditComplete(EventArgs.Empty);
        }

        /// <summary>
        /// Relabels every trained character that shares the selected label, not only the tagged
        /// one. Only the first character of the input is used, so "XY" relabels to 'X'. It does
        /// nothing without a selected model or when the input is empty.
        /// </summary>
        private void RelabelCharacterModel(string newValue)
        {
            if (_selectedCharacterModel == null || string.IsNullOrEmpty(newValue))
                return;

            foreach (OcrMaxFont.Character model in _ocrMaxFont.FindCharacter(_selectedCharacterModel.Label))
                _ocrMaxFont.SetCharacterLabel(model, newValue[0]);
            RebuildModelTree();
        }

        /// <summary>
        /// Changes only the single wrapped character; others with the same label keep it.
        /// </summary>
        private void RelabelCharacterInstance(string newValue)
        {
            if (_selectedCharacterInstance == null || string.IsNullOrEmpty(newValue))
                return;

            _ocrMaxFont.SetCharacterLabel(_selectedCharacterInstance.Character, newValue[0]);
            RebuildModelTree();
        }

        /// <summary>
        /// Reached only when an instance is selected, because OnDeleteCharacterRequest checks that
        /// first.
        /// </summary>
        private void DeleteCharacterInstance()
        {
            _ocrMaxFont.DeleteCharacter(_selectedCharacterInstance.Character);
            RebuildModelTree();
        }

        /// <summary>
        /// Removes every character whose label matches the selected label node.
        /// </summary>
        private void DeleteCharacterModel()
        {
            _ocrMaxFont.DeleteCharacters(_ocrMaxFont.FindCharacter(_selectedCharacterModel.Label));
            RebuildModelTree();
        }

        private void DeleteAllCharacters()
        {
            _ocrMaxFont.ClearFont();
            RebuildModelTree();
        }

        /// <summary>
        /// The screen appears only if the view's services supply a screen container; otherwise the
        /// request does nothing. The tree is rebuilt only when the screen closes with Ok.
        /// </summary>
        private void ShowSelectedCharacterTrainerScreen()
        {
            TelvarenOcrMaxSelectedCharactersTrainerScreen screen = new TelvarenOcrMaxSelectedCharactersTrainerScreen(_ocrMaxFont);
            ITelvarenScreenContainerProvider provider = _view.Services.GetService(typeof(ITelvarenScreenContainerProvider)) as ITelvarenScreenContainerProvider;
            if (provider != null)
            {
                provider.ScreenContainer.ShowScreen(screen, result => 
                                            {
                                                if (result == TelvarenDialogResult.Ok)
                                                {
                                                    RebuildModelTree();
                                                }
                                            });
            }
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Sends the single-cell init for the cell's location and expression, then points the font
        /// at location (-1,-1), the same location OnClose uses for its graphics request. It then
        /// queries results and builds the GUI. Any exception is logged, not rethrown.
        /// </summary>
        public void Initialize(SolmetorCell fontTrainingCell)
        {
            try
            {
                _fontTrainingCell = fontTrainingCell;

                IspClient.SendRunSingleInit(fontTrainingCell.Location, fontTrainingCell.Expression);

                _ocrMaxFont.CellLocation = new SolmetorCellLocation(-1, -1);
                _ocrMaxFont.QueryResults(false);
                InitializeGui();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("Initialize", ex);
            }
        }

        /// <summary>
        /// Selecting the root counts as no selection. A Character tag selects a whole label group,
        /// and a wrapper tag selects one instance. A node with any other tag leaves both null but
        /// still enables delete and relabel.
        /// </summary>
        public void OnSelectedFontModelChanged(TelvarenOcvNode selectedNode)
        {
            _selectedNode = (selectedNode == _rootNode) ? null : selectedNode;
            _selectedCharacter = '0';
            _selectedCharacterModel = null;
            _selectedCharacterInstance = null;
            if (_selectedNode != null)
            {
                object tag = _selectedNode[TelvarenOcrMaxNodeTagKey];
                if (tag is OcrMaxFont.Character)
                {
                    _selectedCharacterModel = tag as OcrMaxFont.Character;
                    _selectedCharacter = _selectedCharacterModel.Label;
                }
                else if (tag is TelvarenOcrMaxCharacterInstance)
                {
                    _selectedCharacterInstance = tag as TelvarenOcrMaxCharacterInstance;
                    _selectedCharacter = _selectedCharacterInstance.Character.Label;
                }
            }

            _characterIsSelected = (_selectedNode != null);
            _view.DeleteCharacterEnabled = _characterIsSelected;
            _view.RelabelEnabled = _characterIsSelected;
        }

        private ITelvarenImage CreateImageForUnwrappedInspectionRegion()
        {
            return CreateImageForUnwrappedInspectionRegion(_ocrMaxFont);
        }

        /// <summary>
        /// Returns null when the sensor is older than 4.9.0 or there are no character results.
        /// Otherwise it converts the unwrapped region image and attaches the region outline and
        /// segment graphics as components. Exceptions are swallowed, and the method returns
        /// whatever was built: null if conversion failed, or an image with only part of its
        /// graphics.
        /// </summary>
        public static ITelvarenImage CreateImageForUnwrappedInspectionRegion(OcrMaxFont ocrMaxFont)
        {
            ITelvarenImage inspectionRegionImage = null;
            try
            {
                if (ocrMaxFont.InSight.Sensor.Version.CompareTo(4, 9, 0) < 0 ||
                    ocrMaxFont.Results.CharactersResults.Length < 1)
                    return null;

                OcrMaxFont.UnwrappedInspectionRegionData unwrappedInspectionRegionData = ocrMaxFont.GetUnwrappedInspectionRegion();
                inspectionRegionImage = unwrappedInspectionRegionData.Image.ToTelvarenImage();

                var region = unwrappedInspectionRegionData.InspectionRegion.ToTelvarenGraphic(null, null) as ITelvarenComponent;
                var graphics = unwrappedInspectionRegionData.Segments.ToTelvarenGraphics(null, null);

                inspectionRegionImage.Components.Add(region);
                foreach (var graph in graphics)
                {
                    // Only graphics that are components can be added to the image's component
                    // list.
                    if (graph is ITelvarenComponent)
                        inspectionRegionImage.Components.Add(graph as ITelvarenComponent);
                }
            }
            catch (Exception)
            {
            }
            return inspectionRegionImage;
        }

        /// <summary>
        /// Opens text entry with the result count and the current region image. The validator
        /// rejects any other length with InvalidTrainStringLength; with 5 results the text must be
        /// exactly 5 characters. On Ok it stores the text and enables Train unless the mode is 2.
        /// </summary>
        public void OnEditTrainingStringRequest()
        {
            _view.ShowTextEntry(_trainingString, Strings.OcvEnterFontText,
                                _ocrMaxFont.Results.CharactersResults.Length,
                                (result, text) =>
                                    {
                                        try
                                        {
                                            if (result == TelvarenDialogResult.Ok)
                                            {
                                                _trainingString = text;
                                                _view.TrainingText = text;
                                                _view.TrainingEnabled = (_trainingString.Length == _ocrMaxFont.Results.CharactersResults.Length) && (_trainingMode != 2);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            TelvarenApplication.LogCriticalException("AskUserToRelabel", ex);
                                        }
                                    },
                                text =>
                                    {
                                        if (text.Length != _ocrMaxFont.Results.CharactersResults.Length)
                                            return Strings.InvalidTrainStringLength;
                                        return null;
                                    },
                                CreateImageForUnwrappedInspectionRegion());
        }

        /// <summary>
        /// The prompt and default text use the current label, with length argument 1. If an
        /// instance is selected, only that instance is relabeled; otherwise the whole label group
        /// is. EditComplete fires even when the dialog is cancelled.
        /// </summary>
        public void OnRelabelCharacterInstanceRequest()
        {
            if (!_characterIsSelected)
                return;

            string prompt = string.Format(OcrMaxRelabelCharacterPrompt, _selectedCharacter);
            _view.ShowTextEntry(_selectedCharacter.ToString(), prompt, 1,
                               (result, text) =>
                                   {
                                       try
                                       {
                                           if (result == TelvarenDialogResult.Ok)
                                           {
                                               if (_selectedCharacterInstance == null)
                                                   RelabelCharacterModel(text);
                                               else
                                                   RelabelCharacterInstance(text);
                                           }

                                           SignalEditComplete();
                                       }
                                       catch (Exception ex)
                                       {
                                           TelvarenApplication.LogCriticalException("AskUserToRelabel", ex);
                                       }
                                   },
                               null,
                               null);
        }

        /// <summary>
        /// The confirmation text depends on whether a label group or a single instance will be
        /// removed. Deletion and EditComplete happen only on Yes.
        /// </summary>
        public void OnDeleteCharacterRequest()
        {
            if (!_characterIsSelected)
                return;

            string message = _selectedCharacterInstance == null ? Strings.ConfirmDeleteOcvCharacterMessage : Strings.ConfirmDeleteOcvInstanceMessage;
            _view.ShowMessageBox(message, null, MessageBoxButtons.YesNo,
                                 ret =>
                                     {
                                         try
                                         {
                                             if (ret == TelvarenDialogResult.Yes)
                                             {
                                                 if (_selectedCharacterInstance != null)
                                                     DeleteCharacterInstance();
                                                 else
                                                     DeleteCharacterModel();
                                                 SignalEditComplete();
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", ex);
                                         }
                                     });
        }

        /// <summary>
        /// On Yes, the whole font is cleared, the tree is rebuilt and EditComplete is raised.
        /// </summary>
        public void OnDeleteAllCharactersRequest()
        {
            _view.ShowMessageBox(Strings.ConfirmDeleteAllOcvMessage, null, MessageBoxButtons.YesNo,
                                 ret =>
                                     {
                                         try
                                         {
                                             if (ret == TelvarenDialogResult.Yes)
                                             {
                                                 DeleteAllCharacters();
                                                 SignalEditComplete();
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", ex);
                                         }
                                     });
        }

        /// <summary>
        /// Mode 2 disables text editing but enables Train even with no results. Example: with 3
        /// results and training string "AB", Train is disabled in modes 0 and 1 and enabled in mode
        /// 2.
        /// </summary>
        public void OnTrainingModeChanged(int trainingMode)
        {
            _trainingMode = trainingMode;
            _view.TrainingTextEditingEnabled = TrainingEnabled && (trainingMode != 2);
            _view.TrainingEnabled = (TrainingEnabled && (_trainingString.Length == _ocrMaxFont.Results.CharactersResults.Length)) || (trainingMode == 2);
        }

        /// <summary>
        /// Modes 0 and 1 train from the training string and rebuild right away. Mode 2 defers to a
        /// screen that rebuilds on Ok. Any other value does nothing.
        /// </summary>
        public void OnTrainCharactersRequest()
        {
            switch (_trainingMode)
            {
                case 0:
                    _ocrMaxFont.TrainAllCharacters(_trainingString);
                    RebuildModelTree();
                    break;

                case 1:
                    _ocrMaxFont.TrainNewCharacters(_trainingString);
                    RebuildModelTree();
                    break;

                case 2:
                    ShowSelectedCharacterTrainerScreen();
                    break;
            }
        }

        public void OnAutoTuneRequest()
        {
            // The screen is built before the cell's error check. When the cell reports an error,
            // its message is shown and the screen is never displayed.
            var screen = new TelvarenOcrAutoTuneScreen(_services, FontTrainingCell);
            if (FontTrainingCell.Error)
            {
                _view.ShowMessageBox(Strings.Error, FontTrainingCell.ErrorString, MessageBoxButtons.OK, null);
                return;
            }

            ITelvarenScreenContainerProvider provider = _view.Services.GetService(typeof(ITelvarenScreenContainerProvider)) as ITelvarenScreenContainerProvider;
            if (provider != null)
            {
                provider.ScreenContainer.ShowScreen(
                    screen,
                    result =>
                        {
                            if (result == TelvarenDialogResult.Ok)
                            {
                                RebuildModelTree();
                            }
                        });
                // Zooming is requested after ShowScreen returns, and only when a container was
                // found.
                screen.ZoomToTheRegionOfInterest();
            }
        }

        /// <summary>
        /// Detaches the font from the sensor without ending the edit session; OnClose does that.
        /// </summary>
        public void OnDispose()
        {
            _ocrMaxFont.InSight = null;
        }

        /// <summary>
        /// The live flag is recorded even when no acquisition service exists. OnClose reads it to
        /// switch live acquisition off first.
        /// </summary>
        public void OnLiveModeChanged(TelvarenCondition liveOn)
        {
            ITelvarenLiveAcquisitionService service = (ITelvarenLiveAcquisitionService)_view.Services.GetService(typeof(ITelvarenLiveAcquisitionService));
            if (service != null)
                service.LiveAcquisition = liveOn;

            _inLiveMode = (liveOn == TelvarenCondition.TelvarenCondition_True);
        }

        /// <summary>
        /// Sends the command to the sensor and close the dialog
        /// Will always close the dialog, but than may not send the command if the is a sesion error.
        /// </summary>
        public void OnClose(bool applychanges)
        {
            // Makes closing a one-time action; the finally block below sets the flag.
            if (_alreadyClosed)
                return;
            try
            {
                // When the sensor is disconnected no commands are sent, but the finally block
                // still marks the controller closed and detaches the font.
                if (_inSight.State != SolmetorInSightState.Disconnected)
                {
                    if (_inLiveMode)
                        OnLiveModeChanged(TelvarenCondition.TelvarenCondition_False);
                    try
                    {
                        if (_inSight != null)
                        {
                            // Ends the session opened by SendRunSingleInit in Initialize. OK
                            // re-sends the cell's location and expression, and Cancel discards the
                            // edit.
                            if (applychanges)
                                IspClient.SendRunSingleOK(_fontTrainingCell.Location, _fontTrainingCell.Expression);
                            else
                                IspClient.SendRunSingleCancel();
                            // After either OK or Cancel, graphics are requested for the (-1,-1)
                            // range.
                            IspClient.SendGetGraphics(new SolmetorCellRange(new SolmetorCellLocation(-1, -1)), true);
                        }
                    }
                    catch (SolmetorNotConnectedException)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // A not-connected error during sending is ignored, but any other failure is logged
                // here.
                TelvarenApplication.LogCriticalException("TelvarenOCRMaxFontTrainController.OnClose", ex);
            }
            finally
            {
                _alreadyClosed = true;
                _ocrMaxFont.InSight = null;
            }
        }
        #endregion

        #region Classes

        /// <summary>
        /// Wraps a character so that instance nodes carry a tag type different from label nodes,
        /// which store the Character itself. That lets selection handling separate single-instance
        /// actions from whole-label actions.
        /// </summary>
        public class TelvarenOcrMaxCharacterInstance
        {
            public OcrMaxFont.Character Character { get; private set; }

            public TelvarenOcrMaxCharacterInstance(OcrMaxFont.Character character)
            {
                Character = character;
            }
        }

        #endregion
    }
}
