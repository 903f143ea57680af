/*
 * Contract records: ContractDetailsRoot wraps an array of ContractDetails, each holding a
 * contract's id, code, title, prefix and client id.
 */
namespace GallaTix.Model
{
    public class ContractDetailsRoot
    {
        public ContractDetails[] Property1 { get; set; }
    }

    public class ContractDetails
    {
        public int ContractCreationId { get; set; }
        public string ContractCode { get; set; }
        public string ContractTitle { get; set; }
        public string ContractPrefix { get; set; }
        public int ClientId { get; set; }
    }
}
