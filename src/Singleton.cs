    /// <summary>
    /// 单例
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        /// <summary>
        /// Lock shared by threads racing to create the instance.
        /// </summary>
        protected static readonly object staticSyncRoot = new object();

        /// <summary>
        /// 获取单例
        /// </summary>
        public static T Instance
        {
            get
            {
                // Double-checked: the outer test skips locking once created, the inner one lets
                // only one thread construct.
                if (instance == null)
                {
                    lock (staticSyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new T();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// Created lazily on the first Instance read via the required parameterless constructor.
        /// </summary>
        private static T instance = null;
    }
