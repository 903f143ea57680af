/*
 * Properties of a new-user registration request, filled by the registration form and sent through
 * PushService.
 */
using System;
namespace GallaTix.Model
{
    public class RegistrationSave
    {
        public string CustomerName { get; set; }
        public string CompanyName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public DateTime CreatedDate { get; set; }
        public string MobileStatus { get; set; }
    }
}
