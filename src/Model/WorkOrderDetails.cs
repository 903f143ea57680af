/*
 * An empty model class that declares no members.
 */
namespace GallaTix.Model
{
    public class WorkOrderDetails
    {
    }
}
