/*
 * Lets a user pick image files in an open-file dialog, then reads every image in them on a worker
 * thread while a modal progress window runs on the UI thread. Both public methods follow the same
 * order: dialog, open, show the window through the dispatcher, and read images into a
 * LoadImageResult while collecting error strings. They then close the window and reset the cursor
 * on the UI thread and fold the errors into one message. The window's Interrupted event cancels a
 * token that the read loop checks before each image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MivaNix;
using MivaNix.ImageFile;
using Cognex.VisionProUI.Controls.LoadingWindow;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DialogResult = System.Windows.Forms.DialogResult;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using Cognex.VisionProUI.Controls.Properties;
using EventArgs = System.EventArgs;

#pragma warning disable SDK001
// This class contains helper methods for SDK users to load an image (and other derived types)
// Using a LoadingWindow for lengthy loads and moving the loading operation
// to a worker thread
namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    public class ImageImporter
    {
        /// <summary>
        /// Reads a single file that may hold several images, and the progress bar counts images
        /// within it. Dismissing the dialog returns Success false, no images and an empty error
        /// text.
        /// </summary>
        public static async Task<LoadImageResult> LoadImagesFromFile(LoadImageParameters parameters,
            Dispatcher uiDispatcher)
        {
            var result = new LoadImageResult();
            var imageFileOperator = new ImageFileOperator();
            string filename;
            // The caller's filter comes first and the reader's own filter text follows. Both must
            // be description|pattern pairs for the joined string to be valid.
            using (var openFileDialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = false,
                Filter = parameters.Filter + "|" + imageFileOperator.FilterText
            })
            {
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return result;
                }

                filename = openFileDialog.FileName;
            }

            try
            {
                // Opening happens before any window is shown, so an unreadable file yields an
                // error result at once, with no progress window.
                imageFileOperator.Open(filename, ImageFileModeConstants.Read);
            }
            catch (Exception ex)
            {
                imageFileOperator.Close();
                result.ErrorMessage = ex.Message + ": " + filename;
                return result;
            }

            // Create a loading window
            CancellationTokenSource loadingCancellationTokenSource = new CancellationTokenSource();

            // Count is read after Open, so the bar's maximum is the number of images in the chosen
            // file.
            LoadingScreenViewModel loadingWindowVm = new LoadingScreenViewModel
            {
                CurrentProgress = 0,
                ProgressBarMaxValue = imageFileOperator.Count
            };
            loadingWindowVm.Interrupted +=
                (object sender, EventArgs args) => { loadingCancellationTokenSource.Cancel(); };

            LoadingScreen loadingWindow = new LoadingScreen(loadingWindowVm)
            {
                Owner = parameters.ParentWindow
            };

            List<string> errors = new List<string>();

            try
            {
                // The token passed to Task.Run only prevents a task that has not yet started. Once
                // it is running, cancellation is seen only through the check inside the loop.
                await Task.Run(() =>
                {
                    // BeginInvoke is not awaited because ShowDialog blocks until the window
                    // closes. The dialog runs its own message loop on the UI thread while reading
                    // continues here.
                    uiDispatcher.BeginInvoke(new Action(() =>
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        loadingWindow.ShowDialog();
                    }));
                    try
                    {
                        foreach (IImage importedImage in imageFileOperator)
                        {
                            if (loadingCancellationTokenSource.Token.IsCancellationRequested)
                            {
                                // Stopping early keeps the images already added. Success then
                                // depends only on the errors collected so far.
                                return;
                            }

                            // An image of a disallowed type is reported but still added to
                            // ImportedImages, so callers must check Success rather than the list
                            // alone. An empty TypesAllowed flags every image.
                            if (!parameters.TypesAllowed.Contains(importedImage.GetType()))
                            {
                                errors.Add(Resources.ImageImportBadFileType + ": " + filename + " (" +
                                           importedImage.GetType() + ")");
                            }

                            result.ImportedImages.Add(new ImportedImage(importedImage));
                            loadingWindowVm.CurrentProgress++;
                        }
                    }
                    catch (VisionException ex)
                    {
                        errors.Add(ex.Message + ": " + filename);
                    }
                    finally
                    {
                        imageFileOperator.Close();
                    }
                }, loadingCancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                // Catches failures of the task itself, such as cancellation before it started or
                // exceptions other than VisionException thrown while reading.
                errors.Add(ex.Message);
            }
            finally
            {
                imageFileOperator.Close();
                // Awaiting the dispatcher operation ensures the window is closed and the wait
                // cursor cleared before the result is built. Closing the window also ends the
                // ShowDialog started above.
                await uiDispatcher.BeginInvoke(new Action(() =>
                {
                    loadingWindow.Close();
                    Mouse.OverrideCursor = null;
                }));
                loadingCancellationTokenSource.Dispose();
            }

            result.ErrorMessage = FormatErrorMessage(errors);
            // Success is true only when no error text was produced. For example, one bad-type
            // image among five gives Success false with all five images returned.
            result.Success = String.IsNullOrWhiteSpace(result.ErrorMessage);
            return result;
        }

        /// <summary>
        /// Multi-file variant: the progress bar counts files, not images. Each file gets its own
        /// reader, so a file that throws VisionException is recorded and the remaining files still
        /// load.
        /// </summary>
        public static async Task<LoadImageResult> LoadImagesFromFiles(LoadImageParameters parameters,
            Dispatcher uiDispatcher)
        {
            var result = new LoadImageResult();
            var imageFileOperator = new ImageFileOperator();
            string[] filenames;
            using (var openFileDialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = true,
                Filter = parameters.Filter + "|" + imageFileOperator.FilterText
            })
            {
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return result;
                }

                filenames = openFileDialog.FileNames;
            }

            // Create a loading window
            CancellationTokenSource loadingCancellationTokenSource = new CancellationTokenSource();

            LoadingScreenViewModel loadingWindowVm = new LoadingScreenViewModel
            {
                CurrentProgress = 0,
                ProgressBarMaxValue = filenames.Length
            };
            loadingWindowVm.Interrupted +=
                (object sender, EventArgs args) => { loadingCancellationTokenSource.Cancel(); };

            LoadingScreen loadingWindow = new LoadingScreen(loadingWindowVm)
            {
                Owner = parameters.ParentWindow
            };

            List<string> errors = new List<string>();

            try
            {
                await Task.Run(() =>
                {
                    uiDispatcher.BeginInvoke(new Action(() =>
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        loadingWindow.ShowDialog();
                    }));
                    foreach (string filename in filenames)
                    {
                        // A fresh reader is made per file; the one created before the dialog only
                        // supplies the filter text.
                        imageFileOperator = new ImageFileOperator();

                        try
                        {
                            imageFileOperator.Open(filename, ImageFileModeConstants.Read);

                            foreach (IImage importedImage in imageFileOperator)
                            {
                                if (loadingCancellationTokenSource.Token.IsCancellationRequested)
                                {
                                    return;
                                }

                                if (!parameters.TypesAllowed.Contains(importedImage.GetType()))
                                {
                                    errors.Add(Resources.ImageImportBadFileType + ": " + filename + " (" +
                                               importedImage.GetType() + ")");
                                }

                                result.ImportedImages.Add(new ImportedImage(importedImage));
                            }
                        }
                        catch (VisionException ex)
                        {
                            errors.Add(ex.Message + " : " + filename);
                        }
                        finally
                        {
                            imageFileOperator.Close();
                            // Incremented in finally, so files that failed to open or were cut
                            // short by cancellation still advance the bar.
                            loadingWindowVm.CurrentProgress++;
                        }
                    }
                }, loadingCancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                // Also catches exceptions other than VisionException from Open or reading, which
                // end the whole loop rather than one file.
                errors.Add(ex.Message);
            }
            finally
            {
                await uiDispatcher.BeginInvoke(new Action(() =>
                {
                    loadingWindow.Close();
                    Mouse.OverrideCursor = null;
                }));
                loadingCancellationTokenSource.Dispose();
                loadingCancellationTokenSource = null;
            }

            result.ErrorMessage = FormatErrorMessage(errors);
            result.Success = String.IsNullOrWhiteSpace(result.ErrorMessage);
            return result;
        }

        /// <summary>
        /// Removes duplicates, then picks a layout by count. One error gets the singular heading.
        /// Two to ten are all listed, separated by blank lines. More than ten lists the first ten
        /// plus a count of the rest, so 13 distinct errors show ten lines and "3". No errors give
        /// an empty string.
        /// </summary>
        private static string FormatErrorMessage(List<string> errors)
        {
            var errorMessage = string.Empty;
            if (errors.Count > 0)
            {
                var distinctErrors = errors.Distinct().ToList();
                if (distinctErrors.Count == 1)
                {
                    errorMessage = Resources.ImageImportErrorBeginning + Environment.NewLine +
                                   distinctErrors[0];
                }
                else if (distinctErrors.Count <= 10)
                {
                    errorMessage = Resources.ImageImportErrorsBeginning + Environment.NewLine +
                                   string.Join(Environment.NewLine + Environment.NewLine, distinctErrors);
                }
                else
                {
                    errorMessage = Resources.ImageImportErrorsBeginning + Environment.NewLine +
                                   string.Join(Environment.NewLine + Environment.NewLine, distinctErrors.Take(10)) +
                                   Environment.NewLine + Environment.NewLine + Resources.ImageImportErrorAnd + " " +
                                   (distinctErrors.Count - 10) + " " + Resources.ImageImportErrorOtherErrors;
                }
            }

            return errorMessage;
        }
    }
}
