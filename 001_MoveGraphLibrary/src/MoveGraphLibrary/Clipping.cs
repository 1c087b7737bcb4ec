/*
 * Declares two clipping modes, Free and NotOutsideClientForm, as an enum.
 */
namespace MoveGraphLibrary
{
public enum Clipping { Free, NotOutsideClientForm };
}
