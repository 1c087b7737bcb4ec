/*
 * Two view parts: the rings and the comments to sectors.
 */
namespace MoveGraphLibrary
{
public enum ViewPart { vpRings, vpCommentsToSectors };
}
