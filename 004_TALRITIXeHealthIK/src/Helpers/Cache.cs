using System.Collections.Concurrent;

namespace TALRITIX.eHealth.IK.Helpers
{
    /// <summary>
    /// Preprost predpomnilnik objektov po kljucu (id), skupen vsem nitim.
    /// </summary>
    /// <typeparam name="T">Tip shranjenih objektov.</typeparam>
    internal class Cache<T> where T : class
    {
        private readonly ConcurrentDictionary<string, T> items = new ConcurrentDictionary<string, T>();

        /// <summary>
        /// Vrne shranjen objekt ali null, ce ga ni.
        /// </summary>
        public T Get(string key)
        {
            T item;
            return key != null && items.TryGetValue(key, out item) ? item : null;
        }

        /// <summary>
        /// Shrani objekt pod kljucem; obstojeci objekt z enakim kljucem se zamenja.
        /// </summary>
        public void AddToCache(string key, T item)
        {
            if (key != null)
            {
                items[key] = item;
            }
        }

        /// <summary>
        /// Izprazni predpomnilnik.
        /// </summary>
        public void Clear()
        {
            items.Clear();
        }
    }
}
