// Stand-in for Plugin.SecureStorage (not served here): the phone's secure key-value store, kept in memory.
using System.Collections.Concurrent;
using Plugin.SecureStorage.Abstractions;

namespace Plugin.SecureStorage.Abstractions
{
    public interface ISecureStorage
    {
        bool SetValue(string key, string value);
        string GetValue(string key, string defaultValue = null);
        bool DeleteKey(string key);
    }
}

namespace Plugin.SecureStorage
{
    public static class CrossSecureStorage
    {
        public static ISecureStorage Current { get; } = new MemoryStorage();
    }

    class MemoryStorage : ISecureStorage
    {
        /// <summary>
        /// Values last only as long as the process, so each run starts empty, unlike
        /// Plugin.SecureStorage, whose values persist on the device.
        /// </summary>
        readonly ConcurrentDictionary<string, string> colValues = new ConcurrentDictionary<string, string>();
        public bool SetValue(string key, string value) { colValues[key] = value; return true; }
        public string GetValue(string key, string defaultValue = null) => colValues.TryGetValue(key, out var sValue) ? sValue : defaultValue;
        public bool DeleteKey(string key) => colValues.TryRemove(key, out _);
    }
}
