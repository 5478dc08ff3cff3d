using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// Change handlers of an app that need its program type. InitBase wires the shared ones; the
    /// app's Init calls it once.
    /// </summary>
    public abstract class AppPropertyChangedHandlesBase<T> where T : ProgramModel
    {
        protected readonly AppWidthDataBase<T> AppData;

        protected AppPropertyChangedHandlesBase(AppWidthDataBase<T> appData)
        {
            AppData = appData;
        }

        public abstract void Init();

        /// <summary>
        /// The day data views follow the selected day and program.
        /// </summary>
        protected void InitBase()
        {
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedDay), (sender, args) => RaiseSelectedDayData());
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedProgramId), (sender, args) => RaiseSelectedDayData());
        }

        private void RaiseSelectedDayData()
        {
            AppData.RaisePropertyChanged(nameof(AppData.SelectedDayData));
            AppData.RaisePropertyChanged(nameof(AppData.SelectedDayDataTemp));
            AppData.RaisePropertyChanged(nameof(AppData.SelectedDayDataTuv));
            AppData.RaisePropertyChanged(nameof(AppData.SelectedDayDataTimeProgram));
        }
    }
}
