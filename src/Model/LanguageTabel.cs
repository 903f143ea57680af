/*
 * Internal class, since it has no access modifier, holding a language id, two name fields and
 * three status strings.
 */
namespace GallaTix.Model
{
    class LanguageTabel
    {

        public int LanguagesId { get; set; }
        public string LanguagesFName { get; set; }
        public string LanguagesLName { get; set; }
        public string LanguagesStatus1 { get; set; }
        public string Status { get; set; }
        public string MobileStatus { get; set; }
    }
}
