/*
 * A generic serialization surrogate that writes an object as one SerializationInfo entry per
 * public field and settable property, keyed by runtime type name plus member name, and writes
 * those entries back onto the instance on deserialization. Fields qualify when their type is
 * marked serializable; properties also need a setter, no index parameters and a pass from
 * CanSerialize. Savegame and UnitySurrogateSelector each register one instance for the types that
 * have no dedicated surrogate, passing their own selector so that the property check sees the
 * formatter's registrations.
 */
using System;
using System.Runtime.Serialization;
using SavegamePro.Extensions;
using UnityEngine;

namespace SavegamePro.Surrogates
{
    /// <summary>
    /// Serialize all public fields and properties (if a setter exists) inside all game objects, e.g. user defined structs.
    /// </summary>
    /// <remarks>This class acts as a default implementation for all types not covered in SavegamePro.</remarks>
    public class DefaultSurrogate : ISerializationSurrogate
    {
        /// <summary>
        /// Read only through CanSerialize when properties are chosen; it is not itself written to
        /// any stream.
        /// </summary>
        [NonSerialized] public ISurrogateSelector mySelector;

        public DefaultSurrogate(ISurrogateSelector selector)
        {
            mySelector = selector;
        }

        /// <summary>
        /// Without an argument, a newly created SurrogateSelector is used for the property check.
        /// </summary>
        public DefaultSurrogate() : this(new SurrogateSelector()) { }

        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                Debug.Log("Serializing: " + obj.GetType());

            foreach (var field in obj.GetType().GetFields())
            {
                // Serialize public fields that are not custom types
                if (field.IsPublic && field.FieldType.IsSerializable)
                {
                    // Same key scheme as DataContainer, for example "UnityEngine.Color_r";
                    // SetObjectData must rebuild identical keys from the same type.
                    var key = string.Format("{0}_{1}", obj.GetType(), field.Name);
                    // The declared member type is stored with the value, so that GetValue can
                    // request it back as that type.
                    info.AddValue(key, field.GetValue(obj), field.FieldType);
                    if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                        Debug.Log("Serializing field: " + field.Name + " / " + field.FieldType);
                }
            }
            
            // Read and write apply the same filter, so the keys written are exactly the keys read;
            // a change to one condition must be mirrored in SetObjectData.
            foreach (var property in obj.GetType().GetProperties())
            {
                // only serialize public properties with setter
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && mySelector.CanSerialize(property))
                {
                    var key = string.Format("{0}_{1}", obj.GetType(), property.Name);
                    info.AddValue(key, property.GetValue(obj), property.PropertyType);
                    if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                        Debug.Log("Serializing property: " + property.Name + " / " +property.GetValue(obj) + " / " + property.PropertyType);
                }
            }
        }

        /// <summary>
        /// Fills the instance passed in by the formatter and returns it as the deserialized value.
        /// </summary>
        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context,
            ISurrogateSelector selector)
        {
            if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                Debug.Log("Deserializing type: " + obj.GetType());

            foreach (var field in obj.GetType().GetFields())
            {
                if (field.IsPublic && field.FieldType.IsSerializable)
                {
                    var key = string.Format("{0}_{1}", obj.GetType(), field.Name);

                    // SerializationInfo.GetValue throws SerializationException for a missing key,
                    // for example when the type gained a public field after the data was written.
                    field.SetValue(obj, info.GetValue(key, field.FieldType));
                    if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                        Debug.Log("Deserializing field: " + field.Name + " / " + field.FieldType);
                }
            }

            foreach (var property in obj.GetType().GetProperties())
            {
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && mySelector.CanSerialize(property))
                {
                    var key = string.Format("{0}_{1}", obj.GetType(), property.Name);
                    
                    var val = info.GetValue(key, property.PropertyType);
                    
                    if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                        Debug.Log("Deserializing property: " + property);
                    // A stored null leaves the property with the value the instance already holds.
                    if (val != null)
                    {
                        // An enum value can arrive as its name or as a number. For enum Mode {
                        // Off, On }, the string "On" matches a name and is parsed to Mode.On, and
                        // Enum.ToObject keeps it; a stored 1 matches no name, and ToObject turns
                        // it into Mode.On. A string matching no name makes ToObject throw.
                        if (property.PropertyType.IsEnum)
                        {
                            var names = property.PropertyType.GetEnumNames();
                            for (var i = 0; i < names.Length; i++)
                            {
                                // Equal only when val is a string with exactly the same
                                // case-sensitive text.
                                if (names[i].Equals(val))
                                {
                                    val = Enum.Parse(property.PropertyType, names[i]);
                                    break;
                                }
                            }
                            val = Enum.ToObject(property.PropertyType, val);
                            if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                                Debug.Log(string.Format("Converted value to enum type {0} with value {1}", val.GetType(), val));
                        }
                        
                        // A failing setter is logged and rethrown, which stops deserialization of
                        // the whole graph.
                        try
                        {
                            if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                                Debug.Log(string.Format("Trying to set {0} with value {1} of type {2}", property.Name, val, val.GetType()));
                            property.SetValue(obj, val);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e.Message);
                            Debug.LogError(e.InnerException.ToString());
                            throw e;
                        }
                        if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log(string.Format("Set value to {0}", property.GetValue(obj)));
                    }
                    else
                    {
                        if((Savegame.Logging & LogLevel.Serialization) == LogLevel.Serialization)
                            Debug.Log("Value is null...");
                    }
                }
            }
            return obj;
        }
    }
}
