/*
 * Maintains an observable list of per-image item view models from one of two sources. One is a
 * training database, which admits only items marked as training that have assignments. The other
 * is a set of unlabelled results, which admits every item. Add and remove events from the source
 * are mirrored into Items, and every change to Items is marshalled synchronously through the
 * supplied dispatcher. Items built from unlabelled results call back RequestRefresh, which is
 * re-raised as RefreshRequested. Dispose disposes every item and detaches from whichever source
 * was subscribed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public class TrainingImageByImageVisualizerViewModel : NotifyObject, IDisposable
    {
        public ObservableCollection<TrainingImageByImageVisualizerItemViewModel> Items { get; } = new ObservableCollection<TrainingImageByImageVisualizerItemViewModel>();
        private readonly OCRTool _tool;
        private readonly TrainDataDatabase _trainDB;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        private readonly UnlabeledResults _results;

        public TrainingImageByImageVisualizerViewModel(OCRTool tool, TrainDataDatabase trainDB, System.Windows.Threading.Dispatcher dispatcher)
        {
            // A missing database or training list returns early. The tool and dispatcher are then
            // left unset, nothing is subscribed and Items stays empty.
            if (trainDB?.TrainingData == null)
                return;

            _tool = tool;
            _trainDB = trainDB;
            _dispatcher = dispatcher;

            _trainDB.ItemAdded += ItemAdded;
            _trainDB.ItemRemoved += ItemRemoved;

            foreach( var item in trainDB.TrainingData )
            {
                AddItem( item );
            }
        }

        /// <summary>
        /// This source has no null guard, so a null results object fails at the subscription.
        /// </summary>
        public TrainingImageByImageVisualizerViewModel(OCRTool tool, UnlabeledResults results, System.Windows.Threading.Dispatcher dispatcher)
        {
            _tool = tool;
            _results = results;
            _dispatcher = dispatcher;

            _results.ItemAdded += _results_ItemAdded;
            _results.ItemRemoved += _results_ItemRemoved;

            foreach( var item in results.TrainingData)
            {
                AddItem( item );
            }
        }

        private void _results_ItemRemoved( object sender, UnlabeledResultItem e )
        {
            // The lookup runs on the calling thread and matches on TrainData. An unknown item is
            // ignored.
            TrainingImageByImageVisualizerItemViewModel toRemove = Items.FirstOrDefault( i => i.TrainData == e.TrainData );
            if( toRemove == null )
                return;

            // Invoke blocks until the UI thread has removed the item. The item is then disposed so
            // it stops listening to its result.
            _dispatcher.Invoke( () =>
            {
                Items.Remove( toRemove );
                toRemove.Dispose();
            } );
        }

        private void _results_ItemAdded( object sender, UnlabeledResultItem e )
        {
            AddItem( e );
        }

        private void AddItem( UnlabeledResultItem unlabeledResultItem )
        {
            // Items is marshalled to the dispatcher's thread, so a collection bound in the UI is
            // changed only on that thread.
            _dispatcher.Invoke( () =>
            {
                // Passing this as parent lets the item ask for a refresh when its result changes.
                Items.Add( new TrainingImageByImageVisualizerItemViewModel( this, _tool, unlabeledResultItem ) );
            } );
        }

        private void ItemAdded(object sender, DatabaseItemsChangedEventArgs e)
        {
            AddItem( e.ChangedItem );
        }

        private void AddItem( TrainData trainData )
        {
            // Null entries, entries not marked as training, and entries without assignments are
            // skipped. A later remove event for them finds no match and does nothing.
            if( trainData?.IsTraining != true || !trainData.Assignments.Any() )
                return;

            _dispatcher.Invoke(() =>
            {
                Items.Add( new TrainingImageByImageVisualizerItemViewModel( _tool, trainData) );
            } );
        }

        private void ItemRemoved(object sender, DatabaseItemsChangedEventArgs e)
        {
            // Removal matches the changed database item against each entry's TrainData.
            TrainingImageByImageVisualizerItemViewModel toRemove = Items.FirstOrDefault(i => i.TrainData == e.ChangedItem);
            if( toRemove == null )
                return;

            _dispatcher.Invoke(() =>
            {
                Items.Remove(toRemove);
                toRemove.Dispose();
            });
        }

        public event EventHandler RefreshRequested;

        public void RequestRefresh()
        {
            RefreshRequested?.Invoke( this, EventArgs.Empty );
        }

        /// <summary>
        /// Items are disposed but not removed from the collection. Only the source that was
        /// actually subscribed is detached, since the other field stays null.
        /// </summary>
        public void Dispose()
        {
            foreach( var item in Items )
            {
                item.Dispose();
            }

            if( _trainDB != null )
            {
                _trainDB.ItemAdded -= ItemAdded;
                _trainDB.ItemRemoved -= ItemRemoved;
            }

            if( _results != null )
            {
                _results.ItemAdded -= _results_ItemAdded;
                _results.ItemRemoved -= _results_ItemRemoved;
            }
        }
    }
}
