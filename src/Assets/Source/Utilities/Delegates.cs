namespace Assets.Source.Utilities
{
    /// <summary>
    /// Despite the file name, this file holds interfaces: subscribe/unsubscribe hooks and a
    /// singleton setup.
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
