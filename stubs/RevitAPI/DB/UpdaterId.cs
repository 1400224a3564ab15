// Stand-in for Revit's API: UpdaterId, an updater's GUID within its add-in, compared by value.
using System;

namespace Autodesk.Revit.DB
{
    public class UpdaterId : IEquatable<UpdaterId>
    {
        public UpdaterId(AddInId addInId, Guid guid)
        {
            AddInId = addInId;
            Guid = guid;
        }

        public AddInId AddInId { get; }

        public Guid Guid { get; }

        public Guid GetGUID() => Guid;

        public bool Equals(UpdaterId other) => other is object && other.Guid == Guid && other.AddInId?.Guid == AddInId?.Guid;

        public override bool Equals(object obj) => Equals(obj as UpdaterId);

        public override int GetHashCode() => Guid.GetHashCode();
    }
}
