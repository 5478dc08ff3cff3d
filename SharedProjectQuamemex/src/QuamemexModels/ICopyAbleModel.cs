/*
 * Copies a model into another instance, optionally including its server-side id.
 */
namespace SharedProjectQuamemex.QuamemexModels
{
    public interface ICopyAbleModel<in T>
    {
        void CopyTo(T another, bool shouldCopyIdFromServer);
    }
}
