/*
 * Static shortcut to the Pt32 app-wide selection state held by Pt32SpecificData's singleton.
 */
namespace Pt32WifiMqtt.Data
{
    public class Pt32Container
    {
        public static Pt32AppWidthDataNoGeneric AppWidthDataNoGenPt32 => Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen;
    }
}
