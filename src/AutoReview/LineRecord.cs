/*
 * One stored output line plus whether it counts as passing.
 */
namespace AutoReview;

public record LineRecord(string line, bool noError);
