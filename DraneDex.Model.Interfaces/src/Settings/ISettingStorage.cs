/*
 * Declares a settings store whose string values are addressed by table name and integer id. Values
 * can be loaded or saved one at a time or as a list of ISettingItem.
 */
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Settings
{
  public interface ISettingStorage
  {
    string LoadSetting(string tableName, int id);

    List<ISettingItem> LoadSettings(string tableName);

    void SaveSetting(string tableName, int id, string value);

    void SaveSettings(string tableName, List<ISettingItem> settingItems);
  }
}
