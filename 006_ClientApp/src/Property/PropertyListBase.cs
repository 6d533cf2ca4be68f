/*
 * Gives option classes a reflection-based snapshot and restore. Save appends the name and current
 * value of each public instance property of the runtime type to a caller-supplied list, and Load
 * writes such a list back by property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace ZenroTo.Common.ControlSnapIn.Property {
    public class PropertyListBase {
        public struct OptionValue {
            public String Name;

            public Object Value;
        }

        /// <summary>
        /// Appends without clearing, so entries already in the list are kept.
        /// </summary>
        public void Save(List<OptionValue> optionsObjectState) {
            List<PropertyInfo> propertyInfoList = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField).ToList();

            foreach (var item in propertyInfoList) {
                PropertyInfo propertyInfo = GetType().GetProperty(item.Name);
                Object val = propertyInfo.GetValue(this, null);
                optionsObjectState.Add(new OptionValue { Name = item.Name, Value = val });
            }
        }

        /// <summary>
        /// Applies entries in list order. If a name matches no property, GetProperty returns null
        /// and the call fails.
        /// </summary>
        public void Load(List<OptionValue> optionsObjectState) {
            try {
                foreach (OptionValue optionValue in optionsObjectState) {
                    PropertyInfo propertyInfo = GetType().GetProperty(optionValue.Name);
                    propertyInfo.SetValue(this, optionValue.Value, null);
                }
            } catch (Exception e) {
                // Reflection wraps setter exceptions, so the inner one is rethrown with its
                // original stack trace. Entries applied before the failure stay set.
                ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
            }
        }
    }
}
