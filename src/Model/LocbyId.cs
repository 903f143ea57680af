/*
 * Same members as LocClass1, except that LOCId is nullable and can be null.
 */
namespace GallaTix.Model
{
    public class LocbyId
    {
        public int? LOCId { get; set; }
        public string LOCCode { get; set; }
        public string LOCName { get; set; }
    }
}
