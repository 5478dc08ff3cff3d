/*
 * Defines this app's program model and builds its default program list. The list holds nine
 * numbered programs plus a tenth program with Id 10 flagged for TUV mode. That tenth program's
 * Name is always built from localized strings.
 */
using OpenthermDataProject;
using SharedProjectQuamemex.QuamemexModels;
using System.Collections.Generic;
using SharedProjectQuamemex.LocalizationManager;

namespace Pt32WifiMqtt.Data
{
    public class Pt32WifiProgram : ProgramModel
    {

        public override string Name
        {
            get
            {
                // For Id 10 the stored name is ignored, so the label follows the current language.
                // The setter still writes to base.Name.
                if (Id == 10) return SharedStrings.Program + " " + OtStrings.Tuv;
                return base.Name;
            }
            set { base.Name = value; }
        }

        public override bool ProgramCouldHaveChanged()
        {
            return false;
        }
    }

    public class Pt32WifiProgramDataGenerator
    {
        public static List<Pt32WifiProgram> GetPrograms(string programText)
        {
            var listToReturn = new List<Pt32WifiProgram>();

            // For example, i = 0 gives Id 1 and the name programText + " 1". The loop ends at Id
            // 9, which leaves Id 10 for the TUV entry.
            for (int i = 0; i < 9; i++)
            {
                var newProgram =new Pt32WifiProgram
                {
                    Name = $"{programText} {i + 1}"
                };
                newProgram.Id = i + 1;
                listToReturn.Add(newProgram);
            }

            listToReturn.Add(new Pt32WifiProgram
            {
                IsTuvModeSelected = true,
                Id = 10,
                Name = programText + " " + OtStrings.Tuv,
            });

            return listToReturn;
        }
    }
}
