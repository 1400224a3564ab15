/*
 * A room element with an optional name and number, its outline segments, the elements inside it
 * and its level.
 */
using System.Collections.Generic;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Geometry;

namespace DraneDex.Model.Elements.Revit
{
    /// <summary>
    /// Room or space of the building; id -1 stands for "no room".
    /// </summary>
    public class SytaDorRoom : Element, IRoom
    {
        public SytaDorRoom(int id, string name = null, string number = null) : base(id, name)
        {
            Number = number;
            // Both lists start empty rather than null, and the level stays null until it is set.
            Segments = new List<ISegment>();
            Elements = new List<IElement>();
        }

        public string Number { get; set; }

        public List<ISegment> Segments { get; set; }

        public List<IElement> Elements { get; set; }

        public ILevel SytaDorLevel { get; set; }
    }
}
