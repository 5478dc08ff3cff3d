/*
 * Lets models serialize all of their properties on demand.
 */
namespace SharedProjectQuamemex.QuamemexModels
{
    public interface IModelWithSerializedProperties
    {
        void SeralizeAll();
    }
}
