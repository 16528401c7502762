/*
 * Coordinates a font-trainer view with an OcrMaxFont bound to an In-Sight connection, so that
 * characters trained for one spreadsheet cell can be listed, relabeled, deleted and retrained.
 * Initialize opens a run-single session for the cell, queries the current results and builds the
 * GUI. After that, view events update the selection and training-mode state, and dialog callbacks
 * change the font and then rebuild the model tree from freshly queried trained data. OnClose ends
 * the session with OK or Cancel, only once, and detaches the font from the sensor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.Telvaren.InSight.Controls.OCRMax;
using Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune;
using Cognex.Telvaren.Data;
namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Specifies the type of delegate used to receive the edited string from ShowTextEntry()
    /// </summary>
    /// <param name="result">What that dialog indicated the user wanted to do</param>
    /// <param name="text">The edited text (DialogResult.Ok).</param>
    internal delegate void TelvarenOcrMaxTextEditCompletedHandler(TelvarenDialogResult result, string text);

    /// <summary>
    /// Dialog callbacks read the selection and training fields when they run, not when the dialog
    /// was opened, so those fields are the state shared between the view's requests and their
    /// completions.
    /// </summary>
    internal class TelvarenOcrMaxFontTrainController
    {
        /// <summary>
        /// Key under which each tree node stores its payload: a label node holds an
        /// OcrMaxFont.Character and an instance node holds a TelvarenOcrMaxCharacterInstance.
        /// OnSelectedFontModelChanged tells the two kinds of node apart by the runtime type of this
        /// value.
        /// </summary>
        public const string TelvarenOcrMaxNodeTagKey = "TelvarenOcrMaxNodeTag";
        private event EventHandler EditCompleteEvent;
        /// <summary>
        /// Raised after a relabel dialog closes, even when it is cancelled, and after a delete or
        /// delete-all the user confirms; training does not raise it.
        /// </summary>
        public event EventHandler EditComplete { add { EditCompleteEvent += value; } remove { EditCompleteEvent -= value; } }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorIspClient IspClient { get { return _inSight.GetInternalIsp(); } }
        public SolmetorCell FontTrainingCell { get { return _fontTrainingCell; } }
        private readonly ITelvarenOcrMaxFontTrainerView _view;
        private SolmetorCell _fontTrainingCell;
        private readonly SolmetorInSight _inSight;
        private readonly TelvarenInSightSystem _services;
        private readonly OcrMaxFont _ocrMaxFont;
        private TelvarenOcvNode _rootNode;
        private TelvarenOcvNode _selectedNode;
        private OcrMaxFont.Character _selectedCharacterModel;
        private TelvarenOcrMaxCharacterInstance _selectedCharacterInstance;
        private bool _characterIsSelected;
        /// <summary>
        /// 0 trains all characters from the training string, 1 trains only new characters, and 2
        /// opens the selected-characters trainer screen; mode 2 also disables editing the text and
        /// enables training without needing the string.
        /// </summary>
        private int _trainingMode;
        private bool _inLiveMode;
        /// <summary>
        /// Makes OnClose idempotent so the run-single session is committed or cancelled only once.
        /// </summary>
        private bool _alreadyClosed;
        /// <summary>
        /// Used as a composite format string, with the selected character passed as its argument.
        /// </summary>
        private readonly string OcrMaxRelabelCharacterPrompt = Strings.ChooseANewLabelFor0;

        /// <summary>
        /// '0' is the value reset on every selection change; it is the default text offered in the
        /// relabel dialog.
        /// </summary>
        private char _selectedCharacter = '0';

        /// <summary>
        /// Training in modes 0 and 1 is enabled only while this string's length equals the number
        /// of characters in the current results.
        /// </summary>
        private string _trainingString = string.Empty;

        /// <summary>
        /// The font's InSight must be set before Initialize, because Initialize queries results
        /// through it. If the service lookup yields null, the IspClient access inside Initialize
        /// throws, and that exception is logged and swallowed.
        /// </summary>
        public TelvarenOcrMaxFontTrainController(ITelvarenOcrMaxFontTrainerView view, TelvarenInSightSystem inSight, SolmetorCell fontTrainingCell)
        {
            _services = inSight;
            _view = view;
            _inSight = ((TelvarenComponentBase)_services).GetService(typeof(SolmetorInSight)) as SolmetorInSight;
            _ocrMaxFont = new OcrMaxFont();
            _ocrMaxFont.InSight = _inSight;
            Initialize(fontTrainingCell);
        }

        #region General

        /// <summary>
        /// The root node must be created before the reset calls below, because
        /// OnSelectedFontModelChanged compares against it and RebuildModelTree fills it.
        /// </summary>
        private void InitializeGui()
        {
            string fontName = _ocrMaxFont.Name;

            _rootNode = new TelvarenOcvNode(Strings.DefaultOcvFontName);
            // The node is constructed with the default font name, and its display text is then
            // replaced by the font's actual name.
            _rootNode.Text = fontName;

            _view.DeleteCharacterEnabled = false;
            _view.TrainingModeSelectionEnabled = TrainingEnabled;
            // Auto-tune needs sensor firmware 4.9.0 or later, the same threshold that gates the
            // unwrapped region image.
            _view.AutoTuneEnabled = _inSight.Sensor.Version.CompareTo(4, 9, 0) >= 0;

            // Resets to mode 0 and recomputes the training enable flags from the newly queried
            // results.
            OnTrainingModeChanged(0);
            OnSelectedFontModelChanged(null);

            RebuildModelTree();
        }

        private bool TrainingEnabled
        {
            // True only when the last queried results found at least one character, because the
            // training string must match that count.
            get { return _ocrMaxFont.Results.CharactersResults.Length > 0; }
        }

        /// <summary>
        /// Groups the font's characters by label in font index order, sorts the labels, and emits
        /// one label node per label with numbered instance nodes. For example, characters labeled
        /// B, A, B produce "A" with "A:1", then "B" with "B:1" and "B:2". The label node's tag is
        /// the first character of its group, and relabel or delete looks up every character sharing
        /// that label.
        /// </summary>
        private void RebuildModelTree()
        {
            // Trained data is re-queried first, so the tree reflects any training, relabel or
            // delete that just happened on the sensor.
            _ocrMaxFont.QueryTrainedData(true);
            // Old nodes are discarded; nodes the view held earlier no longer belong to the tree
            // that is sent next.
            _rootNode.Nodes.Clear();
            Dictionary<char, List<OcrMaxFont.Character>> dictionaryList = new Dictionary<char, List<OcrMaxFont.Character>>();

            for (int i = 0; i < _ocrMaxFont.CharacterCount; ++i)
            {
                var character = _ocrMaxFont.GetCharacter(i);
                var label = character.Label;
                List<OcrMaxFont.Character> l;
                if (dictionaryList.TryGetValue(label,out l))
                {
                    l.Add(character);
                }
                else
                {
                    // The first occurrence of a label creates its list, and later ones append to
                    // it, which keeps font index order within each label.
                    dictionaryList[label] = l = new List<OcrMaxFont.Character>();
                    l.Add(character);
                }
            }

            var labels = dictionaryList.Keys.ToArray();
            // Characters sort by ordinal code point, so digits come before uppercase letters and
            // uppercase before lowercase.
            Array.Sort(labels);

            foreach (var label in labels)
            {
                TelvarenOcvNode labelNode = new TelvarenOcvNode(label.ToString());
                labelNode[TelvarenOcrMaxNodeTagKey] = dictionaryList[label][0];
                _rootNode.Nodes.Add(labelNode);
                // Numbering restarts at 1 for each label and reflects position within that label's
                // group, not the font index.
                int count = 1;
                foreach (var character in dictionaryList[label])
                {
                    var instance = new TelvarenOcrMaxCharacterInstance(character);
                    TelvarenOcvNode instanceNode = new TelvarenOcvNode(string.Format("{0}:{1}", character.Label, count++));
                    instanceNode[TelvarenOcrMaxNodeTagKey] = instance;
                    labelNode.Nodes.Add(instanceNode);
                }
            }

            _view.SetModelTree(_rootNode);
            // The region image depends on the current results, so it is regenerated on every
            // rebuild.
            RefreshOcrRegion();
        }

        /// <summary>
        /// A new image view is built on every call. When no image can be produced (firmware below
        /// 4.9.0, no characters, or a failure), the view's region is cleared instead.
        /// </summary>
        private void RefreshOcrRegion()
        {
            TelvarenImageView ocr = new TelvarenImageView(null);
            ocr.ShowGraphicsProperty.Value = true;
            var ocrRegionImage = CreateImageForUnwrappedInspectionRegion();
            if (ocrRegionImage == null)
            {
                _view.OcrRegion = null;
                return;
            }
            ocr.Image = ocrRegionImage;
            _view.OcrRegion = ocr;
        }

        private void SignalEditComplete(EventArgs e)
        {
            // Raises the event only when at least one handler is attached.
            if (EditCompleteEvent != null)
                EditCompleteEvent(this, e);
        }
        private void SignalEditComplete()
        {
            SignalEditComplete(EventArgs.Empty);
        }

        /// <summary>
        /// Relabels every character that carries the selected model's label, so all instances move
        /// to the new label. If that label already exists, the two groups merge in the rebuilt
        /// tree. Null or empty text leaves the font unchanged.
        /// </summary>
        private void RelabelCharacterModel(string newValue)
        {
            if (_selectedCharacterModel == null || string.IsNullOrEmpty(newValue))
                return;

            var charactersToRelabel = _ocrMaxFont.FindCharacter(_selectedCharacterModel.Label);
            foreach (var character in charactersToRelabel)
            {
                // Only the first character of the entered text is used as the new label.
                _ocrMaxFont.SetCharacterLabel(character, newValue[0]);
            }

            RebuildModelTree();
        }

        private void RelabelCharacterInstance(string newValue)
        {
            if (_selectedCharacterInstance == null || string.IsNullOrEmpty(newValue))
                return;

            // Only this one character changes, so it leaves its group and joins the group for the
            // new label.
            _ocrMaxFont.SetCharacterLabel(_selectedCharacterInstance.Character, newValue[0]);
            RebuildModelTree();
        }

        /// <summary>
        /// The caller must have checked that an instance is selected; this method dereferences it
        /// directly.
        /// </summary>
        private void DeleteCharacterInstance()
        {
            _ocrMaxFont.DeleteCharacter(_selectedCharacterInstance.Character);
            RebuildModelTree();
        }

        private void DeleteCharacterModel()
        {
            // Removes every character with the selected label, which is the whole group under that
            // label node.
            _ocrMaxFont.DeleteCharacters(_ocrMaxFont.FindCharacter(_selectedCharacterModel.Label));
            RebuildModelTree();
        }

        private void DeleteAllCharacters()
        {
            _ocrMaxFont.ClearFont();
            RebuildModelTree();
        }

        /// <summary>
        /// The screen edits the same font object, and the tree is rebuilt only when the screen
        /// closes with Ok. Without a screen container provider, nothing is shown.
        /// </summary>
        private void ShowSelectedCharacterTrainerScreen()
        {
            TelvarenOcrMaxSelectedCharactersTrainerScreen s = new TelvarenOcrMaxSelectedCharactersTrainerScreen(_ocrMaxFont);

            ITelvarenScreenContainerProvider provider = _view.Services.GetService(typeof(ITelvarenScreenContainerProvider)) as ITelvarenScreenContainerProvider;
            if (provider != null)
            {
                provider.ScreenContainer.ShowScreen(s, delegate(TelvarenDialogResult result)
                                   {
                                       if (result == TelvarenDialogResult.Ok)
                                           RebuildModelTree();
                                   });
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Public so the controller can be pointed at a cell again. It starts a run-single session
        /// for the cell's location and expression, points the font at location (-1,-1), the same
        /// location OnClose uses for its graphics request, then queries results and builds the GUI.
        /// Any failure is logged and swallowed, which can leave the GUI partly built.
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

        public void OnSelectedFontModelChanged(TelvarenOcvNode selectedNode)
        {
            // Selecting the root, or passing null, clears the selection.
            _selectedNode = selectedNode == _rootNode ? null : selectedNode;
            _selectedCharacter = '0';
            _selectedCharacterModel = null;
            _selectedCharacterInstance = null;
            if (_selectedNode != null)
            {
                // The tag's type decides the kind of selection. Selecting "B:2" sets the instance,
                // leaves the model null and makes _selectedCharacter 'B'. Selecting label node "B"
                // sets the model instead.
                var value = _selectedNode[TelvarenOcrMaxNodeTagKey];
                if (value is OcrMaxFont.Character)
                {
                    _selectedCharacterModel = value as OcrMaxFont.Character;
                    _selectedCharacter = _selectedCharacterModel.Label;
                }
                else if (value is TelvarenOcrMaxCharacterInstance)
                {
                    _selectedCharacterInstance = value as TelvarenOcrMaxCharacterInstance;
                    _selectedCharacter = _selectedCharacterInstance.Character.Label;
                }
            }

            // Any non-root node counts as selected here, whatever its tag holds.
            _characterIsSelected = null != _selectedNode;
            _view.DeleteCharacterEnabled = _characterIsSelected;
            _view.RelabelEnabled = _characterIsSelected;
        }

        private ITelvarenImage CreateImageForUnwrappedInspectionRegion()
        {
            return CreateImageForUnwrappedInspectionRegion(_ocrMaxFont);
        }

        /// <summary>
        /// Static so other screens can reuse it. It returns null for firmware below 4.9.0 or when
        /// there are no character results. Otherwise it converts the unwrapped image and adds the
        /// inspection region and segment graphics as components. Exceptions are swallowed, and the
        /// method returns whatever image was built so far, possibly null or without overlays.
        /// </summary>
        public static ITelvarenImage CreateImageForUnwrappedInspectionRegion(OcrMaxFont ocrMaxFont)
        {
            ITelvarenImage image = null;
            try
            {
                if (ocrMaxFont.InSight.Sensor.Version.CompareTo(4, 9, 0) < 0 || ocrMaxFont.Results.CharactersResults.Length < 1)
                {
                    return null;
                }
                var urData = ocrMaxFont.GetUnwrappedInspectionRegion();
                image = TelvarenInSightConvert.ToTelvarenImage(urData.Image);
                ITelvarenComponent inspectionRegion = TelvarenInSightConvert.ToTelvarenGraphic(urData.InspectionRegion, null, null, true) as ITelvarenComponent;
                var segments = TelvarenInSightConvert.ToTelvarenGraphics(urData.Segments, null, null, true);
                image.Components.Add(inspectionRegion);
                foreach (var segment in segments)
                {
                    // Segment graphics that are not components cannot be attached to the image and
                    // are skipped.
                    if (segment is ITelvarenComponent)
                    {
                        image.Components.Add(segment as ITelvarenComponent);
                    }
                }
            }
            catch (Exception)
            {
            }
            return image;
        }

        public void OnEditTrainingStringRequest()
        {
            // The validator rejects any text whose length differs from the result character count.
            // With 5 characters found, "ABC" returns the error message and "ABCDE" returns null,
            // which accepts it. The region image is passed for reference.
            _view.ShowTextEntry(_trainingString, Strings.OcvEnterFontText, _ocrMaxFont.Results.CharactersResults.Length, delegate(TelvarenDialogResult result, string text)
                                   {
                                       try
                                       {
                                           if (result == TelvarenDialogResult.Ok)
                                           {
                                               _trainingString = text;
                                               _view.TrainingText = text;
                                               // Recomputes the enable flag from the accepted text,
                                               // so mode 2 keeps training on its own path.
                                               _view.TrainingEnabled = _trainingString.Length == _ocrMaxFont.Results.CharactersResults.Length && _trainingMode != 2;
                                           }
                                       }
                                       catch (Exception ex)
                                       {
                                           TelvarenApplication.LogCriticalException("AskUserToRelabel", ex);
                                       }
                                   }, delegate(string text)
                                   {
                                       if (text.Length != _ocrMaxFont.Results.CharactersResults.Length)
                                           return Strings.InvalidTrainStringLength;
                                       return null;
                                   }, CreateImageForUnwrappedInspectionRegion());
        }

        /// <summary>
        /// The dialog starts with the current label. On Ok, a selected instance relabels just that
        /// character; otherwise the whole label group is relabeled. The edit-complete event fires
        /// whether or not Ok was pressed.
        /// </summary>
        public void OnRelabelCharacterInstanceRequest()
        {
            if (!_characterIsSelected)
                return;
            string prompt = string.Format(OcrMaxRelabelCharacterPrompt, _selectedCharacter);
            _view.ShowTextEntry(_selectedCharacter.ToString(), prompt, 1, delegate(TelvarenDialogResult result, string text)
                                   {
                                       try
                                       {
                                           if (result == TelvarenDialogResult.Ok)
                                           {
                                               if (_selectedCharacterInstance == null)
                                               {
                                                   RelabelCharacterModel(text);
                                               }
                                               else
                                               {
                                                   RelabelCharacterInstance(text);
                                               }
                                           }

                                           SignalEditComplete();
                                       }
                                       catch (Exception ex)
                                       {
                                           TelvarenApplication.LogCriticalException("AskUserToRelabel", ex);
                                       }
                                   }, null, null);
        }


        public void OnDeleteCharacterRequest()
        {
            if (!_characterIsSelected)
                return;

            // The confirmation text distinguishes deleting one instance from deleting a whole
            // label group; only a Yes answer deletes and signals.
            string msg = (_selectedCharacterInstance != null) ? Strings.ConfirmDeleteOcvInstanceMessage : Strings.ConfirmDeleteOcvCharacterMessage;

            _view.ShowMessageBox(msg, null, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult ret)
                                   {
                                       try
                                       {
                                           if (ret == TelvarenDialogResult.Yes)
                                           {
                                               if (_selectedCharacterInstance != null)
                                               {
                                                   DeleteCharacterInstance();

                                               }
                                               else
                                               {
                                                   DeleteCharacterModel();
                                               }
                                               SignalEditComplete();
                                           }
                                       }
                                       catch (Exception ex)
                                       {
                                           TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", ex);
                                       }
                                   });
        }

        public void OnDeleteAllCharactersRequest()
        {
            // Yes clears the entire font, not just the selection, and then rebuilds the tree.
            _view.ShowMessageBox(Strings.ConfirmDeleteAllOcvMessage, null, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult ret)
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

        public void OnTrainingModeChanged(int trainingMode)
        {
            _trainingMode = trainingMode;
            _view.TrainingTextEditingEnabled = (TrainingEnabled && trainingMode != 2);
            // Because && binds tighter than ||, mode 2 enables training even with no results or an
            // empty string. In mode 0 with 5 results, a 5-character string enables it and a
            // 4-character string does not.
            _view.TrainingEnabled = (TrainingEnabled && _trainingString.Length == _ocrMaxFont.Results.CharactersResults.Length || trainingMode == 2);
        }

        /// <summary>
        /// Modes 0 and 1 train from the current string and rebuild at once; mode 2 defers to the
        /// screen, which rebuilds on Ok. Any other mode value does nothing.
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
            // The screen is created before the cell error check; on error, only the message is
            // shown and the screen is never displayed.
            TelvarenOcrAutoTuneScreen s = new TelvarenOcrAutoTuneScreen(_services, FontTrainingCell);
            if (FontTrainingCell.Error)
            {
                _view.ShowMessageBox(Strings.Error, FontTrainingCell.ErrorString, MessageBoxButtons.OK, null);
                return;
            }
            ITelvarenScreenContainerProvider provider = _view.Services.GetService(typeof(ITelvarenScreenContainerProvider)) as ITelvarenScreenContainerProvider;

            if (provider != null)
            {
                provider.ScreenContainer.ShowScreen(s, delegate(TelvarenDialogResult result)
                                   {
                                       if (result == TelvarenDialogResult.Ok)
                                           RebuildModelTree();
                                   });

                // Zooming happens after ShowScreen, once the screen is hosted.
                s.ZoomToTheRegionOfInterest();
            }

        }

        public void OnDispose()
        {
            // Detaches the font from the sensor connection.
            _ocrMaxFont.InSight = null;
        }

        public void OnLiveModeChanged(TelvarenCondition liveOn)
        {
            // Live acquisition is switched only when the view offers that service, but _inLiveMode
            // is recorded regardless so OnClose knows to turn it off.
            ITelvarenLiveAcquisitionService svc = (ITelvarenLiveAcquisitionService)_view.Services.GetService(typeof(ITelvarenLiveAcquisitionService));
            if (svc != null)
            {
                svc.LiveAcquisition = liveOn;
            }

            _inLiveMode = (liveOn == TelvarenCondition.On);
        }

        /// <summary>
        /// If still connected, this leaves live mode first, then commits the cell expression
        /// (apply) or cancels the run-single session, and then requests graphics for location
        /// (-1,-1). A not-connected failure is ignored and others are logged. The finally block
        /// marks the controller closed and detaches the font, even after a failure.
        /// </summary>
        public void OnClose(bool applychanges)
        {
            if (_alreadyClosed)
                return;

            try
            {
                if (_inSight.State != SolmetorInSightState.Disconnected)
                {
                    if (_inLiveMode)
                    {
                        OnLiveModeChanged(TelvarenCondition.Off);
                    }
                    try
                    {
                        if (_inSight != null)
                        {
                            if (applychanges)
                            {
                                IspClient.SendRunSingleOK(_fontTrainingCell.Location, _fontTrainingCell.Expression);
                            }
                            else
                            {
                                IspClient.SendRunSingleCancel();
                            }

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
                TelvarenApplication.LogCriticalException("TelvarenOCRMaxFontTrainController.OnClose", ex);
            }
            finally
            {
                _alreadyClosed = true;
                _ocrMaxFont.InSight = null;
            }
        }

        #endregion Commands
        
        /// <summary>
        /// Simple wrapper for OcrMaxFont character instances.
        /// </summary>
        public class TelvarenOcrMaxCharacterInstance
        {
            /// <summary>
            /// The wrapper gives instance-node tags their own type, so a tag holding a bare
            /// OcrMaxFont.Character can be recognised as a label node.
            /// </summary>
            public OcrMaxFont.Character Character { get; private set; }
            public TelvarenOcrMaxCharacterInstance(OcrMaxFont.Character character)
            {
                Character = character;
            }

        }
    }
}
