/*
 * Loads the shared-parameter file currently set in the Revit application and indexes it in memory,
 * with group rows keyed by numeric id and parameter rows keyed by GUID. The constructor opens and
 * parses the file at once, so a missing file fails at construction. Parsing is a single pass in
 * file order, and each PARAM row is resolved against the groups already read. The getters then
 * only read the two dictionaries and throw KeyNotFoundException for an unknown GUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Logger = DraneDex.ServicePrograms.Logger;

namespace DraneDex.Helpers.Revit.SharedParameters
{
    public class DefinitionFileController
    {
        private const string PARAM = "PARAM";
        private const string GROUP = "GROUP";
        private readonly Document _document;
        private Dictionary<int, SharedParameterGroup> _groups;
        private Dictionary<Guid, SharedParameterDefinition> _sharedParameters;

        public DefinitionFileController(Document document)
        {
            _document = document;
            RefreshDefinitionFile();
        }

        private void RefreshDefinitionFile()
        {
            // When no file is set, the call returns null, which leaves the path null.
            // File.Exists(null) is false, so that case also throws, with a null FileName. The
            // inner exception is built only to reuse its default message.
            DefinitionFile = _document.Application.OpenSharedParameterFile();

            if (!File.Exists(DefinitionFilePath))
            {
                throw new FileNotFoundException(new FileNotFoundException().Message, DefinitionFilePath);
            }

            PullSharedParameters();
        }

        /// <summary>
        /// Creates an empty dictionary when the field is null. After a successful load, both fields
        /// already hold the parsed rows.
        /// </summary>
        public Dictionary<int, SharedParameterGroup> Groups => _groups ??= new Dictionary<int, SharedParameterGroup>();

        public Dictionary<Guid, SharedParameterDefinition> SharedParameters =>
            _sharedParameters ??= new Dictionary<Guid, SharedParameterDefinition>();

        public DefinitionFile DefinitionFile { get; set; }

        public string DefinitionFilePath => DefinitionFile?.Filename;

        private void PullSharedParameters()
        {
            var lines = File.ReadAllLines(DefinitionFilePath);

            // rowIndex starts at 1 so that messages match the line numbers an editor shows. A row
            // that does not begin exactly with GROUP or PARAM, such as a blank row or one starting
            // with '*', is ignored.
            var rowIndex = 0;

            // New dictionaries are assigned before the loop, so a reload replaces earlier results
            // instead of merging with them.
            _groups = new Dictionary<int, SharedParameterGroup>();
            _sharedParameters = new Dictionary<Guid, SharedParameterDefinition>();

            foreach (var line in lines)
            {
                rowIndex++;
                if (line.StartsWith(GROUP))
                {
                    PullGroupFromFile(line, rowIndex);
                }

                if (line.StartsWith(PARAM))
                {
                    PullSharedParameterFromFile(line, rowIndex);
                }
            }
        }

        private void PullGroupFromFile(string line, int rowIndex)
        {
            var values = line.Split('\t');
            
            // Group rows are strict: fewer than three tab-separated fields or a non-integer id
            // throws and stops the whole load. For example, "GROUP\t1\tCables" splits into three
            // fields and adds group 1 named Cables. A second row with id 1 makes Dictionary.Add
            // throw.
            if (values.Length < 3) throw
                new InvalidDataException($"[line:{rowIndex}] {GROUP} has invalid format.");
            
            var parseIndex = int.TryParse(values[1], out var groupIndex);

            if (!parseIndex) throw new InvalidCastException($"{nameof(values)}[1] is not a {nameof(Int32)}");

            var name = values[2];

            Groups.Add(groupIndex, new SharedParameterGroup(groupIndex, name));
        }

        private void PullSharedParameterFromFile(string line, int rowIndex)
        {
            var values = line.Split('\t');

            // A short row or a bad GUID throws, but every later check only logs a warning and
            // skips the row. When a GUID repeats, the first row is kept.
            if (values.Length < 9) 
                throw new InvalidDataException($"[line:{rowIndex}]: {PARAM} has invalid format.");

            if (!Guid.TryParse(values[1], out var guid))
                throw new InvalidCastException($"[line:{rowIndex}]: {nameof(values)}[1] = {values[1]} is not a {nameof(Guid)}");

            if (SharedParameters.ContainsKey(guid))
            {
                Logger.Logger.Warn($"[{guid}] is contained more than once in the {nameof(DefinitionFile)}: {DefinitionFilePath}");
                
                return;
            }

            if (!int.TryParse(values[5], out var groupIndex))
            {
                Logger.Logger.Warn($"[line:{rowIndex}]: {nameof(values)}[5] = {values[5]} is not a {nameof(Int32)}");

                return;
            }

            // A PARAM row that names a group id not yet read is skipped, including one whose GROUP
            // row appears later in the file.
            if (!Groups.TryGetValue(groupIndex, out var groupData))
            {
                Logger.Logger.Warn($"[line:{rowIndex}]: {nameof(groupIndex)} = {groupIndex}");

                return;
            }

            if (!int.TryParse(values[6], out var visible))
            {
                Logger.Logger.Warn($"[line:{rowIndex}]: {nameof(values)}[6] = {values[6]} is not a {nameof(Int32)}");

                return;
            }

            if (!int.TryParse(values[8], out var userModifiable))
            {
                Logger.Logger.Warn($"[line:{rowIndex}]: {nameof(values)}[8] = {values[8]} is not a {nameof(Int32)}");

                return;
            }

            var name = values[2];
            // values[5] was already parsed above, so groupId equals groupIndex. Only a visible
            // value of exactly 1 counts as visible; 0 and 2 both give false.
            var groupId = int.TryParse(values[5], out var id) ? id : -1;
            var isVisible = visible == 1;

            // Only GroupId, Name and Visible are taken from the row. The other properties keep the
            // definition's initial values.
            SharedParameters.Add(guid,
                new SharedParameterDefinition(guid)
                    { GroupId = groupId, Name = name, Visible = isVisible });
        }

        /// <summary>
        /// Returns the cached instance itself, so changes made to it, such as
        /// CategorySets.AddCategories filling its CategorySet, are seen by later lookups.
        /// </summary>
        public SharedParameterDefinition GetSharedParameterDefinition(Guid guid)
        {
            if (!SharedParameters.TryGetValue(guid, out var parameterData))
                throw new KeyNotFoundException($"{nameof(guid)} [{guid}] not found in the file {DefinitionFilePath}");

            return parameterData;
        }

        public string GetGroupNameFromFile(Guid guid)
        {
            // Performs two lookups, from GUID to GroupId and from GroupId to group. A miss at
            // either step throws the same exception.
            if (!SharedParameters.TryGetValue(guid, out var parameterData) ||
                !Groups.TryGetValue(parameterData.GroupId, out var groupData))
                throw new KeyNotFoundException($"{nameof(guid)} [{guid}] not found in the file {DefinitionFilePath}");

            return groupData.Name;
        }

        public string GetParameterNameFromFile(Guid guid)
        {
            if (!SharedParameters.TryGetValue(guid, out var parameterData))
                throw new KeyNotFoundException($"{nameof(guid)} [{guid}] not found in the file {DefinitionFilePath}");

            return parameterData.Name;
        }
    }
}
