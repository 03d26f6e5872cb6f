/*
 * Keeps process-wide display aliases for type properties and for enum values, and guards each
 * table by locking the dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alrato.Data {
  public class Settings {
    private static readonly Dictionary<Type, Dictionary<string, string>> propertyAliases = new Dictionary<Type, Dictionary<string, string>>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetPropertyAlias(Type type, string property) {
      // Reads take the lock too, as a Dictionary cannot be read while another thread adds to it.
      lock (propertyAliases) {
        // Even a plain lookup registers an empty alias table for the type, so every type ever
        // queried stays in the dictionary.
        if (!propertyAliases.ContainsKey(type))
          propertyAliases.Add(type, new Dictionary<string, string>());

        if (propertyAliases[type].ContainsKey(property))
          return propertyAliases[type][property];
      }

      // If this type has no alias, the lookup recurses up BaseType after leaving the lock. An
      // alias set for Name on a base class therefore also serves derived types, and once a type
      // has no base the property name itself is returned.
      return (type.BaseType != null) ? GetPropertyAlias(type.BaseType, property) : property;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPropertyAlias(Type type, string property, string text) {
      lock (propertyAliases) {
        if (!propertyAliases.ContainsKey(type))
          propertyAliases.Add(type, new Dictionary<string, string>());

        if (propertyAliases[type].ContainsKey(property))
          propertyAliases[type][property] = text;
        else
          propertyAliases[type].Add(property, text);
      }
    }


    private static readonly Dictionary<Enum, string> enumAliases = new Dictionary<Enum, string>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetEnumAlias(Enum value) {
      lock (enumAliases) {
        // Enum keys compare by both enum type and value, and a value with no alias falls back to
        // its ToString name.
        if (!enumAliases.ContainsKey(value))
          return value.ToString();

        return enumAliases[value];
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEnumAlias(Enum value, string text) {
      lock (enumAliases) {
        if (enumAliases.ContainsKey(value))
          enumAliases[value] = text;
        else
          enumAliases.Add(value, text);
      }
    }
  }
}
