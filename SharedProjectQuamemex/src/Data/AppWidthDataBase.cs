using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// The program being edited and its day selected in ComProtocolConfig.SelectedDay. The day
    /// data views bind to these by string path.
    /// </summary>
    public abstract class AppWidthDataBase<T> : PropertyChangedBase where T : ProgramModel
    {
        public abstract T SelectedProgramForEditing { get; }

        public abstract T SelectedTempProgramForEditing { get; }

        public abstract T SelectedTuvProgramForEditing { get; }

        public abstract T SelectedTimeProgramForEditing { get; }

        public DayDataModel SelectedDayData => ComProtocolConfig.Instance.SelectedDay.GetCurrentDayData(SelectedProgramForEditing);

        public DayDataModel SelectedDayDataTemp => ComProtocolConfig.Instance.SelectedDay.GetCurrentDayData(SelectedTempProgramForEditing);

        public DayDataModel SelectedDayDataTuv => ComProtocolConfig.Instance.SelectedDay.GetCurrentDayData(SelectedTuvProgramForEditing);

        public DayDataModel SelectedDayDataTimeProgram => ComProtocolConfig.Instance.SelectedDay.GetCurrentDayData(SelectedTimeProgramForEditing);
    }
}
