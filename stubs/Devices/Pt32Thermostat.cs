// A stand-in of the PT32 room thermostat and of the OpenTherm boiler behind it, as the requests and
// replies of Pt32WifiMqtt/src/AppSpecificProtocol and OpenthermDataProject/src/OtCommunicationProtocol see them; it is not
// that firmware. The room warms while the output is on and cools towards the outdoor temperature
// while it is off; the output follows the desired temperature (the written one, the program's in
// auto mode, the geofence one) with the hysteresis; the operating time, the boiler data, the
// pressure and the error history follow from that over simulated time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devices
{
    public class Pt32Thermostat : DevicePart
    {
        private const ushort Setting = 0x0002; // last written [program, config, temperature(, hot water)]
        private const byte LowPressureError = 0x16;

        private DateTime _last;
        private double _temperature;
        private double _flowTemperature;
        private double _operatingMinutes;
        private double _pressure = 1.5;
        private bool _output;
        private byte _error;
        private readonly List<byte[]> _errorHistory = new List<byte[]>();
        private (int Tenths, bool Output)? _pushed;
        private byte[] _historyPush;

        public Pt32Thermostat(SimulatedDevice device) : base(device)
        {
            _last = device.Now;
            _temperature = device.Initial.StartTemperature;
            _flowTemperature = _temperature;
        }

        private byte[] SettingBytes => Device.Registers.TryGetValue(Setting, out var value) && value.Length >= 3 ? value : new byte[] { 1, 1, 42 };
        private bool IsAuto => (SettingBytes[1] & 0x01) != 0;
        private bool IsOff => SettingBytes[2] == 0;
        private bool IsGeofence => (SettingBytes[1] & 0x10) != 0;
        private bool IsSummer => Device.Get(0xD34D) == 1;

        public override byte[] Answer(byte t1, byte t2, byte[] payload)
        {
            switch (t1 << 8 | t2)
            {
                case 0x0002 when payload.Length >= 3:
                    Device.Write(Setting, payload);
                    Simulate(Device.Now);
                    return SimulatedDevice.Frame(0x80, 0x02, Status());
                case 0x8002: return SimulatedDevice.Frame(0x80, 0x02, Status());
                case 0x5543: // operating time, reset first when asked
                    if (payload.Length > 0 && payload[0] == 1) _operatingMinutes = 0;
                    int hours = (int)(_operatingMinutes / 60);
                    return SimulatedDevice.Frame(0xD5, 0x43, new[] { (byte)(hours >> 8), (byte)hours, (byte)(_operatingMinutes % 60) });
                case 0x0019: // relay / sensor / GSM test
                    if (payload.Length > 0 && payload[0] == 1) _output = !_output;
                    return SimulatedDevice.Ok(t1, t2);
                case 0x0036: return SimulatedDevice.Frame(0x80, 0x36, OpenthermData());
                case 0x802C: return SimulatedDevice.Frame(0x80, 0x2C, _errorHistory.SelectMany(x => x).ToArray());
            }
            return null;
        }

        /// <summary>The desired temperature now: geofence, then the program in auto mode, then the
        /// written one; null while off or in summer mode.</summary>
        private double? Desired(DateTime now)
        {
            if (IsOff || IsSummer) return null;
            if (IsGeofence && Device.Get(0xD554) != 0) return Device.Get(0xD554) / 2.0;
            if (IsAuto && Device.ProgramTemperature(SettingBytes[0], now, out double fromProgram)) return fromProgram;
            return SettingBytes[2] / 2.0;
        }

        private double Outdoor(DateTime now)
        {
            return Device.Initial.OutdoorTemperature + 3 * Math.Sin(2 * Math.PI * (now.TimeOfDay.TotalHours - 9) / 24);
        }

        public override void Simulate(DateTime now)
        {
            double minutes = (now - _last).TotalMinutes;
            if (minutes < 1) return;
            double hysteresis = Device.Get(0xC854, 0, 3) / 10.0;
            // One step a simulated minute, at most two weeks of them; a longer gap jumps.
            int steps = (int)Math.Min(minutes, 20160);
            for (int i = 0; i < steps; i++)
            {
                DateTime time = _last.AddMinutes(i * minutes / steps);
                double outdoor = Outdoor(time);
                double? desired = Desired(time);
                double target = desired ?? 5; // frost protection while off
                if (_temperature < target - hysteresis) _output = true;
                else if (_temperature > target + hysteresis) _output = false;
                double step = minutes / steps;
                _temperature += _output ? 0.05 * step : -(_temperature - outdoor) * 0.002 * step;
                double flowTarget = _output ? Math.Clamp(35 + (20 - outdoor) * 1.5, Device.Get(0xD549, 0, 30), Device.Get(0xD558, 0, 75)) : _temperature;
                _flowTemperature += (flowTarget - _flowTemperature) * Math.Min(1, 0.2 * step);
                if (_output) _operatingMinutes += step;
                // The boiler loses pressure slowly; below 0.8 bar it reports an error.
                _pressure = Math.Max(0.3, _pressure - 0.1 / 1440 * step);
                if (_pressure < 0.8 && _error == 0)
                {
                    _error = LowPressureError;
                    _errorHistory.Add(new[] { (byte)time.Day, (byte)(time.Month - 1), (byte)(time.Year - 2000), (byte)time.Hour, (byte)time.Minute, _error });
                }
            }
            _last = now;
            var shown = ((int)Math.Round(_temperature * 10), _output);
            if (_pushed != shown)
            {
                _pushed = shown;
                _historyPush = History(now);
            }
        }

        public override IEnumerable<byte[]> TakeUnsolicited()
        {
            if (_historyPush == null) yield break;
            yield return SimulatedDevice.Frame(0x38, 0xDC, _historyPush);
            _historyPush = null;
        }

        /// <summary>0x38 0xDC: [0..4] time, [5] desired, [6] whole degrees (b7 negative), [7] tenths
        /// (b7 output).</summary>
        private byte[] History(DateTime now)
        {
            int tenths = (int)Math.Round(Math.Abs(_temperature) * 10);
            return new[]
            {
                (byte)now.Day, (byte)now.Month, (byte)(now.Year - 2000), (byte)now.Hour, (byte)now.Minute,
                (byte)Math.Round((Desired(now) ?? 0) * 2),
                (byte)(Math.Min(tenths / 10, 127) | (_temperature < 0 ? 0x80 : 0)),
                (byte)(tenths % 10 | (_output ? 0x80 : 0))
            };
        }

        /// <summary>0x80 0x02: [0] whole degrees, [2] tenths, [3] program, [4] b0 auto, b7 negative;
        /// [5] desired; [6] b2 off, b3 frost, b6 output; [7] b0 holiday planned, b1 summer, b2 early
        /// start, b6 geofence; [8] hot water (9 and 10 bytes); [9] b0 NTP (10 bytes).</summary>
        private byte[] Status()
        {
            DateTime now = Device.Now;
            int tenths = (int)Math.Round(Math.Abs(_temperature) * 10);
            var status = new byte[Device.Initial.StatusLength];
            status[0] = (byte)Math.Min(tenths / 10, 127);
            status[2] = (byte)(tenths % 10);
            status[3] = SettingBytes[0];
            status[4] = (byte)((IsAuto ? 0x01 : 0) | (_temperature < 0 ? 0x80 : 0));
            status[5] = (byte)Math.Round((Desired(now) ?? 0) * 2);
            status[6] = (byte)((IsOff ? 0x04 : 0) | (IsOff && _temperature < 5 ? 0x08 : 0) | (_output ? 0x40 : 0));
            bool earlyStart = Device.Get(0xC553) == 1 && IsAuto && !_output && Device.ProgramTemperature(SettingBytes[0], now.AddMinutes(60), out double next) && next > _temperature;
            status[7] = (byte)(((SettingBytes[1] & 0x08) != 0 ? 0x01 : 0) | (IsSummer ? 0x02 : 0) | (earlyStart ? 0x04 : 0) | (IsGeofence ? 0x40 : 0));
            if (status.Length > 8) status[8] = SettingBytes.Length > 3 ? SettingBytes[3] : (byte)0;
            return status;
        }

        /// <summary>0x80 0x36, 21 bytes (OpenthermDataProject GetOpenthermDataResponse and its longer variants).</summary>
        private byte[] OpenthermData()
        {
            DateTime now = Device.Now;
            var data = new byte[21];
            int hours = (int)(_operatingMinutes / 60);
            data[0] = (byte)(hours / 100);
            data[1] = (byte)(hours % 100);
            data[2] = (byte)(_operatingMinutes % 60);
            double outdoor = Outdoor(now);
            int outdoorTenths = (int)Math.Round(Math.Abs(outdoor) * 10);
            data[3] = (byte)(outdoorTenths / 10);
            data[4] = (byte)(outdoorTenths % 10);
            // b0 communication fine, b1 plain OpenTherm, b2 equithermal curve, b3 negative outdoor,
            // b5 negative average, b7 average used.
            data[5] = (byte)(0x01 | 0x02 | (Device.Get(0xCB43) != 0 ? 0x04 : 0) | (outdoor < 0 ? 0x08 : 0) | (Device.Initial.OutdoorTemperature < 0 ? 0x20 : 0) | 0x80);
            data[6] = (byte)(_output ? Math.Round(35 + (20 - outdoor) * 1.5) : 0);
            data[7] = (byte)Math.Round(_flowTemperature);
            data[8] = (byte)(_output ? 60 : 0);
            data[10] = (byte)Math.Round(Math.Max(_temperature, _flowTemperature - 10));
            data[11] = (byte)(_output ? 0x40 : 0);
            byte hotWater = SettingBytes.Length > 3 ? SettingBytes[3] : (byte)0;
            data[12] = hotWater;
            data[13] = 35 * 2;
            data[14] = 60 * 2;
            data[15] = (byte)(_output ? Math.Round(_flowTemperature) : 0);
            data[16] = _error;
            int averageTenths = (int)Math.Round(Math.Abs(Device.Initial.OutdoorTemperature) * 10);
            data[17] = (byte)(averageTenths / 10);
            data[18] = (byte)(averageTenths % 10);
            data[19] = (byte)(hotWater / 2);
            data[20] = (byte)Math.Round(_pressure * 10);
            return data;
        }
    }
}
