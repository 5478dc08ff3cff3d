/*
 * Describes one navigation target. It is either a pair of left and right view types with a flag
 * naming the main view, or a single view type covering both sides. TypeOfMainView resolves the
 * main type for either form, NavigationManager compares items with Equals, and IsLeftTheMainView
 * raises PropertyChanged through Set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.CustomTypes;

namespace SharedProjectQuamemex.Helpers.NavigationHelpers
{
    public class NavigationItem : INotifyPropertyChanged, IEquatable<NavigationItem>
    {
        public NavigationItem(Type leftViewType, Type rightViewType, bool isLeftTheMainView = false)
        {
            OcupiesBothSides = false;
            _isLeftTheMainView = isLeftTheMainView;
            _leftViewType = leftViewType;
            _rightViewTypeType = rightViewType;
        }

        /// <summary>
        /// The single-view form leaves both side types null and IsLeftTheMainView false.
        /// </summary>
        public NavigationItem(Type viewOcupyingBothSides)
        {
            OcupiesBothSides = true;
            _bothSidesType = viewOcupyingBothSides;
        }

        public bool OcupiesBothSides { get; set; }

        public bool IsLeftTheMainView
        {
            get => _isLeftTheMainView;
            set => Set(ref _isLeftTheMainView, value);
        }

        public Type TypeOfMainView
        {
            get
            {
                if (OcupiesBothSides)
                {
                    return _bothSidesType;
                }

                // For a pair (A, B) this gives A when the flag is true and B otherwise.
                return IsLeftTheMainView ? _leftViewType : _rightViewTypeType;
            }
        }

        public Type _leftViewType;
        public Type _rightViewTypeType;
        public Type _bothSidesType;
        private bool _isLeftTheMainView;

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns false and raises nothing when the name is null or the value equals the stored
        /// one by object.Equals; otherwise it stores the value and raises PropertyChanged.
        /// </summary>
        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                return false;
            }

            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public bool Equals(NavigationItem other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Items built separately with the same types and flags count as equal.
            return _leftViewType == other._leftViewType && _rightViewTypeType == other._rightViewTypeType &&
                   _isLeftTheMainView == other._isLeftTheMainView && OcupiesBothSides == other.OcupiesBothSides &&
                   other._bothSidesType == _bothSidesType;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash leaves out OcupiesBothSides and _bothSidesType, so equal items still
                // share a hash, while every single-view item with the flag left false hashes
                // alike.
                return ((((_leftViewType != null ? _leftViewType.GetHashCode() : 0) * 397) ^
                        (_rightViewTypeType != null ? _rightViewTypeType.GetHashCode() : 0)) * 397) ^
                       _isLeftTheMainView.GetHashCode();
            }
        }
    }
}
