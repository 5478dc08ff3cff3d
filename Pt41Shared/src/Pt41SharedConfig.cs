/*
 * Holds the app's persisted settings: zone count, regulation period, boiler-valve hysteresis,
 * keeping and window-mode temperatures, and two flags. Setters go through ConfigBase.Set, and the
 * constructor handles PropertyChanged by writing the static Instance through the static
 * repository's connection once that repository exists and is initialized. CopyTo moves settable
 * public properties onto another object by reflection.
 */
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Repositories;
using SharedProjectQuamemex.RepositoriesAsync;
using System.Reflection;
using System;

namespace Pt41Shared
{
    public class Pt41SharedConfig : ConfigBase
    {
        /// <summary>
        /// Neither static is assigned in this class; until the repository is set and initialized,
        /// changes are not saved.
        /// </summary>
        public static ConfigRepositoryBase<Pt41SharedConfig> Pt41SharedConfigRepoStatic;
        public static Pt41SharedConfig Instance;

        public Pt41SharedConfig()
        {
            // The handler saves Instance, not sender, so a change on any other object writes
            // whatever Instance holds; nothing awaits it, so the setter returns before the write
            // ends.
            PropertyChanged += async (sender, args) =>
            {
                if (Pt41SharedConfigRepoStatic != null && Pt41SharedConfigRepoStatic.Initialized)
                {
                    await Pt41SharedConfigRepoStatic.Connection.UpdateAsync(Instance);
                }
            };
        }

        private bool _isClipAccordingCurrentActive;
        private int _regulationPeriodSeconds;
        private bool _isWindowModeUsed;
        /// <summary>
        /// Starting values equal DefaultZonesCount (8) and HistersisValveBoilerDefault (2.0);
        /// RegulationPeriodSeconds starts at 0 and both flags at false.
        /// </summary>
        private byte _connectedZonesCount = 8;
        private double _hysteresisValveBoiler = 2.0;
        private double _keepingTemp = 15.0;
        private double _windowModeTemp = 0.5;

        public byte ConnectedZonesCount
        {
            get { return _connectedZonesCount; }
            set { Set(ref _connectedZonesCount, value); }
        }

        public bool IsClipAccordingCurrentActive
        {
            get { return _isClipAccordingCurrentActive; }
            set { Set(ref _isClipAccordingCurrentActive, value); }
        }

        public int RegulationPeriodSeconds
        {
            get { return _regulationPeriodSeconds; }
            set { Set(ref _regulationPeriodSeconds, value); }
        }

        public double HysteresisValveBoiler
        {
            get { return _hysteresisValveBoiler; }
            set { Set(ref _hysteresisValveBoiler, value); }
        }

        public double KeepingTemp
        {
            get { return _keepingTemp; }
            set { Set(ref _keepingTemp, value); }
        }

        public bool IsWindowModeUsed
        {
            get { return _isWindowModeUsed; }
            set { Set(ref _isWindowModeUsed, value); }
        }

        public double WindowModeTemp
        {
            get { return _windowModeTemp; }
            set { Set(ref _windowModeTemp, value); }
        }

        /// <summary>
        /// GetProperties also returns public settable properties inherited from ConfigBase, so
        /// those are copied too. Each copy goes through the target's setter, so the target's
        /// PropertyChanged handling applies once per property, and with the repository ready that
        /// can mean one save of Instance for each. A null target makes SetValue throw.
        /// </summary>
        public void CopyTo(Pt41SharedConfig instance)
        {
            foreach (var propertyInfo in typeof(Pt41SharedConfig).GetProperties())
            {
                if (propertyInfo.SetMethod != null)
                {
                    propertyInfo.SetValue(instance, propertyInfo.GetValue(this, null), null);
                }
            }
        }
    }
}
