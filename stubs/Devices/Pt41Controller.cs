// A stand-in of the PT41 multi-zone controller, as the requests and replies of
// Pt41Mqtt/src/AppSpecificProtocol see them; it is not that firmware. The auto and manual temperatures
// and the flags of the 32 zones are registers the app writes (0x63 0xA6..0xA8); each connected zone
// warms while it heats and cools otherwise, heating towards its desired temperature (off, keeping
// temperature, its program in auto mode, else the manual one); the zones set as pump or boiler in
// pt41.json (pumpBoilerZones) run while any other zone heats; the current temperatures, the
// tenths/state flags and the operation times (of each zone and of the boiler) are computed from
// that over simulated time.
using System;
using System.Linq;

namespace Devices
{
    public class Pt41Controller : DevicePart
    {
        private const int Zones = 32;
        private readonly double[] _temperature = new double[Zones];
        private readonly bool[] _heating = new bool[Zones];
        private readonly double[] _operatingMinutes = new double[Zones];
        private double _boilerMinutes; // while any zone heats
        private DateTime _last;

        public Pt41Controller(SimulatedDevice device) : base(device)
        {
            _last = device.Now;
            for (int i = 0; i < Zones; i++) _temperature[i] = device.Initial.StartTemperature;
        }

        private int ZoneCount => Math.Min(Zones, (int)Device.Get(0xE39C, 0, 8));

        private byte Zone(ushort key, int zone) => Device.Get(key, zone);

        private bool IsPumpOrBoiler(int zone) => Device.Initial.PumpBoilerZones?.Contains(zone + 1) == true;

        public override byte[] Answer(byte t1, byte t2, byte[] payload)
        {
            switch (t1 << 8 | t2)
            {
                case 0x639C: // connected by [b0 USB, b2 reset]: the number of zones
                    if (payload.Length > 0 && (payload[0] & 0x04) != 0) Array.Clear(_operatingMinutes);
                    return SimulatedDevice.Frame(0xE3, 0x9C, new[] { (byte)ZoneCount });
                case 0xE3A9:
                case 0xE3AE: // whole degrees, b7 negative
                    return SimulatedDevice.Frame(0xE3, t2, PerZone(i => (byte)(Math.Min((int)Math.Abs(Math.Round(_temperature[i] * 10)) / 10, 127) | (_temperature[i] < 0 ? 0x80 : 0))));
                case 0xE3AA:
                case 0xE3AF: // b0-3 tenths, b4 temporarily auto, b5 pump or boiler, b6 heating, b7 state not specified
                    return SimulatedDevice.Frame(0xE3, t2, PerZone(i => (byte)((int)Math.Abs(Math.Round(_temperature[i] * 10)) % 10 | (IsPumpOrBoiler(i) ? 0x20 : 0) | (_heating[i] ? 0x40 : 0) | ((Zone(0xE3A8, i) & 0x20) != 0 ? 0x80 : 0))));
                case 0x5543: // the boiler's operating time, reset first when asked
                    if (payload.Length > 0 && payload[0] == 1) _boilerMinutes = 0;
                    int hours = (int)(_boilerMinutes / 60);
                    return SimulatedDevice.Frame(0xD5, 0x43, new[] { (byte)(hours >> 8), (byte)hours, (byte)(_boilerMinutes % 60) });
                case 0xE3AB: return SimulatedDevice.Frame(0xE3, t2, PerZone(i => (byte)((int)(_operatingMinutes[i] / 60) >> 8)));
                case 0xE3AC: return SimulatedDevice.Frame(0xE3, t2, PerZone(i => (byte)((int)(_operatingMinutes[i] / 60) & 0xFF)));
                case 0xE3AD: return SimulatedDevice.Frame(0xE3, t2, PerZone(i => (byte)(_operatingMinutes[i] % 60)));
            }
            return null;
        }

        private byte[] PerZone(Func<int, byte> value)
        {
            return Enumerable.Range(0, Zones).Select(i => i < ZoneCount ? value(i) : (byte)0).ToArray();
        }

        /// <summary>Flags (0xE3 0xA8): b0 auto, b2 switched off, b5 nothing connected, b7 keeping
        /// temperature.</summary>
        private double? Desired(int zone, DateTime now)
        {
            byte flags = Zone(0xE3A8, zone);
            if ((flags & 0x24) != 0) return null;
            if ((flags & 0x80) != 0) return Device.Get(0xD456) / 2.0;
            if ((flags & 0x01) != 0 && Device.ProgramTemperature(zone + 1, now, out double fromProgram)) return fromProgram;
            return Zone((flags & 0x01) != 0 ? (ushort)0xE3A6 : (ushort)0xE3A7, zone) / 2.0;
        }

        public override void Simulate(DateTime now)
        {
            double minutes = (now - _last).TotalMinutes;
            if (minutes < 1) return;
            double hysteresis = Device.Get(0xC854, 0, 5) / 10.0;
            int steps = (int)Math.Min(minutes, 20160);
            double step = minutes / steps;
            for (int s = 0; s < steps; s++)
            {
                DateTime time = _last.AddMinutes(s * step);
                double outdoor = Device.Initial.OutdoorTemperature;
                for (int i = 0; i < ZoneCount; i++)
                {
                    if (IsPumpOrBoiler(i)) continue;
                    double? desired = Desired(i, time);
                    if (desired == null || _temperature[i] > desired + hysteresis) _heating[i] = false;
                    else if (_temperature[i] < desired - hysteresis) _heating[i] = true;
                    _temperature[i] += _heating[i] ? 0.05 * step : -(_temperature[i] - outdoor) * 0.002 * step;
                    if (_heating[i]) _operatingMinutes[i] += step;
                }
                bool anyHeats = Enumerable.Range(0, ZoneCount).Any(i => _heating[i] && !IsPumpOrBoiler(i));
                for (int i = 0; i < ZoneCount; i++)
                {
                    if (!IsPumpOrBoiler(i)) continue;
                    _heating[i] = anyHeats;
                    if (anyHeats) _operatingMinutes[i] += step;
                }
                if (anyHeats) _boilerMinutes += step;
            }
            _last = now;
        }
    }
}
