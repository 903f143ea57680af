/*
 * Login screen that checks both entry fields, sends the credentials through PushService and, on
 * success, stores the returned user details in secure storage and in General.Common. It then loads
 * the user's contracts and makes the first contract's page the app's new main page. The other
 * buttons swap the main page to the forgot-password, registration or user-type screens, so none of
 * them can navigate back to this page.
 */
using GallaTix.Model;
using GallaTix.Services;
using Plugin.SecureStorage;
using Plugin.SecureStorage.Abstractions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmLogin : ContentPage
    {
        PullService oPullService = new PullService();
        string sSourcePage = string.Empty;
        public frmLogin(string SourcePage)
        {
            InitializeComponent();
            sSourcePage = SourcePage;
            this.Title = "Login";
        }

        /// <summary>
        /// The busy modal is pushed first and popped on every failure path; on success it is not
        /// popped, because replacing MainPage discards the whole modal stack.
        /// </summary>
        private async void Login_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new frmBusy());
            if (entryUserName.Text == null || entryUserName.Text.Equals(""))
            {
                await Navigation.PopModalAsync();
                await DisplayAlert(General.Common.sApplicationName, "Please enter UserName.", "OK");
                entryUserName.Focus();
                return;
            }
            else if (entryPassword.Text == null || entryPassword.Text.Equals(""))
            {
                await Navigation.PopModalAsync();
              await  DisplayAlert(General.Common.sApplicationName, "Please enter Password.", "OK");
                entryPassword.Focus();
                return;
            }

            LoginDetails oLoginRequest = new LoginDetails();
            oLoginRequest.LoginName = entryUserName.Text;
            oLoginRequest.Password = entryPassword.Text;

            PushService oPush = new PushService();
            LoginStatus oLoginStatus = await oPush.pushLoginDetails(oLoginRequest);
            if (oLoginStatus != null)
            {
                // An exact, case-sensitive match is required; any other server message, even a
                // differently cased "success", is shown to the user as a failure.
                if (oLoginStatus.Message == "Success")
                {
                    CrossSecureStorage.Current.SetValue("UserId", oLoginStatus.UserId);

                    CrossSecureStorage.Current.SetValue("EmployeeName", oLoginStatus.EmployeeName);

                    CrossSecureStorage.Current.SetValue("MobileNo", oLoginStatus.MobileNo);

                    CrossSecureStorage.Current.SetValue("Email", oLoginStatus.Email);

                    // The values are read back from secure storage, so General.Common matches what
                    // was saved. Convert.ToInt32 throws on non-numeric text but returns 0 for a
                    // null string.
                    General.Common.UserId = Convert.ToInt32(CrossSecureStorage.Current.GetValue("UserId"));
                    General.Common.EmployeeName = CrossSecureStorage.Current.GetValue("EmployeeName");
                    General.Common.MobileNo = CrossSecureStorage.Current.GetValue("MobileNo");
                    General.Common.Email= CrossSecureStorage.Current.GetValue("Email");

                    ContractDetails[] oContractDetails = await oPullService.getContractDetailsInPageLoad(General.Common.UserId);

                    // Only the first element's ContractCreationId is kept: contracts with ids 7
                    // and 9 give 7, and an empty array leaves 0.
                    int iIndex = 0;
                    int iFetchContractId = 0;
                    foreach (var oItem in oContractDetails)
                    {
                        if (iIndex == 0)
                        { iFetchContractId = oItem.ContractCreationId; }
                        iIndex++;
                    }
                    Application.Current.MainPage = new NavigationPage(new frmCustomerServiceRequestOptions(iFetchContractId))
                    { BarBackgroundColor = Color.FromHex("#e11f26") };

                }
                else
                {
                   await Navigation.PopModalAsync();
                    await DisplayAlert(General.Common.sApplicationName, oLoginStatus.Message, "OK");
                }
            }
            else
            {
                await Navigation.PopModalAsync();
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong,try again", "OK");
            }

        }

        /// <summary>
        /// The page is replaced rather than pushed, so this screen leaves the navigation history.
        /// </summary>
        private void Forgotpassword_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new NavigationPage(new frmForgotpassword())
            { BarBackgroundColor = Color.FromHex("#e11f26") };
        }

        private void Register_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new NavigationPage(new frmnewuserregistrationreq())
            { BarBackgroundColor = Color.FromHex("#e11f26") };
        }

        /// <summary>
        /// The user-type page is set without a NavigationPage wrapper, so it has no navigation bar.
        /// </summary>
        void BackButton_Clicked(System.Object sender, System.EventArgs e)
        {
            Application.Current.MainPage = new frmUserTypeOption();
        }
    }
}
