namespace Assets.Source.Utilities
{
    /// <summary>
    /// Subscribe/unsubscribe hooks and a singleton setup.
    /// </summary>
    public interface IMessaging
    {
        void subscribe();
        void unsubscribe();
    }
    public interface ISingleton
    {
        void singleton();
    }
}
