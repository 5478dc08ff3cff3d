/*
 * Keeps a set of views in step with an observable collection of models, creating one view per item
 * through the supplied factory and passing it to the add and remove callbacks. The Items setter
 * and the collection-changed handler both queue their work on the main thread, so removals and
 * additions run in the order they were raised. A dictionary keyed by item Id links each model to
 * its view and is read and written only inside those queued actions.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Helpers
{
    public class MyListView<T> where T : ModelBase
    {
        readonly Func<T, View> _getNewView;
        readonly Action<View> _addView;
        readonly Action<View> _removeView;
        /// <summary>
        /// Keyed by the ModelBase Id, so the Ids in the collection must be distinct, because
        /// Dictionary.Add throws when a key is already present.
        /// </summary>
        readonly Dictionary<int, View> _itemsDict;

        ObservableCollection<T> _items;
        public ObservableCollection<T> Items
        {
            get { return _items; }
            set
            {
                if (_items is not null)
                {
                    // The old items are copied now because the queued removal may run after the
                    // old collection has already changed.
                    var oldList = new List<T>(_items);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        foreach (var item in oldList)
                        {
                            if (_itemsDict.TryGetValue(item.Id, out var oldView))
                            {
                                _removeView(oldView);
                                _itemsDict.Remove(item.Id);
                            }
                        }
                    });

                    // Detached so that later changes to the replaced collection no longer add or
                    // remove views here.
                    _items.CollectionChanged -= ItemsCollChanged;
                }

                _items = value;

                // A null collection only clears the old views and leaves no event subscribed.
                if (_items is null)
                {
                    return;
                }


                // Views for the items already present are queued before the event is subscribed,
                // so existing items are not added twice.
                AddNewItems(_getNewView, _addView, _items);

                _items.CollectionChanged += ItemsCollChanged;
            }
        }

        void ItemsCollChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var newItems = e.NewItems;
            var oldItems = e.OldItems;

            // A Reset carries no NewItems or OldItems, so only this branch acts on it.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Runs on the main thread after any queued adds, so every view added so far
                    // is removed before the dictionary is cleared.
                    foreach (var itemsDictValue in _itemsDict.Values)
                    {
                        _removeView(itemsDictValue);
                    }
                    _itemsDict.Clear();
                });
            }

            if (oldItems is not null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    foreach (var item in oldItems)
                    {
                        // Runs on the main thread after any queued adds, so earlier items are
                        // already in the dictionary here.
                        if (_itemsDict.TryGetValue(((T)item).Id, out var oldView))
                        {
                            _removeView(oldView);
                            _itemsDict.Remove(((T)item).Id);
                        }
                    }
                });
            }

            // For a Replace, both lists are set, and the removal is queued first, so the old view
            // goes before the new one is added.
            if (newItems is not null)
            {
                AddNewItems(_getNewView, _addView, newItems);
            }
        }

        /// <summary>
        /// Hands back, through itemsChanged, a delegate that swaps in a new collection by running
        /// the Items setter.
        /// </summary>
        public MyListView(Func<T, View> getNewView, Action<View> addView, ObservableCollection<T> items, Action<View> removeView, out Action<ObservableCollection<T>> itemsChanged)
        {
            _getNewView = getNewView;
            _addView = addView;
            _removeView = removeView;
            _itemsDict = new Dictionary<int, View>();
            // Assigned last because the setter uses the callbacks and the dictionary set above.
            Items = items;

            itemsChanged = (collection) =>
            {
                Items = collection;
            };
        }

        void AddNewItems(Func<T, View> getNewView, Action<View> addView, IList newItems)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var item in newItems)
                {
                    var view = getNewView((T)item);
                    _itemsDict.Add(((T)item).Id, view);
                    addView(view);
                }
            });
        }
    }
}
