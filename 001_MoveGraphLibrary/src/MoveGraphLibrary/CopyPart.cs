/*
 * Declares an enum with two values, cpRings and cpRingSet.
 */
namespace MoveGraphLibrary
{
public enum CopyPart { cpRings, cpRingSet };
}
