/*
 * Holds one device's displayed desired and actual temperatures and its auto, output and error
 * flags. Every property setter goes through Set, which raises PropertyChanged only when the stored
 * value really changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SharedProjectQuamemex.Models;

namespace Pt32WifiMqtt.Data {
    public class Pt32AllItemsModel : INotifyPropertyChanged {
        public DeviceModelBase AssociatedDevice { get; set; }

        private double _desiredTemp;
        private double _actualTemp;
        private bool _isAuto;
        private bool _isOutputOn;
        private bool _isError;
        public double DesiredTemp {
            get => _desiredTemp;
            set => Set(ref _desiredTemp, value);
        }

        public double ActualTemp {
            get => _actualTemp;
            set => Set(ref _actualTemp, value);
        }

        public bool IsAuto {
            get => _isAuto;
            set => Set(ref _isAuto, value);
        }

        public bool IsOutputOn {
            get => _isOutputOn;
            set => Set(ref _isOutputOn, value);
        }

        public bool IsError {
            get => _isError;
            set => Set(ref _isError, value);
        }

        public Pt32AllItemsModel(DeviceModelBase associatedDevice) {
            AssociatedDevice = associatedDevice;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns false without storing when no property name is given or when object.Equals finds
        /// the value equal to the stored one. Otherwise it stores the value, raises PropertyChanged
        /// for the calling property and returns true.
        /// </summary>
        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null) {
            if (propertyName == null) {
                return false;
            }
            if (Equals(storage, value)) {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// The name defaults to the calling member, so a property can raise its own change without
        /// naming itself.
        /// </summary>
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null) {

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
