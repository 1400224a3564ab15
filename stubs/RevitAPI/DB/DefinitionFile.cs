// Stand-in for Revit's API: DefinitionFile, a shared parameter file read into its groups and definitions.
using System;
using System.IO;

namespace Autodesk.Revit.DB
{
    public class DefinitionFile
    {
        private DefinitionFile(string filename)
        {
            Filename = filename;
        }

        public string Filename { get; }

        public DefinitionGroups Groups { get; } = new DefinitionGroups();

        // Rows are tab separated: "GROUP id name" and "PARAM guid name datatype datacategory group visible ...".
        internal static DefinitionFile Open(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename)) return null;
            var file = new DefinitionFile(filename);
            var groupNames = new System.Collections.Generic.Dictionary<string, string>();
            foreach (var values in Array.ConvertAll(File.ReadAllLines(filename), n => n.Split('\t')))
            {
                // The description and user-modifiable columns, which Revit reads into the
                // definition, are ignored here.
                if (values[0] == "GROUP" && values.Length > 2)
                    groupNames[values[1]] = file.Groups.Create(values[2]).Name;
                else if (values[0] == "PARAM" && values.Length > 6 && groupNames.TryGetValue(values[5], out var groupName))
                    file.Groups.get_Item(groupName).Definitions.Add(new ExternalDefinition(values[2], new Guid(values[1])) { Visible = values[6] == "1", ParameterType = GetParameterType(values[3]) });
            }
            return file;
        }

        /// <summary>
        /// Unlike Revit, data types not listed here, such as AREA or VOLUME, all become Number.
        /// </summary>
        private static ParameterType GetParameterType(string dataType) =>
            dataType == "YESNO" ? ParameterType.YesNo : dataType == "INTEGER" ? ParameterType.Integer : dataType == "LENGTH" ? ParameterType.Length
            : dataType == "TEXT" ? ParameterType.Text : dataType == "ANGLE" ? ParameterType.Angle
            : dataType == "ELECTRICAL_CURRENT" ? ParameterType.ElectricalCurrent : dataType == "ELECTRICAL_POTENTIAL" ? ParameterType.ElectricalPotential
            : dataType == "ELECTRICAL_POWER" ? ParameterType.ElectricalPower : dataType == "ELECTRICAL_APPARENT_POWER" ? ParameterType.ElectricalApparentPower
            : ParameterType.Number;
    }
}
