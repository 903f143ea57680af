/*
 * Drives the employee path: choosing Employee on the start page, staff-ID and birth-date
 * authentication, a language choice and the HR request form, checking alerts, translated labels,
 * alignment and the call log the back end stores. OpenAuthentication and OpenRequest chain so each
 * test starts at the page it exercises; OpenRequest signs in with staff ID E1001 and birth date
 * 1990-04-12, which the authentication test shows the back end accepts.
 */
using System;
using System.Threading.Tasks;
using GallaTix.General;
using Xamarin.Forms;
using Xunit;

namespace GallaTix.Tests
{
    public class EmployeeTests : AppTest
    {
        async Task<frmEmployeeAuthentication> OpenAuthentication()
        {
            var oStart = await PageShown<frmUserTypeOption>();
            await Choose(oStart, "pickerUserType", "Employee");
            await Click(oStart, "Submit");
            return await PageShown<frmEmployeeAuthentication>();
        }

        async Task<frmNewServiceReqByLanguage> OpenRequest(string language)
        {
            var oAuthentication = await OpenAuthentication();
            await Enter(oAuthentication, "entryStaffId", "E1001");
            // DatePicker has no text entry, so its Date is set directly on the main thread.
            await Do(() => oAuthentication.FindByName<DatePicker>("dateofEmployee").Date = new DateTime(1990, 4, 12));
            await Click(oAuthentication, "Login");
            var oUserType = await PageShown<frmUserType>();
            await Choose(oUserType, "pickerLanguage", language);
            await Click(oUserType, "Submit");
            return await PageShown<frmNewServiceReqByLanguage>();
        }

        [Fact]
        public async Task Employee_authentication_checks_staff_id_and_date_of_birth()
        {
            var oAuthentication = await OpenAuthentication();
            await Click(oAuthentication, "Login");
            // An empty staff ID is refused before any back-end call.
            await Alert("Please enter Staff ID.");

            await Enter(oAuthentication, "entryStaffId", "E1001");
            await Click(oAuthentication, "Login");
            // With the ID but the picker's default date the login is refused.
            await Alert("Please Check StaffID and DOB");
            // After that refusal a new authentication page instance is shown, so the test waits
            // for one that differs from the first.
            var oAgain = await Until(() => Shown as frmEmployeeAuthentication, p => p != null && p != oAuthentication);

            await Enter(oAgain, "entryStaffId", "E1001");
            await Do(() => oAgain.FindByName<DatePicker>("dateofEmployee").Date = new DateTime(1990, 4, 12));
            // A server answering an empty 200 body stands for a bad reply; the alert must follow
            // and no modal page may stay pushed.
            await Answering("");
            await Click(oAgain, "Login");
            await Alert("Something went wrong,try again");
            Assert.Empty(oAgain.Navigation.ModalStack);

            // Back on the real back end, the same page instance logs in.
            Common.gZENNETRA_URl = sBackEnd;
            await Click(oAgain, "Login");
            await PageShown<frmUserType>();
        }

        [Fact]
        public async Task Language_choice_opens_the_hr_request_in_that_language()
        {
            var oRequest = await OpenRequest("Telugu");

            // Telugu label texts come from the back end on this path.
            Assert.Equal("పేరు", await Text(oRequest, "labelEmpName"));
            Assert.Equal("ప్రాధాన్యత", await Text(oRequest, "labelPriority"));
            // Non-Arabic languages keep labels at Fill; the Arabic test expects EndAndExpand.
            Assert.Equal(LayoutOptions.Fill, oRequest.FindByName<Label>("labelEmpName").HorizontalOptions);

            await Click(oRequest, "Back");
            var oUserType = await PageShown<frmUserType>();
            // With the back end unreachable the form still opens with the Telugu labels and
            // nothing escapes to the main thread.
            Common.gZENNETRA_URl = Unreachable;
            await Choose(oUserType, "pickerLanguage", "Telugu");
            await Click(oUserType, "Submit");
            var oOffline = await Until(() => Shown as frmNewServiceReqByLanguage, p => p != null && p != oRequest);
            Assert.Equal("పేరు", await Text(oOffline, "labelEmpName"));
            Assert.False(await Crashed());
        }

        [Fact]
        public async Task Hr_request_in_arabic_is_right_aligned_checked_stored_and_returns_to_the_start()
        {
            var oRequest = await OpenRequest("Arabic");
            Assert.Equal("الاسم", await Text(oRequest, "labelEmpName"));
            Assert.Equal(LayoutOptions.EndAndExpand, oRequest.FindByName<Label>("labelBuilding").HorizontalOptions);
            // The employee side offers one contract only.
            Assert.Equal(new[] { "HRC" }, await Items(oRequest, "pickerContract", 1));

            // Switching building after a location was chosen must reload locations without the
            // network alert.
            await Choose(oRequest, "pickerbuilding", "SH - Staff Housing");
            await Choose(oRequest, "pickerLocation", "Block A - Wing 1-Room 5");
            await Choose(oRequest, "pickerbuilding", "HQ - Head Office");
            await Choose(oRequest, "pickerLocation", "Ground - West-HR Desk");
            Assert.False(Printed("No Network!"));
            await Choose(oRequest, "pickerCategory", "HR Documents");
            Assert.Equal(new[] { "Others", "Salary certificate" }, await Items(oRequest, "pickerProblem", 2));
            await Choose(oRequest, "pickerProblem", "Salary certificate");
            // Choosing the problem fills the priority entry.
            await Until(() => oRequest.FindByName<Entry>("entryPriority").Text == "Medium");
            await Enter(oRequest, "entryEmpName", "Ravi Kumar");
            await Enter(oRequest, "entryEmpId", "1001");
            await Click(oRequest, "Submit");
            // Refused because the phone number is still empty.
            await Alert("Your request cannot be processed at this time. Please complete the required information.");

            await Enter(oRequest, "entryPhoneNumber", "5557777");
            // Changing category replaces the problem list, here with one item, so the earlier
            // problem no longer counts and submitting is refused again.
            await Choose(oRequest, "pickerCategory", "Accommodation");
            await Until(() => oRequest.FindByName<Picker>("pickerProblem").Items.Count == 1);
            await Click(oRequest, "Submit");
            await Alert("Your request cannot be processed at this time. Please complete the required information.");

            await Choose(oRequest, "pickerCategory", "HR Documents");
            await Choose(oRequest, "pickerProblem", "Salary certificate");
            await Click(oRequest, "Submit");
            // The stored log joins name and ID in txtReportedBy and stores the Medium priority as
            // 2.
            string sLog = await Stored("call log");
            Assert.Contains("\"SecurityLogInfoId\":\"HRC:0001\"", sLog);
            Assert.Contains("\"txtReportedBy\":\"Ravi Kumar - 1001\"", sLog);
            Assert.Contains("\"Problem\":\"Salary certificate\"", sLog);
            Assert.Contains("\"Priority\":2", sLog);
            await Alert("Thank you for using Garrato Link.");
            await PageShown<frmUserTypeOption>();
        }

        [Fact]
        public async Task Employee_details_show_their_labels_in_the_language_thank_and_go_back()
        {
            // Built with language code "ml" and set directly as MainPage, without a
            // NavigationPage, so Shown returns it as is.
            var oDetails = await Device.InvokeOnMainThreadAsync(() => new frmEmployeeDetails("ml"));
            await Do(() => oApp.MainPage = oDetails);

            Assert.Equal("ജീവനക്കാരുടെ വിവരങ്ങൾ", oDetails.Title);
            Assert.Equal("ജനന തീയതി", await Text(oDetails, "labelDateofBirth"));
            Assert.Equal("സമർപ്പിക്കുക", oDetails.FindByName<Button>("ButtonSubmit").Text);
            // The buttons are found by name, since their texts are translated.
            await Do(() => oDetails.FindByName<Button>("ButtonSubmit").SendClicked());
            await Alert("Thank you for using Fabrikam Connect");
            await Do(() => oDetails.FindByName<Button>("ButtonBack").SendClicked());
            // Back leads to the language choice page.
            await PageShown<frmUserType>();
        }
    }
}
