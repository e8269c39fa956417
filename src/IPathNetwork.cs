/*
 * Declares the Reset hook that FindPath calls when pReset is true.
 */
namespace Pathfinding {
    public interface IPathNetwork<T> where T : IPathNode {
        void Reset();
    }
}
