/*
 * Internal class, since it has no access modifier, that declares no members.
 */
namespace GallaTix.Model
{
    class ReferenceId
    {
    }
}
