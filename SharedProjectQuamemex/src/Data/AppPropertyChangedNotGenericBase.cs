using System;
using System.Collections.ObjectModel;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// Change handlers of an app that do not depend on its program type.
    /// </summary>
    public abstract class AppPropertyChangedNotGenericBase
    {
        /// <summary>
        /// Raised with the new list when the other users of the selected user are replaced.
        /// </summary>
        public event EventHandler<ObservableCollection<UserModelApplication>> UsersOfSelectedUserChangedEventHandler;

        protected AppPropertyChangedNotGenericBase()
        {
            var anotherUsers = ((AppBase)Xamarin.Forms.Application.Current).AppWidthDataBaseNotGeneric.SelectedUser.AnotherUsers;
            anotherUsers.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(anotherUsers.Items))
                {
                    UsersOfSelectedUserChangedEventHandler?.Invoke(this, anotherUsers.Items);
                }
            };
        }

        public abstract void Init();
    }
}
