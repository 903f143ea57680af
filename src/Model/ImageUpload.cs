/*
 * Request and response shape for PushService.pushImageUpload: a field name and a base64 data URL.
 */
namespace GallaTix.Model
{
    public class ImageUpload
    {
        public string Field { get; set; }
        public string Base64DataUrl { get; set; }
    }
}
