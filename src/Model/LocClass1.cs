/*
 * Id, code and name record; LOCId reads 0 when unset.
 */
namespace GallaTix.Model
{
    public class LocClass1
    {
        public int LOCId { get; set; }
        public string LOCCode { get; set; }
        public string LOCName { get; set; }
    }
}
