/*
 * Maps the language chosen in a picker to a code held in a field, then replaces the app's main
 * page with frmNewServiceReqByLanguage built with that code, or with frmEmployeeAuthentication on
 * back.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmUserType : ContentPage
    {
        string sUserType = string.Empty;
        /// <summary>
        /// Starts empty and keeps its last value until a listed name is picked.
        /// </summary>
        string sLanguageName = string.Empty;

        public frmUserType()
        {
            InitializeComponent();
            // Selects the picker's first item.
            pickerLanguage.SelectedIndex = 0;
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            // Assigning MainPage replaces this page instead of pushing onto a navigation stack.
            App.Current.MainPage = new frmNewServiceReqByLanguage(sLanguageName);
        }

        void pickerLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sSelectedLanguage = pickerLanguage.Items[pickerLanguage.SelectedIndex];
            // Matches are exact and case-sensitive; any other item leaves the previous code in
            // place.
            if (string.Equals(sSelectedLanguage, "English"))
            {
                // English resets the code to empty.
                sLanguageName = "";
            }
            else if (string.Equals(sSelectedLanguage, "Arabic"))
            {
                sLanguageName = "ar";
            }
            else if (string.Equals(sSelectedLanguage, "Hindi"))
            {
                sLanguageName = "hi";
            }
            else if (string.Equals(sSelectedLanguage, "Telugu"))
            {
                sLanguageName = "te-IN";
            }
            else if (string.Equals(sSelectedLanguage, "Nepali"))
            {
                sLanguageName = "ne";
            }
            else if (string.Equals(sSelectedLanguage, "Malyalam"))
            {
                sLanguageName = "ml";
            }
        }

        void BackButton_Clicked(object sender, EventArgs e)
        {
            App.Current.MainPage = new frmEmployeeAuthentication();
        }
    }
}
