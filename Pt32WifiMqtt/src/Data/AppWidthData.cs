/*
 * Supplies the Pt32 program selections that bindings read, looking programs up by id in the
 * repository on every read. The shown program is picked from ComProtocolConfig: in even/odd mode
 * by the parity of the current week, otherwise by the stored id. Reading SelectedProgram writes
 * the chosen id back into ComProtocolConfig.SelectedProgramId.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static SharedProjectQuamemex.CustomTypes.DayOfWeek;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using Pt32WifiMqtt.Helpers;

namespace Pt32WifiMqtt.Data {
    public class AppWidthData : AppWidthDataBase<Pt32WifiProgram> {
        private readonly RepositoriesManager _repo;

        public AppWidthData(RepositoriesManager repo) {
            _repo = repo;
        }

        /// <summary>
        /// Null when no program has the editing id held in Pt32Config.
        /// </summary>
        public override Pt32WifiProgram SelectedProgramForEditing =>
            _repo.ProgramRepository.GetAll()
                .FirstOrDefault(x => x.Id == Pt32Config.Instance.SelectedProgramIdForEditing);

        /// <summary>
        /// A program found for editing is split by IsTuvModeSelected, so at most one of these two
        /// properties is non-null.
        /// </summary>
        public override Pt32WifiProgram SelectedTempProgramForEditing =>
            SelectedProgramForEditing != null && !SelectedProgramForEditing.IsTuvModeSelected
                ? SelectedProgramForEditing
                : null;

        public override Pt32WifiProgram SelectedTuvProgramForEditing => SelectedProgramForEditing != null && SelectedProgramForEditing.IsTuvModeSelected
            ? SelectedProgramForEditing
            : null;

        public override Pt32WifiProgram SelectedTimeProgramForEditing => null;

        public Pt32WifiProgram SelectedProgram {
            get {
                if (ComProtocolConfig.Instance.IsEvenOddModeSelected) {
                    var dfi = DateTimeFormatInfo.CurrentInfo;
                    // Even week numbers under the current culture's calendar rule select program 8
                    // and odd ones program 9; if no format info is available, the lifted
                    // comparison is false and program 9 is used.
                    var weekOfYear = dfi?.Calendar.GetWeekOfYear(DateTime.Now, dfi.CalendarWeekRule,
                                         dfi.FirstDayOfWeek) %
                                     2 ==
                                     0;
                    if (weekOfYear) {
                        ComProtocolConfig.Instance.SelectedProgramId = 8;
                        return _repo.ProgramRepository.GetAll()
                            .FirstOrDefault(x => x.Id == 8);
                    }

                    ComProtocolConfig.Instance.SelectedProgramId = 9;
                    return _repo.ProgramRepository.GetAll()
                        .FirstOrDefault(x => x.Id == 9);
                }

                // Clamps the id to the range 1 to count minus 2 before the lookup: with 9
                // programs, an id of 12 becomes 7 and 0 becomes 1.
                ComProtocolConfig.Instance.SelectedProgramId = Math.Max(1,
                    Math.Min(ComProtocolConfig.Instance.SelectedProgramId, _repo.ProgramRepository.GetCount() - 2));
                return _repo.ProgramRepository.GetAll()
                    .FirstOrDefault(x => x.Id == ComProtocolConfig.Instance.SelectedProgramId);
            }
        }

        /// <summary>
        /// Requires a selected program that has a day marked currently active; otherwise First
        /// throws.
        /// </summary>
        public MyDayOfWeek CurrentDayData => SelectedProgram.DayDatas.First(x => x.IsCurrentlyActive).Day;

        public List<Pt32WifiProgram> AvaiablePrograms {
            get {
                if (ComProtocolConfig.Instance.IsEvenOddModeSelected) {
                    var dfi = DateTimeFormatInfo.CurrentInfo;
                    var weekOfYear = dfi?.Calendar.GetWeekOfYear(DateTime.Now, dfi.CalendarWeekRule,
                                         dfi.FirstDayOfWeek) %
                                     2 == 0;
                    if (weekOfYear) {
                        return _repo.ProgramRepository.GetAll().Where(x => x.Id == 8).ToList();
                    }

                    return _repo.ProgramRepository.GetAll().Where(x => x.Id == 9).ToList();
                }

                // Normal mode lists the programs with ids up to 7, leaving 8 and 9 to even/odd
                // mode.
                return _repo.ProgramRepository.GetAll().Where(x => x.Id <= 7).ToList();
            }
        }

        public List<string> StringsForCarousel => AvaiablePrograms.Select(x => x.Name).ToList();
    }
}
