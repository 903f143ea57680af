/*
 * Signs an employee in with a staff ID and date of birth, then moves the app on. The login handler
 * shows a busy page modally and sends both values through PushService.getLogin. On a "Success"
 * message it swaps the main page to frmUserType; otherwise it alerts and reloads a fresh login
 * page. An exception pops the busy page and shows an error alert.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.Model;
using GallaTix.Services;
namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmEmployeeAuthentication : ContentPage
    {
        SPResouce[] colSPResouce;
        PushService pushService = new PushService();
        public frmEmployeeAuthentication()
        {
            InitializeComponent();
        }
        private async void Login_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A whitespace-only ID is not caught here and is sent to the service.
                if (entryStaffId.Text == null || entryStaffId.Text.Equals(""))
                {
                    await DisplayAlert(General.Common.sApplicationName, "Please enter Staff ID.", "OK");
                    entryStaffId.Focus();
                    return;
                }
                if (dateofEmployee.Date.ToString().Equals(""))
                {
                    await DisplayAlert(General.Common.sApplicationName, "Please enter DOB.", "OK");
                    dateofEmployee.Focus();
                    return;
                }
                SPResouce oSPResouce = new SPResouce();
                oSPResouce.EmployeeCode = entryStaffId.Text;
                oSPResouce.EmployeeDOB = dateofEmployee.Date;
                // The busy page is popped only in the catch; the other paths replace MainPage
                // instead.
                await Navigation.PushModalAsync(new frmBusy());
                var oSaveSuccess = await pushService.getLogin(oSPResouce);
                // The match is exact and case-sensitive, so "success" counts as a failure.
                if (oSaveSuccess.Message == "Success")
                {
                    Application.Current.MainPage =new frmUserType();
                }
                else
                {
                    await DisplayAlert(General.Common.sApplicationName, "Please Check StaffID and DOB", "OK");
                    // A new instance clears the entered ID and date.
                    Application.Current.MainPage = new frmEmployeeAuthentication();
                }
            }
            catch (Exception)
            {
                await Navigation.PopModalAsync();
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong,try again", "OK");
            }
        }
        private void Back_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new frmUserTypeOption();
        }
    }
}
