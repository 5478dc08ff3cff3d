/*
 * Seeds the program repository with generated programs when it does not hold exactly ten.
 */
using System.Threading.Tasks;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.LocalizationManager;

namespace Pt32WifiMqtt.Helpers
{
	public class DatabaseCreator
	{
		public async Task CreateDb()
		{
			// Any count other than ten, including zero or more than ten, triggers a save.
			if (Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetCount() != 10)
			{
				var list = Pt32WifiProgramDataGenerator.GetPrograms(SharedStrings.Program);
				await Pt32SpecificData.GetInstance().Repositories.ProgramRepository.SaveItemsAsync(list);
			}
		}
	}
}
