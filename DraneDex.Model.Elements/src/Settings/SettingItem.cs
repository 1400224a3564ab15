using DraneDex.Model.Interfaces.Settings;

namespace DraneDex.Model.Elements.Settings
{
    /// <summary>
    /// One row of a settings table: the owner's id and the setting as text.
    /// </summary>
    public class SettingItem : ISettingItem
    {
        public SettingItem(int id, string value)
        {
            Id = id;
            Value = value;
        }

        public int Id { get; }

        public string Value { get; set; }
    }
}
