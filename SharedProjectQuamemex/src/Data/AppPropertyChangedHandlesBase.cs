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
        /// The day data views follow the selected day.
        /// </summary>
        protected void InitBase()
        {
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedDay), (sender, args) => RaiseSelectedDayData());
        }

        /// <summary>
        /// Refreshes everything bound to the program being edited and its selected day.
        /// </summary>
        public virtual void RaiseProgramChanges()
        {
            AppData.RaisePropertyChanged(nameof(AppData.SelectedProgramForEditing));
            AppData.RaisePropertyChanged(nameof(AppData.SelectedTempProgramForEditing));
            AppData.RaisePropertyChanged(nameof(AppData.SelectedTuvProgramForEditing));
            AppData.RaisePropertyChanged(nameof(AppData.SelectedTimeProgramForEditing));
            RaiseSelectedDayData();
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
