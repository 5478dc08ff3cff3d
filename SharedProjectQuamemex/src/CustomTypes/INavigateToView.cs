namespace SharedProjectQuamemex.CustomTypes
{
    /// <summary>
    /// A view told by NavigationManager when it is shown, left, or navigated to again. Only views
    /// that already exist are told.
    /// </summary>
    public interface INavigateToView
    {
        void OnNavigatedTo(bool isNavigatingBack);

        void OnNavigatedFrom(bool isNavigatingBack);

        void OnNavigatedToTheSame();
    }
}
