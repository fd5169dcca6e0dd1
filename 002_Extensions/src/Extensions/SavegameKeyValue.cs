using System;

namespace SavegamePro
{

    /// <summary>
    /// Serializable key-value struct; instead of tuples. Allows access via e.g. gameData[0].Key / gameData[0].Value
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    [Serializable]
    public struct KeyValuePair<K, V>
    {
        /// <summary>
        /// Within the SavegamePro namespace this struct shadows
        /// System.Collections.Generic.KeyValuePair. Its setters allow a whole entry to be replaced.
        /// </summary>
        public K Key { get; set; }
        public V Value { get; set; }
        public KeyValuePair(K key, V value)
        {
            Key = key;
            Value = value;
        }
    }
}
