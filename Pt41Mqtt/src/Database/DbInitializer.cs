/*
 * Seeds the zone repository with 32 default zones, skipping the work when it already holds exactly
 * 32.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Pt41Shared;
using Pt41Shared.Domain;

namespace Pt41Mqtt.Database
{
    public static class DbInitializer
    {
        #region Methods

        public static async Task CreateDb()
        {
            // Only a count of exactly 32 skips seeding. Any other count, such as 0 or 5, builds
            // all 32 zones again and passes them to SaveItemsAsync.
            if (Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetCount() == 32)
            {
                return;
            }
            var newZones = new List<ZoneModel>();
            for (var i = 0; i < 32; i++)
            {
                var type = ConnectedDeviceType.TempZone;
                // Index 6 becomes zone Id 7 with type IcoZone, and index 7 becomes Id 8 with type
                // IcaZone. Every other zone keeps TempZone.
                switch (i)
                {
                    case 6:
                        type = ConnectedDeviceType.IcoZone;
                        break;

                    case 7:
                        type = ConnectedDeviceType.IcaZone;
                        break;
                }
                // Ids and names are 1-based, so i=0 gives Id 1 and the name "<Zone string> 1". The
                // defaults are a manual temperature of 18 and a current and desired temperature of
                // 15.
                var model = new ZoneModel
                {
                    Name = $"{Pt41SharedStrings.Zone} {i+1}",
                    Id = i + 1,
                    ManuTemp = 18,
                    IsManuMode = false,
                    CurrentTemperature = 15,
                    HasPriority = true,
                    IsTempManagedByKeepingTemp = false,
                    ConnectedDevType = type,
                    WasSwitchedOffByUser = false,
                    DesiredTemp = 15
                };
                newZones.Add(model);
            }

            // All 32 zones are saved together in one call after the loop.
            await Pt41SpecificData.GetInstance().Repositories.ZoneRepository.SaveItemsAsync(newZones);
        }
        #endregion Methods
    }
}
