/*
 * Holds a configuration file path for data binding, and exposes the file name without its
 * extension as Name, which is also what ToString returns.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace SharedProjectQuamemex.QuamemexModels
{
    public class ConfigurationModel : INotifyPropertyChanged
    {
        private string _filePath;

        /// <summary>
        /// Derived on each read. For example, a FilePath of "configs/summer.cfg" gives "summer".
        /// </summary>
        public string Name => Path.GetFileNameWithoutExtension(FilePath);

        public string FilePath
        {
            get => _filePath;
            // Raises PropertyChanged for FilePath only, not for Name, even though Name changes
            // with it.
            set => Set(ref _filePath, value);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns false and raises nothing when the value is equal, as decided by object.Equals,
        /// or when no property name is available.
        /// </summary>
        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
                return false;

            if (Equals(storage, value))
                return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
