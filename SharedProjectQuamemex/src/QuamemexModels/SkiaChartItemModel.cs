/*
 * Holds one chart sample, with desired and actual temperature, output state and an undefined flag,
 * keyed in SQLite by its timestamp; equality from ModelBase still compares only Id.
 */
using System;
using SharedProjectQuamemex.SharedConstants;
using SQLite;

namespace SharedProjectQuamemex.QuamemexModels
{
    public class SkiaChartItemModel : ModelBase
    {
        [PrimaryKeyAttribute]
        public DateTime ChartItemDate { get; set; }

        public double DesiredTemp { get; set; }
        public double ActualTemp { get; set; }
        public bool IsOutputOn { get; set; }
        public bool IsUndefined { get; set; }

        // Not used only to respect IItem with ID interface and ModelBase
        public override int Id { get; set; }

        public override string ToString()
        {
            return $"{ChartItemDate} act {ActualTemp} des {DesiredTemp} {IsOutputOn}";
        }
    }
}
