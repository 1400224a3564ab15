/*
 * Records pending edits to Revit elements by integer element id in four static collections shared
 * by every caller: changed and created ids with a type, deleted ids, and new names. Callers add
 * entries as edits happen. They can then read them with the Get methods, drain them with the Pop
 * methods, or apply deletions and renames to a document with DeleteElements and RenameElements.
 * Each of those two methods empties its own collection afterwards. ResetAll discards everything at
 * once.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Helpers.Common;

namespace DraneDex.RevitData
{
    public static class ElementChangesController
    {
        /// <summary>
        /// Keys are element ids, and the value is the type the caller passed on the first add of
        /// that id.
        /// </summary>
        private static IDictionary<int, System.Type> _changedElements = new Dictionary<int, System.Type>();
        private static IDictionary<int, System.Type> _createdElements = new Dictionary<int, System.Type>();
        private static IList<int> _deletedElements = new List<int>();
        /// <summary>
        /// Holds only the latest requested name for each id.
        /// </summary>
        private static IDictionary<int, string> _renamedElements = new Dictionary<int, string>();

        /// <summary>
        /// A repeated id is ignored, so the type from the first call stays even if a later call
        /// passes a different one.
        /// </summary>
        public static void AddChangedElement(int id, System.Type type)
        {
            if (!_changedElements.ContainsKey(id)) _changedElements.Add(id, type);
        }

        public static void AddCreatedElement(int id, System.Type type)
        {
            if (!_createdElements.ContainsKey(id))
                _createdElements.Add(id, type);
        }

        public static void AddDeletedElement(int id)
        {
            if (!_deletedElements.Contains(id)) _deletedElements.Add(id);
        }

        /// <summary>
        /// Unlike the other Add methods, a repeated id overwrites: renaming id 5 to A and then to B
        /// leaves B pending.
        /// </summary>
        public static void AddRenamedElement(int id, string newName)
        {
            if (_renamedElements.ContainsKey(id))
                _renamedElements[id] = newName;
            else
                _renamedElements.Add(id, newName);
        }

        /// <summary>
        /// Returns the live collection, not a copy, so callers see later adds and any edits they
        /// make change the pending state. After a Pop or ResetAll the field points to a new
        /// collection, so a reference obtained earlier no longer tracks it.
        /// </summary>
        public static IDictionary<int, System.Type> GetChangedElements()
        {
            return _changedElements;
        }

        public static IDictionary<int, System.Type> GetCreatedElements()
        {
            return _createdElements;
        }

        public static IList<int> GetDeletedElements()
        {
            return _deletedElements;
        }

        public static IDictionary<int, string> GetRenamedElements()
        {
            return _renamedElements;
        }

        public static bool HasCreated => _createdElements.Any();

        /// <summary>
        /// Counts only changed elements; pending creations, deletions and renames never make this
        /// true.
        /// </summary>
        public static bool HasChanges => _changedElements.Any();

        /// <summary>
        /// Copies the pending entries, then swaps in an empty collection. The caller owns the
        /// returned copy, and new adds go to the fresh collection.
        /// </summary>
        public static IDictionary<int, System.Type> PopChangedElements()
        {
            IDictionary<int, System.Type> list = new Dictionary<int, System.Type>(_changedElements);
            _changedElements = new Dictionary<int, System.Type>();
            return list;
        }

        public static IDictionary<int, System.Type> PopCreatedElements()
        {
            IDictionary<int, System.Type> list = new Dictionary<int, System.Type>(_createdElements);
            _createdElements = new Dictionary<int, System.Type>();
            return list;
        }

        public static IList<int> PopDeletedElements()
        {
            IList<int> list = new List<int>(_deletedElements);
            _deletedElements = new List<int>();
            return list;
        }

        public static IDictionary<int, string> PopRenamedElements()
        {
            IDictionary<int, string> list = new Dictionary<int, string>(_renamedElements);
            _renamedElements = new Dictionary<int, string>();
            return list;
        }

        public static void ResetAll()
        {
            _changedElements = new Dictionary<int, System.Type>();
            _createdElements = new Dictionary<int, System.Type>();
            _deletedElements = new List<int>();
            _renamedElements = new Dictionary<int, string>();
        }

        /// <summary>
        /// Revit only allows Delete inside an open transaction, so callers must have one started on
        /// doc. Returns true only if at least one element was actually deleted.
        /// </summary>
        public static bool DeleteElements(Document doc)
        {
            bool executed = false;

            foreach (int id in _deletedElements)
            {
                ElementId underlyingYaml = new ElementId(id);

                // Ids no longer in doc are skipped, including elements already removed as
                // dependents of an earlier deletion in this loop.
                if (doc.GetElement(underlyingYaml) == null)
                    continue;
                doc.Delete(underlyingYaml);
                executed = true;
            }

            // The pending list is cleared whether or not anything was deleted, so skipped ids are
            // not retried.
            _deletedElements = new List<int>();

            return executed;
        }

        /// <summary>
        /// Setting Name also needs an open transaction on doc. Returns true only if at least one
        /// name was changed.
        /// </summary>
        public static bool RenameElements(Document doc)
        {
            bool executed = false;

            foreach (KeyValuePair<int, string> item in _renamedElements)
            {
                ElementId underlyingYaml = new ElementId(item.Key);

                Element element = doc.GetElement(underlyingYaml);
                if (element == null)
                    continue;
                // An element that already has the requested name is left untouched and does not
                // set executed.
                if (element.Name == item.Value)
                    continue;
                element.Name = item.Value;
                executed = true;
            }

            _renamedElements = new Dictionary<int, string>();

            return executed;
        }
    }
}
