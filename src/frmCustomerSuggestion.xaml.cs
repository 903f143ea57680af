/*
 * Collects a suggestion title and a description and checks that both are filled in. It sends them
 * through PushService with the current user id, the local time and status "I". A "Success" message
 * thanks the user and pops this page off the navigation stack. A null result or any other message
 * keeps the page open and shows an error.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerSuggestion : ContentPage
    {
        public frmCustomerSuggestion()
        {
            InitializeComponent();
            this.Title = "SUGGESTION";
        }

        private async void Submit_Clicked(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty. The first empty field gets focus and nothing
            // is sent.
            if (string.IsNullOrWhiteSpace(entrySuggestionName.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Please Enter Suggestion.", "OK");
                entrySuggestionName.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(editorSuggestionDescription.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Please Enter Description.", "OK");
                editorSuggestionDescription.Focus();
                return;
            }
            Suggestion oSuggestion = new Suggestion();
            oSuggestion.SuggestionName = entrySuggestionName.Text;
            oSuggestion.SuggestionDescription = editorSuggestionDescription.Text;
            oSuggestion.CreatedBy = Common.UserId;
            oSuggestion.CreatedDate = DateTime.Now;
            oSuggestion.MobileStatus = "I";
            SaveSuccess oSaveSuccess = await new PushService().pushSuggestionSave(oSuggestion);
            // Only the exact message "Success" counts as success. Any other text from the service
            // shows the generic error instead of that text.
            if (oSaveSuccess != null && oSaveSuccess.Message == "Success")
            {
                await DisplayAlert(Common.sApplicationName, "Thank you for your Suggestion.", "OK");
                await Navigation.PopAsync();
            }
            else
            {
                await DisplayAlert(Common.sApplicationName, "Something went wrong, Try again.", "OK");
            }
        }
    }
}
