namespace Pathfinding {
    /// <summary>
    /// Start value for a search; the solver loops until it changes.
    /// </summary>
    public enum PathStatus {
        NOT_CALCULATED_YET,
        DESTINATION_UNREACHABLE,
        FOUND_GOAL,
        ALREADY_THERE
    }
}
