/*
 * Fills a picker with user types from PullService while the page is built. Submit then replaces
 * the app's main page with the client login page or the employee authentication page.
 */
using System;
using GallaTix.Model;
using GallaTix.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmUserTypeOption : ContentPage
    {
        public frmUserTypeOption()
        {
            InitializeComponent();
            // The picker stays empty until this async load finishes. A null result shows an alert
            // and leaves the picker empty.
            getUserTypes();
        }

        public async void getUserTypes()
        {
            UserTypes[] colUserTypes = await new PullService().getUserTypes();
            if (colUserTypes == null)
            {
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong,try again", "OK");
                return;
            }
            foreach (var oUserType in colUserTypes)
            {
                pickerUserType.Items.Add(oUserType.UserType);
            }
        }

        private async void Submit_Clicked(object sender, EventArgs e)
        {
            if (pickerUserType.SelectedIndex < 0)
            {
                await DisplayAlert(General.Common.sApplicationName, "Please select UserType.", "OK");
                return;
            }
            string sUserType = pickerUserType.Items[pickerUserType.SelectedIndex];
            // Only the exact texts "Client" and "Employee" lead anywhere. The picker accepts any
            // other type the service returns, but tapping Submit with it does nothing.
            if (sUserType == "Client")
            {
                Application.Current.MainPage = new frmLogin("Client");
            }
            else if (sUserType == "Employee")
            {
                Application.Current.MainPage = new frmEmployeeAuthentication();
            }
        }
    }
}
