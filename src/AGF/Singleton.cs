namespace AGF
{
    /// <summary>
    /// Lazy singleton: the first access creates the instance, stores it, then lets it initialise.
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        protected static T ms_instance;

        public static T Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    ms_instance = new T();
                    ms_instance.InitSingleton();
                }
                return ms_instance;
            }
        }

        protected virtual void InitSingleton()
        {
        }
    }
}
