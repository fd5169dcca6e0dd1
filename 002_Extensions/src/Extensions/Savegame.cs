using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SavegamePro.Extensions;
using SavegamePro.Surrogates;
using UnityEngine;

namespace SavegamePro
{
    /// <summary>
    /// A replacement of Unity's PlayerPrefs, which are known to be very limited,
    /// but stores key-value-pairs in a List and serializes it.
    /// </summary>
    /// <example>Important! Reading and writing is handled by .NET's BinaryFormatter. There are several pitfalls!
    /// * Does not work with: 
    ///     - SceneLoading https://forum.unity.com/threads/binaries-compiled-with-mono-net-4-x-equality_1.431605/#post-5316493
    ///     - Serializable GameObjects (Unity Objects don't actually exist within memory and are implicitly converted to null) (Immune: NonSerialized)
    ///     - Unitys Vector2, Vector3 & Quaternion (why?!) (Immune: Because of Surrogates below)
    /// * Does only work with:
    ///     - Serializable Object
    /// * Surrogates (needed for conversion from non serializable complex types):
    ///     - UnityEngine.Vector2, Vector2Int
    ///     - UnityEngine.Vector3, Vector3Int
    ///     - UnityEngine.Color, Color32
    ///     - UnityEngine.Quaternion
    ///     - UnityEngine.Matrix4x4
    ///     - UnityEngine.Bounds
    ///     - UnityEngine.BoundsInt
    ///     - UnityEngine.BoneWeight, BoneWeight1
    /// 
    /// Additionally note that Unity does not allow serializing System.Double in versions after 2017 (but works in 2017.4).
    /// </example>
    public class Savegame
    {
        /// <summary>
        /// This holds bit flags tested with &amp;. Combine them with |, e.g. Serialization | Keys.
        /// </summary>
        public static LogLevel Logging = LogLevel.ReadingWriting;
        
        private SavegameSettings savegameSettings;
        private SurrogateSelector surrogateSelector;
        /// <summary>
        /// One instance is shared by every type registered at runtime through AddSurrogateForType.
        /// </summary>
        private readonly DefaultSurrogate defaultSurrogate;

        /// <summary>
        /// Keys are kept unique by the overwrite check in Save. Every lookup is a linear scan.
        /// </summary>
        private List<KeyValuePair<string, object>> gameData;

        /// <summary>
        /// Stores the types of other surrogates which are not within the UnitySurrogateSelector and need to be loaded/parsed when
        /// the Savegame is read from disk.
        /// </summary>
        private List<Type> surrogateTypeList;

        public string FullFilePath => savegameSettings.FullFilePath;

        /// <summary>
        /// Example: Filepath "/data", Filename "slot1" and FileExtension ".sav" give
        /// "/data/slot1_types.sav".
        /// </summary>
        public string FullFilePathSurrogates => savegameSettings.Filepath + "/" + savegameSettings.Filename +
                                                "_types" + savegameSettings.FileExtension;
        
        public SurrogateSelector SurrogateSelector => surrogateSelector;

        /// <summary>
        /// The same context must be used for AddSurrogate and RemoveSurrogate, because the selector
        /// stores surrogates by type and context together.
        /// </summary>
        readonly StreamingContext streamingContext = new StreamingContext(StreamingContextStates.All);

        /// <param name="settings">Set the storage location and name.</param>
        /// <param name="selector">Pass a safegame pro surrogate selector</param>
        public Savegame(SavegameSettings settings, SurrogateSelector selector)
        {
            savegameSettings = settings;
            surrogateSelector = selector;
            defaultSurrogate = new DefaultSurrogate(surrogateSelector);
            gameData = new List<KeyValuePair<string, object>>();
            surrogateTypeList = new List<Type>();

            // Any existing savegame is loaded at construction, replacing the empty list created
            // above.
            ReadFromDisk();
        }

        /// <inheritdoc cref="Savegame(SavegameSettings,SurrogateSelector)"/>>
        public Savegame(SavegameSettings settings) : this(settings, new UnitySurrogateSelector()) { }

        /// <summary>
        /// Save the current state into a file on disk.
        /// </summary>
        public bool WriteToDisk()
        {
            // An empty savegame is never written, so the previous file on disk stays unchanged.
            if (gameData.Count == 0)
            {
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("No variables to save. Did not write to disk.");
                return false;
            }

            if (!Directory.Exists(savegameSettings.Filepath))
            {
                var directory = Directory.CreateDirectory(savegameSettings.Filepath);
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("CREATED NEW DIRECTORY: " + directory.FullName);
            }

            // The type list is written before the main file so that ReadFromDisk can register
            // those surrogates before the data needs them.
            if (surrogateTypeList.Count > 0)
            {
                WriteSurrogatesToDisk();
            }
            
            // Serializing into memory first means the file is only touched once serialization has
            // succeeded. A SerializationException leaves the old file intact.
            var file = new MemoryStream();
            var formatter = new BinaryFormatter {SurrogateSelector = surrogateSelector};

            try
            {
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("WRITE TO DISK: " + FullFilePath);
                formatter.Serialize(file, gameData);
                File.WriteAllBytes(FullFilePath, file.ToArray());
            }
            catch (SerializationException exception)
            {
                Debug.LogError("Unable to serialize savegame: " + exception.Message);
                return false;
            }
            finally
            {
                file.Close();
            }

            return true;
        }
        
        private void WriteSurrogatesToDisk()
        {
            var file = File.Create(FullFilePathSurrogates);
            // No selector is set here because the list contains only Type objects.
            var formatter = new BinaryFormatter();

            try
            {
                formatter.Serialize(file, surrogateTypeList);
            }
            catch (SerializationException exception)
            {
                // A failure is only logged; WriteToDisk still goes on to write the main file.
                Debug.LogError("Unable to serialize type list: " + exception.Message);
            }
            finally
            {
                file.Close();
            }
            
            if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                Debug.Log("WRITE TO DISK: " + FullFilePathSurrogates);
        }

        /// <summary>
        /// Read the current state from a file on disk.
        /// </summary>
        public void ReadFromDisk()
        {
            // Clear also unregisters runtime surrogates, so only the types listed in the _types
            // file get them back.
            Clear();

            if (!File.Exists(FullFilePath))
            {
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("FILE DOES NOT EXIST YET; use WriteToDisk() to save to file.");
                return;
            }

            // Surrogates must be registered before the main file is deserialized, or values of
            // those types cannot be rebuilt.
            if (File.Exists(FullFilePathSurrogates))
            {
                ReadSurrogatesFromDisk();
            }

            var file = new FileStream(FullFilePath, FileMode.Open);
            var formatter = new BinaryFormatter {SurrogateSelector = surrogateSelector};

            try
            {
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("READ FROM DISK: " + FullFilePath);
                // If deserialization fails, gameData stays empty from Clear.
                gameData = (List<KeyValuePair<string, object>>) formatter.Deserialize(file);
            }
            catch (NullReferenceException exception)
            {
                Debug.LogError("NullReferenceException | Unable to deserialize object: " + exception.Message);
                Debug.LogError("CORRUPT SAVEGAME: " + FullFilePath);
            }
            catch (SerializationException exception)
            {
                Debug.LogError("SerializationException | Unable to deserialize object: " + exception.Message);
                Debug.LogError("CORRUPT SAVEGAME: " + FullFilePath);
            }
            finally
            {
                file.Close();
            }
        }

        private void ReadSurrogatesFromDisk()
        {
            // The list is replaced, not appended to. AddSurrogateForType refills it for each type
            // read.
            surrogateTypeList = new List<Type>();
            
            var file = new FileStream(FullFilePathSurrogates, FileMode.Open);
            var formatter = new BinaryFormatter {SurrogateSelector = surrogateSelector};

            try
            {
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("READ FROM DISK: " + FullFilePathSurrogates);
                var list = (List<Type>)formatter.Deserialize(file);
                foreach (var type in list)
                {
                    AddSurrogateForType(type);
                }
            }
            catch (NullReferenceException exception)
            {
                Debug.LogError("NullReferenceException | Unable to deserialize object: " + exception.Message);
                Debug.LogError("CORRUPT FILE: " + FullFilePathSurrogates);
            }
            finally
            {
                file.Close();
            }
        }

        /// <summary>
        /// Delete a savegame.
        /// </summary>
        /// <example>Use this to delete the entire savegame from disk, to remove all savegames in a file, use Savegame.Clear();</example>
        public void DeleteFromDisk()
        {
            // Missing files are ignored. The in-memory data and runtime surrogates are cleared
            // either way.
            if (File.Exists(FullFilePath))
            {
                File.Delete(FullFilePath);
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("DELETE FROM DISK: " + FullFilePath);
            }

            if (File.Exists(FullFilePathSurrogates))
            {
                File.Delete(FullFilePathSurrogates);
                if ((Logging & LogLevel.ReadingWriting) == LogLevel.ReadingWriting)
                    Debug.Log("DELETE FROM DISK: " + FullFilePathSurrogates);
            }

            Clear();
        }

        /// <summary>
        /// Save a variable.
        /// </summary>
        /// <param name="key">A unique key to revoke from.</param>
        /// <param name="value">A value that should be saved. Unity Objects are converted into a serializable container using the DataContainer class.</param>
        public void Save(string key, object value)
        {
            // value must not be null. It must be an array, a generic IList with at least one type
            // argument, or any other single value.
            Type typeOfList = null;
            if (value.GetType().IsArray)
            {
                typeOfList = value.GetType().GetElementType();
                if((Logging & LogLevel.Serialization) == LogLevel.Serialization)
                    Debug.Log(string.Format("Saving an array with type {0}.", typeOfList.ToString()));
            }else if (value.GetType().GetInterfaces().Contains(typeof(System.Collections.IList)))
            {
                typeOfList = value.GetType()
                    .GetGenericArguments()[0];
                if ((Logging & LogLevel.Serialization) == LogLevel.Serialization)
                    Debug.Log(string.Format("Saving a List with type {0}.", typeOfList.ToString()));
            }
            // Only non-serializable element types are converted. The checks run in this order:
            // GameObject or Component, then any UnityEngine.Object, then an existing surrogate,
            // and otherwise a DefaultSurrogate is registered.
            if (typeOfList != null && !typeOfList.IsSerializable)
            {
                if (IsGameObjectOrComponent(typeOfList))
                {
                    // game objects are recursively parsed with a surrogate selector
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                        Debug.Log(string.Format("{0} is a GameObject or Component; using DataContainer", typeOfList));
                    
                    // The collection is replaced by a List<DataContainer>. LoadList and LoadArray
                    // recognise it by that exact type.
                    var containerList = new List<DataContainer>();
                    
                    // for each element within list:
                    foreach (var o in value as System.Collections.IEnumerable)
                    {
                        // Each element is copied at this point. Later changes to the objects are
                        // only stored by another Save.
                        containerList.Add(new DataContainer(o, surrogateSelector));
                    }
                    value = containerList;
                }else if (IsComplexType(typeOfList))
                {
                    // unity objects are handled as datacontainers
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                            Debug.Log(string.Format("{0} is a complex type; using DataContainer", typeOfList));

                    var containerList = new List<DataContainer>();
                    
                    // for each element within list:
                    foreach (var o in value as System.Collections.IEnumerable)
                    {
                        Debug.Log(o);
                        containerList.Add(new DataContainer(o, surrogateSelector));
                    }
                    value = containerList;
                }else if (surrogateSelector.HasSurrogate(typeOfList))
                {
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                        Debug.Log("SERIALIZE WITH SURROGATE: " + typeOfList.ToString());
                }
                else
                {
                    // This registers the shared DefaultSurrogate and records the type so the
                    // _types file carries it.
                    AddSurrogateForType(typeOfList);
                }
            }else if (typeOfList == null && !value.GetType().IsSerializable)
            {
                if (IsGameObjectOrComponent(value.GetType()))
                {
                    // game objects are recursively parsed with a surrogate selector
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                        Debug.Log(string.Format("{0} is a GameObject or Component; using DataContainer", value.GetType()));
                    value = new DataContainer(value, surrogateSelector);
                }else if (IsComplexType(value.GetType()))
                {
                    // unity objects are handled as datacontainers
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                            Debug.Log(string.Format("{0} is a complex type; using DataContainer", value.GetType()));
                    value = new DataContainer(value, surrogateSelector);
                }else if (surrogateSelector.HasSurrogate(value.GetType()))
                {
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                        Debug.Log("SERIALIZE WITH SURROGATE: " + value.GetType().ToString());
                }
                else
                {
                    AddSurrogateForType(value.GetType());
                }
            }

            // KEY-CHECK: Overwrite existing keys
            for (var i = 0; i < gameData.Count; i++)
            {
                if (gameData[i].Key.Equals(key))
                {
                    gameData[i] = new KeyValuePair<string, object>(key, value);
                    if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                        Debug.Log("OVERWRITE EXISTING KEY: " + key + " | Value: " + value.ToString());
                    // With WriteOnSave set, every Save writes both files.
                    if (savegameSettings.WriteOnSave)
                        WriteToDisk();
                    return;
                }
            }

            // Save new values:
            var newKeyValuePair = new KeyValuePair<string, object>(key, value);
            gameData.Add(newKeyValuePair);
            if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                Debug.Log(string.Format("ADDED NEW KEY: {0} {{ {1} }}", newKeyValuePair.Key, newKeyValuePair.Value));
            
            // Write on every save, if wanted
            if (savegameSettings.WriteOnSave)
            {
                WriteToDisk();
            }
        }

        /// <summary>
        /// This does nothing for types that already have a surrogate, including those from
        /// UnitySurrogateSelector. Such types never enter the type list, and Clear never removes
        /// them.
        /// </summary>
        public void AddSurrogateForType(Type type)
        {
            if (!surrogateSelector.HasSurrogate(type))
            {
                if ((Logging & LogLevel.Keys) == LogLevel.Keys)
                    Debug.Log(string.Format("Adding default surrogate for {0}", type));
                surrogateSelector.AddSurrogate(type, streamingContext, defaultSurrogate);
                surrogateTypeList.Add(type);
            }
        }

        /// <summary>
        /// Load a variable.
        /// </summary>
        /// <param name="key">The key used with this value when it was saved.</param>
        /// <returns>The value with the specified key, if existing.</returns>
        /// <remarks>Use Load<T>(string,ref T) instead if T is a complex type.
        /// See https://forum.unity.com/threads/binaries-compiled-with-mono-net-4-x-equality_372694/#post-5304955</remarks>
        public T Load<T>(string key)
        {
            // These types are stored as DataContainer, which cannot be cast to T.
            if (IsGameObjectOrComponent(typeof(T)) || IsComplexType(typeof(T)))
                throw new System.ArgumentException("Load this type with the void Load<T>(string key, ref T obj) method!");


            if (typeof(T).GetInterfaces().Contains(typeof(System.Collections.IList)))
            {
                // For arrays the element type is used; for lists, the first generic argument.
                var listType = typeof(T).IsArray ? typeof(T).GetElementType() : typeof(T).GetGenericArguments()[0];
                if (IsGameObjectOrComponent(listType) || IsComplexType(listType))
                {
                    throw new System.ArgumentException(
                        string.Format($"Saved data is a List with a complex type: Use LoadList to load this data.")); 
                }
            }
            
            for (var i = 0; i < gameData.Count; i++)
            {
                // Keys are compared exactly, so "Score" and "score" are different keys.
                if (gameData[i].Key.Equals(key))
                {
                    // This throws InvalidCastException if the stored value is not a T.
                    return (T)gameData[i].Value;
                }
            }

            // A missing key throws instead of returning default(T).
            throw new System.ArgumentException("Key does not exist: " + key);
        }

        /// <inheritdoc cref="Load{T}(string)"/>>
        /// <param name="key">The key used with this value when it was saved.</param>
        /// <param name="obj">Pass-by-reference value allowing changes on unity complex types.</param>
        public void Load<T>(string key, ref T obj)
        {
            for (var i = 0; i < gameData.Count; i++)
            {
                if (gameData[i].Key.Equals(key))
                {
                    if(gameData[i].Value.GetType().Equals(typeof(List<DataContainer>)))
                        throw new ArgumentException(
                            string.Format($"Saved data is a List: Use LoadList to load this data."));
                    if (gameData[i].Value.GetType().Equals((typeof(DataContainer))))
                    {
                        var container = (DataContainer)gameData[i].Value;
                        // The container's selector is not serialized, so it is set again after a
                        // read from disk.
                        container.selector = surrogateSelector;
                        // obj must be an existing instance; the saved members are copied into it.
                        container.Load(ref obj);
                    }
                    else
                    {
                        obj = (T)gameData[i].Value;
                    }
                    return;
                }
            }

            throw new System.ArgumentException("Key does not exist: " + key);
        }
        
        /// <param name="key"> The key used with this value when it was saved. </param>
        /// <param name="obj">Pass-by-reference value allowing changes on unity complex types </param>
        public void LoadList<T>(string key, ref System.Collections.Generic.List<T> obj)
        {
            for (var i = 0; i < gameData.Count; i++)
            {
                if (gameData[i].Key.Equals(key))
                {
                    if (gameData[i].Value.GetType().Equals(typeof(List<DataContainer>)))
                    {
                        var savedList = (List<DataContainer>) gameData[i].Value;
                        // obj must hold at least as many elements as were saved, or ElementAt
                        // throws. Elements are updated by index, and any extra elements are left
                        // unchanged.
                        for (var index = 0; index < savedList.Count; index++)
                        {
                            savedList[index].selector = surrogateSelector;
                            var current = obj.ElementAt(index);
                            savedList[index].Load(ref current);
                            // Writing back is needed when T is a value type, because current is a
                            // copy.
                            obj[index] = current;
                        }
                    }
                    else
                    {
                        // Data that was not converted to containers replaces the caller's list
                        // reference.
                        obj = (List<T>) gameData[i].Value;
                    }
                    return;
                }
            }

            throw new System.ArgumentException("Key does not exist: " + key);
        }
        /// <inheritdoc cref="LoadList(string,ref System.Collections.Generic.List{T})"/>>
        public void LoadArray<T>(string key, ref T[,] obj)
        {
            for (var i = 0; i < gameData.Count; i++)
            {
                if (gameData[i].Key.Equals(key))
                {
                    if (gameData[i].Value.GetType().Equals(typeof(List<DataContainer>)))
                    {
                        var savedList =
                            (List<DataContainer>) gameData[i].Value;
                        // Containers are matched to elements in the array's row-by-row enumeration
                        // order. For a [2,3] array the fourth container goes to element [1,0].
                        var rank0 = obj.GetEnumerator();
                        foreach (DataContainer container in savedList)
                        {
                            
                            rank0.MoveNext();
                            container.selector = surrogateSelector;
                            var current = (T) rank0.Current;
                            container.Load(ref current);
                        }
                    }
                    else
                    {
                        obj = (T[,]) gameData[i].Value;
                    }
                    return;
                }
            }

            throw new System.ArgumentException("Key does not exist: " + key);
        }

        private bool IsGameObjectOrComponent(Type type)
        {
            if (type.IsSubclassOf(typeof(Component)))
                return true;
            // This is true for GameObject and every type it derives from, including
            // UnityEngine.Object and System.Object.
            if (type.IsAssignableFrom(typeof(GameObject)))
                return true;
            return false;
        }
        
        private bool IsComplexType(Type type)
        {
            // This is true for UnityEngine.Object, its base type System.Object, and all of its
            // subclasses.
            return type.IsAssignableFrom(typeof(UnityEngine.Object)) ||
                   type.IsSubclassOf(typeof(UnityEngine.Object));
        }

        /// <summary>
        /// Remove a key + value from the current savegame. Please make sure to write to disk after removing and loading your desired values if you don't want a corrupt savegame.
        /// </summary>
        /// <param name="key">The key used with this value when it was saved.</param>
        /// <remarks>Unity 2019+: Deleting complex types from save game may result in a SerializationException: https://forum.unity.com/threads/binaries-compiled-with-mono-net-4-x-equality_372694/#post-7135882</remarks>
        public void Remove(string key)
        {
            // The loop returns right after Remove. Continuing a foreach over the modified list
            // would throw InvalidOperationException.
            foreach (var pair in gameData)
            {
                if (pair.Key.Equals(key))
                {
                    // The type is read before removal so its surrogate registration can be checked
                    // afterwards.
                    var type = pair.Value.GetType();
                    gameData.Remove(pair);
                    CleanSurrogateTypeList(type);
                    return;
                }
            }
        }

        private void CleanSurrogateTypeList(Type type)
        {
            foreach (var pair in gameData)
            {
                // is type still somewhere used in the savegame?
                if (pair.Value.GetType().Equals(type))
                {
                    return;
                }
            }
            // no: remove from type list:
            surrogateTypeList.Remove(type);
        }

        /// <summary>
        /// Remove all saved key-value-pairs from the savegame. Use Savegame.WriteToDisk() to save the changes persistently.
        /// </summary>
        public void Clear()
        {
            gameData.Clear();
            // Only surrogates added at runtime are removed. Those added in the selector's
            // constructor stay.
            foreach (var type in surrogateTypeList)
                surrogateSelector.RemoveSurrogate(type, streamingContext);
            surrogateTypeList.Clear();
        }
    }
}
