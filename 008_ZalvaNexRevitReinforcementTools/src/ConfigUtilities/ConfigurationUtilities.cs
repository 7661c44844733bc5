using System.Collections;
using System.Reflection;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

namespace ZalvaNex.Revit.ReinforcementTools.ConfigUtilities
{
    /// <summary>
    /// Brings configurations saved in an older layout up to the current one.
    /// </summary>
    public static class ConfigurationUtilities
    {
        /// <summary>
        /// Gives every section, list and type reference that an older file lacks (read as null) its
        /// default, in place, so the windows and the tools find the whole configuration. The
        /// settings window and the tools get the same conversion; a null configuration is left.
        /// </summary>
        public static void CovertFromOldConfig(WallReinforcementConfiguration configuration, bool fromSettingsWindow)
        {
            if (configuration != null)
            {
                SetMissingDefaults(configuration);
            }
        }

        private static void SetMissingDefaults(object section)
        {
            foreach (var field in section.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType;
                if (type == typeof(string) || !type.IsClass)
                {
                    continue;
                }
                var value = field.GetValue(section);
                if (value == null && type.GetConstructor(System.Type.EmptyTypes) != null)
                {
                    value = System.Activator.CreateInstance(type);
                    field.SetValue(section, value);
                }
                if (value is IEnumerable items)
                {
                    foreach (var item in items)
                    {
                        if (item != null)
                        {
                            SetMissingDefaults(item);
                        }
                    }
                }
                else if (value != null)
                {
                    SetMissingDefaults(value);
                }
            }
            // SideSettings keeps its items in a property.
            var itemsProperty = section.GetType().GetProperty("Items");
            if (itemsProperty != null && itemsProperty.CanWrite && itemsProperty.GetValue(section) == null)
            {
                itemsProperty.SetValue(section, System.Activator.CreateInstance(itemsProperty.PropertyType));
            }
            else if (itemsProperty?.GetValue(section) is IEnumerable sideItems)
            {
                foreach (var item in sideItems)
                {
                    if (item != null)
                    {
                        SetMissingDefaults(item);
                    }
                }
            }
        }
    }
}
