/*
 * Body that PushService.pushEscalationEmail serializes and posts to the escalation mail endpoint.
 */
namespace GallaTix.Model
{
    public class EscalationEmail
    {
        public string Email { get; set; }
        public string JobNumber { get; set; }
        public int UserId { get; set; }
        public string TaskId { get; set; }
        public int DaysCount { get; set; }
    }
}
