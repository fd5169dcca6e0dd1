/*
 * Captures an object's public fields and qualifying properties into a flat list of name-keyed
 * values when it is built, and later copies those values back onto a caller's instance. Savegame
 * wraps UnityEngine objects, components and lists of them in these containers, so BinaryFormatter
 * only has to write the list of pairs. The surrogate selector is consulted only during capture, to
 * decide which property types qualify. Keys join the runtime type name and the member name, so
 * loading matches entries by those two names alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SavegamePro.Extensions;
using SavegamePro.Surrogates;
using UnityEngine;

namespace SavegamePro
{
    /// <summary>
    /// A container class for objects which can not be serialized without loss of data with standard .NET BinaryFormatter.
    /// Contains a list of key-value-pairs with properties and fields of the complex object.
    /// </summary>
    [Serializable]
    public class DataContainer
    {
        /// <summary>
        /// Each entry pairs a key such as "MyGame.Player_speed" with the member's value at capture
        /// time; this list is the only field that gets serialized.
        /// </summary>
        private List<KeyValuePair<string, object>> objectData;

        /// <summary>
        /// Kept out of serialization, so it is null after the formatter reads a container back;
        /// Savegame assigns it again before calling Load.
        /// </summary>
        [NonSerialized] public ISurrogateSelector selector;

        /// <summary>
        /// The constructor saves the fields and properties of the <paramref name="obj"/> into a list of key-value-pairs.
        /// </summary>
        /// <param name="obj">The object containing the fields and properties with the values you want to save.</param>
        public DataContainer(object obj, ISurrogateSelector selector)
        {
            objectData = new List<KeyValuePair<string, object>>();
            this.selector = selector;
            // Save reads selector and appends to objectData, so both must be set before this call.
            Save(obj);
        }

        public DataContainer(object obj) : this(obj, new UnitySurrogateSelector()) { }

        void Save(object obj)
        {
            // GetFields without binding flags returns only public fields, static ones included;
            // CanBeSerialized then drops those whose type the runtime does not mark serializable.
            foreach (var field in obj.GetType().GetFields())
            {
                // Serialize public fields that are either serializable or have surrogates within the passed surrogateSelector 
                if (field.CanBeSerialized())
                {
                    // A field speed on MyGame.Player gives "MyGame.Player_speed"; Load rebuilds
                    // the same string from its own obj, so the runtime type must match on both
                    // sides.
                    var key = string.Format("{0}_{1}", obj.GetType(), field.Name);

                    // A member whose read throws is skipped rather than aborting the capture; the
                    // message is logged only when Serialization logging is on.
                    try
                    {
                        var data = new KeyValuePair<string, object>(key, field.GetValue(obj));
                        objectData.Add(data);
                        if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log("Serializing field: " + field.Name + " / " + field.FieldType);
                    }
                    catch (Exception e)
                    {
                        if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log(string.Format("Skipping field: {0}", e.Message));
                    }

                }
            }

            // Properties pass a stricter test: writable, public getter, no index parameters, type
            // not a UnityEngine.Object, and accepted by the selector's CanSerialize.
            foreach (var property in obj.GetType().GetProperties())
            {
                // Only serialize properties that can be serialized
                if (property.CanBeSerialized(selector))
                {
                    var key = string.Format("{0}_{1}", obj.GetType(), property.Name);

                    try
                    {
                        var data = new KeyValuePair<string, object>(key, property.GetValue(obj));
                        objectData.Add(data);
                        if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log("Serializing property: " + property.Name + " / " + property.GetValue(obj) + " / " +
                                      property.PropertyType);
                    }
                    catch (Exception e)
                    {
                        if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log(string.Format("Skipping property: {0}", e.Message));
                    }
                }
            }
        }

        public void Load<T>(ref T obj)
        {
            // Boxing once lets every setter change one shared heap copy; for a struct, passing obj
            // straight to SetValue would box a new temporary each time and the change would be
            // lost. obj must not be null, since GetType is called on it.
            object boxed = obj;
            foreach (var field in obj.GetType().GetFields())
            {
                // Same field test as capture, so only members Save could have stored can match a
                // key.
                if (field.IsPublic && field.FieldType.IsSerializable)
                {
                    var key = string.Format("{0}_{1}", obj.GetType(), field.Name);

                    // The whole list is scanned without stopping at the first match; if a key
                    // appeared twice, the last entry would win.
                    foreach (var data in objectData)
                        if (data.Key.Equals(key))
                        {
                            if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                                Debug.Log(string.Format("Deserializing field {0} with value {1}", field.Name,
                                    data.Value));
                            field.SetValue(boxed, data.Value);
                            if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                                Debug.Log(string.Format("Set field {0} of type {1} with value {2}", field.Name,
                                    field.FieldType, field.GetValue(obj)));
                        }
                }
            }
            
            foreach (var prop in obj.GetType().GetProperties())
            {
                // Any writable, non-indexed property is tried here; properties that capture
                // skipped simply find no key and keep their current value.
                if(!prop.CanWrite || prop.GetIndexParameters().Length > 0) continue;
                var key = string.Format("{0}_{1}", obj.GetType(), prop.Name);

                foreach (var data in objectData)
                    if (data.Key.Equals(key))
                    {
                        // The stored value must be assignable to the property's type; an exception
                        // here is not caught.
                        prop.SetValue(boxed, data.Value);
                        if ((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log("Deserializing property: " + prop.Name + " / " + prop.GetValue(obj) +
                                      " / " + prop.PropertyType);
                    }
            }
            // For a struct this replaces the caller's copy with the updated box; for a class it is
            // the same instance.
            obj = (T)boxed;
        }
    }
}
