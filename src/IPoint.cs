/*
 * Declares a distance query between two instances of this interface.
 */
namespace Pathfinding {
    public interface IPoint {
        float DistanceTo(IPoint pPoint);
    }
}
