// Stand-in for Revit's API: AddInId, the GUID of an add-in.
using System;

namespace Autodesk.Revit.DB
{
    public class AddInId
    {
        public AddInId(Guid val)
        {
            Guid = val;
        }

        public Guid Guid { get; }

        public Guid GetGUID() => Guid;
    }
}
