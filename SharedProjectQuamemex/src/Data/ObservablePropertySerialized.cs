/*
 * Keeps an ObservableCollection in step with a JSON string that lives elsewhere and is reached
 * only through the getter and setter delegates passed to the constructor. Items deserializes that
 * string lazily on first read. Every later collection change runs SerializeItems, which writes the
 * whole collection back as JSON and raises a change for ContainsAnyItem. Assigning Items moves the
 * change handler from the old collection to the new one and writes the JSON at once.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Newtonsoft.Json;
using SQLite;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Data
{
    public class ObservablePropertySerialized<T>:ModelBase
    {
        private readonly Func<string> _getSerializedString;
        private readonly Action<string> _setSerializedString;
        private ObservableCollection<T> _items;
        /// <summary>
        /// Reading this triggers the lazy load of Items, so it can deserialize the stored string.
        /// </summary>
        public bool ContainsAnyItem
        {
            get
            {
                if (Items == null)
                {
                    return false;
                }

                return Items.Count > 0;
            }
        }

        public ObservablePropertySerialized(Func<string> getSerializedString, Action<string> setSerializedString)
        {
            _getSerializedString = getSerializedString;
            _setSerializedString = setSerializedString;
        }

        /// <summary>
        /// Keeps SQLite from mapping the collection; only the JSON string behind the delegates is
        /// meant to be stored.
        /// </summary>
        [Ignore]
        public ObservableCollection<T> Items
        {
            get
            {
                if (_items == null)
                {
                    if (_getSerializedString() == null)
                    {
                        _items = new ObservableCollection<T>();
                    }
                    else
                    {
                        _items = JsonConvert.DeserializeObject<ObservableCollection<T>>(_getSerializedString());
                    }

                    // Deserialization can still return null, for example when the stored text is
                    // the JSON literal null.
                    if (_items == null)
                    {
                        _items = new ObservableCollection<T>();
                    }

                    _items.CollectionChanged += SerializeItems;
                }

                return _items;
            }
            set
            {
                // Unhooks the old collection so edits to it no longer overwrite the stored JSON.
                if (_items != null)
                {
                    _items.CollectionChanged -= SerializeItems;
                }
                Set(ref _items, value);
                if (value != null)
                {
                    value.CollectionChanged += SerializeItems;
                }

                // Assigning null stores "null". The next read then finds _items null, deserializes
                // that to null, and falls back to an empty collection.
                _setSerializedString(JsonConvert.SerializeObject(value));
                RaisePropertyChanged(nameof(ContainsAnyItem));
            }
        }

        public void SerializeItems(object sender, NotifyCollectionChangedEventArgs e)
        {
            _setSerializedString(JsonConvert.SerializeObject(_items));
            RaisePropertyChanged(nameof(ContainsAnyItem));
        }

        public override int Id { get; set; }
    }
}
