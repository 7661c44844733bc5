/*
 * Models a selectable configuration group identified by Id and Name, including an unassigned
 * placeholder item whose Id is "-1". Equals and GetHashCode both key on Id, while IsEqualTo
 * compares only Name.
 */
using ZalvaNex.Common.Model;


namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    public class ConfigurationGroupItem : DisplayModel
    {
        public ConfigurationGroupItem()
        {
        }

        public ConfigurationGroupItem(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Two items with different Ids but the same Name count as equal here.
        /// </summary>
        public bool IsEqualTo(ConfigurationGroupItem other)
        {
            if (Name == other.Name)
            {
                return true;
            }

            return false;
        }

        public static ConfigurationGroupItem GetNotAssignedItem()
        {
            return new ConfigurationGroupItem("-1", Ac.Mui.Localization.GetString("labelNotAssigned"));
        }

        public bool IsValidConfigurationGroup()
        {
            // Compares by name against the localized label, so any item named like it is invalid.
            return !IsEqualTo(GetNotAssignedItem());
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ConfigurationGroupItem item))
            {
                return false;
            }

            // Matches GetHashCode, so hashed collections treat same-Id items as one.
            return Id == item.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
