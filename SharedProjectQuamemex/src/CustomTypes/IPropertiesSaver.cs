/*
 * Stores app properties by string key and reads them back, with a fallback default.
 */
namespace SharedProjectQuamemex.CustomTypes
{
    public interface IPropertiesSaver
    {
        void SaveAppProperty<T>(string key, T value);
        T GetValue<T>(string key, T defaultData);
    }
}
