using System.Linq;
using SharedProjectQuamemex.QuamemexModels;
using Xamarin.Forms;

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

        public DayDataModel SelectedDayData => GetSelectedDay(SelectedProgramForEditing);

        public DayDataModel SelectedDayDataTemp => GetSelectedDay(SelectedTempProgramForEditing);

        public DayDataModel SelectedDayDataTuv => GetSelectedDay(SelectedTuvProgramForEditing);

        public DayDataModel SelectedDayDataTimeProgram => GetSelectedDay(SelectedTimeProgramForEditing);

        private static DayDataModel GetSelectedDay(T program)
        {
            return program?.DayDatas?.FirstOrDefault(x => x.Day == ComProtocolConfig.Instance.SelectedDay);
        }

        public Binding GetBinding(string path)
        {
            return new Binding { Source = this, Path = path };
        }
    }
}
