/*
 * Sends the entered email to PushService as a password request and shows whatever message comes
 * back, or a generic error when the result is null. The back button replaces the whole main page
 * with the client login page.
 */
using GallaTix.Model;
using GallaTix.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmForgotpassword : ContentPage
    {
        public frmForgotpassword()
        {
            InitializeComponent();
            this.Title = "Forgot Password";
        }

        private async void Submit_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entryEmail.Text))
            {
                await DisplayAlert(General.Common.sApplicationName, "Please enter Email.", "OK");
                entryEmail.Focus();
                return;
            }
            ForgotDetails oForgotDetails = new ForgotDetails();
            oForgotDetails.ForgetPassWordEmail = entryEmail.Text;
            SaveSuccess oSaveSuccess = await new PushService().pushForgotDetails(oForgotDetails);
            // Success is not tested here, unlike the other forms: the service's own message is
            // shown as it is.
            await DisplayAlert(General.Common.sApplicationName, oSaveSuccess != null ? oSaveSuccess.Message : "Something went wrong,try again", "OK");
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new frmLogin("Client");
        }
    }
}
