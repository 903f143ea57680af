/*
 * Body that PushService.pushForgotDetails serializes; it carries only the email address.
 */
namespace GallaTix.Model
{
   public class ForgotDetails
    {
        public string ForgetPassWordEmail { get; set; }
    }
}
