/*
 * A spatial region with a number, segments, contained elements and a level. Unlike most contracts
 * here, it does not derive from IElement, so it has no Id or Name.
 */
namespace DraneDex.Model.Interfaces.Common
{
    using System.Collections.Generic;
    using DraneDex.Model.Interfaces.Geometry;

    public interface ISpatialElement
    {
        string Number { get; set; }

        List<ISegment> Segments { get; set; }

        List<IElement> Elements { get; set; }

        ILevel SytaDorLevel { get; set; }
    }
}
