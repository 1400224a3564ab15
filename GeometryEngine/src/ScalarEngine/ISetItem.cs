/*
 * Describes an item that pairs an integer value with an arbitrary attached object.
 */
namespace GeometryEngine.ScalarEngine
{
    public interface ISetItem
    {
        int Value { get; set; }

        object Tag { get; set; }
    }
}
