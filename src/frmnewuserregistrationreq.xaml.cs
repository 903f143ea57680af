/*
 * Sends a new-user registration request. It checks that name, company, mobile number and email are
 * filled in, builds a RegistrationSave stamped with the local time and status "I", pushes it and
 * reports the outcome. The back button swaps the main page for the client login page.
 */
using GallaTix.Model;
using GallaTix.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmnewuserregistrationreq : ContentPage
    {
        public frmnewuserregistrationreq()
        {
            InitializeComponent();
            this.Title = "New User";
        }

        private async void Submit_Clicked(object sender, EventArgs e)
        {
            // Fields are checked in this order, and the first blank or whitespace-only one gets
            // focus. The mobile number and email are not checked for format.
            foreach (var oEntry in new[] { entryName, entryCompany, entryMobileNo, entryEmail })
            {
                if (string.IsNullOrWhiteSpace(oEntry.Text))
                {
                    await DisplayAlert(General.Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                    oEntry.Focus();
                    return;
                }
            }
            RegistrationSave oRegistrationSave = new RegistrationSave();
            oRegistrationSave.CustomerName = entryName.Text;
            oRegistrationSave.CompanyName = entryCompany.Text;
            oRegistrationSave.MobileNo = entryMobileNo.Text;
            oRegistrationSave.Email = entryEmail.Text;
            oRegistrationSave.CreatedDate = DateTime.Now;
            oRegistrationSave.MobileStatus = "I";
            RegistrationSaveStatus oRegistrationSaveStatus = await new PushService().pushRegistrationSaveStatus(oRegistrationSave);
            // There are three outcomes: null gives a generic error, "Success" gives a fixed
            // thank-you, and any other message is shown as the service sent it.
            if (oRegistrationSaveStatus == null)
            {
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong,try again", "OK");
            }
            else if (oRegistrationSaveStatus.Message == "Success")
            {
                await DisplayAlert(General.Common.sApplicationName, "Your registration request has been sent. Thank you for using Garrato Link.", "OK");
            }
            else
            {
                await DisplayAlert(General.Common.sApplicationName, oRegistrationSaveStatus.Message, "OK");
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new frmLogin("Client");
        }
    }
}
