/*
 * A settings record stored through SQLite with Id as its primary key, which defaults to 1, and
 * whose equality and hash code depend on Id alone. A property setter calls Set, which stores a
 * changed value and calls RaisePropertyChanged. That first runs the actions registered for that
 * property name through AddPropertyChanged, in the order they were added, and then raises the
 * standard PropertyChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SQLite;

namespace SharedProjectQuamemex.CustomTypes
{
    public class ConfigBase : INotifyPropertyChanged, IItemWithId
    {
        [PrimaryKey]
        public int Id { get; set; } = 1;

        public override bool Equals(object obj)
        {
            // Two records with the same Id are equal even if every other value differs, and a
            // subclass instance equals a base instance that has the same Id.
            return obj is ConfigBase configBase && Id == configBase.Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        /// <summary>
        /// Callbacks keyed by property name; adding the same action twice keeps both entries, so it
        /// runs twice per change.
        /// </summary>
        private Dictionary<string, List<Action<object, PropertyChangedEventArgs>>> propertyChangedActions =
            new Dictionary<string, List<Action<object, PropertyChangedEventArgs>>>();
        public void AddPropertyChanged(string propertyName, Action<object, PropertyChangedEventArgs> action)
        {
            if (propertyChangedActions.ContainsKey(propertyName))
            {
                propertyChangedActions[propertyName].Add(action);
            }
            else
            {
                propertyChangedActions.Add(propertyName, new List<Action<object, PropertyChangedEventArgs>>(){action});
            }
        }

        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null) return false;

            // object.Equals is null-safe and uses the type's own Equals; an unchanged value raises
            // nothing and returns false.
            if (Equals(storage, value)) return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (propertyName == null)
            {
                return;
            }

            // The per-name actions run before the PropertyChanged subscribers.
            if (propertyChangedActions.ContainsKey(propertyName))
            {
                foreach (var action in propertyChangedActions[propertyName])
                {
                    action(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
