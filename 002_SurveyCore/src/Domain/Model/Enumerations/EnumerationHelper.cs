/*
 * Finds Enumeration instances by reflecting over the public static fields that a type declares,
 * then picks one by Value or DisplayName. Every lookup repeats the reflection scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Tarantino.Core.Commons.Model.Enumerations;

namespace Survey.Core.Domain.Model.Enumerations
{
    public static class EnumerationHelper
    {
        #region Public Methods
        
        public static IEnumerable<Enumeration> GetAll(Type enumerationType)
        {
            // DeclaredOnly skips fields inherited from base types. Each remaining field must hold
            // an Enumeration, or the Cast throws when the result is enumerated.
            FieldInfo[] fields = enumerationType.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static);
            return fields.Select(f => f.GetValue(null)).Cast<Enumeration>();
        }

        public static Enumeration FromValue(Type enumerationType, int enumerationValue)
        {
            // Throws InvalidOperationException when no field, or more than one field, has the
            // value.
            return GetAll(enumerationType).Single(e => e.Value == enumerationValue);
        }

        public static Enumeration FromValueOrDefault(Type enumerationType, int enumerationValue)
        {
            // Returns null when nothing matches, but still throws if two fields share the value.
            return GetAll(enumerationType).SingleOrDefault(e => e.Value == enumerationValue);
        }

        public static Enumeration FromDisplayNameOrDefault(Type enumerationType, string displayName)
        {
            return GetAll(enumerationType).SingleOrDefault(e => e.DisplayName == displayName);
        }

        #endregion
    }
}
