/*
 * Reports how DIU map to pixels and the device's total height in DIU.
 */
namespace SharedProjectQuamemex.CustomTypes
{
    public interface IDiuToPixelRatio
    {
        double GetDiuToPixelRatio();
        double GetDiuTotalDeviceHeight();
    }
}
