/*
 * Body posted by PushService.GetBuildingDetails; ContractCreationId may be null, but UserID may
 * not.
 */
namespace GallaTix.Model
{
    public class ContractAndUserValues
    {
        public int? ContractCreationId { get; set; }
        public int UserID { get; set; }
    }
}
