/*
 * xUnit tests drive the app's start, login, forgot-password, registration and logout pages through
 * helpers inherited from AppTest, awaiting each page or alert before the next step. Several tests
 * share a path: OpenLogin reaches the login page, and LogIn goes on to the menu, so checks on
 * stored values follow a completed login. The state checked afterwards is read directly from
 * CrossSecureStorage and the static Common class.
 */
using System.Threading.Tasks;
using GallaTix.General;
using Plugin.SecureStorage;
using Xamarin.Forms;
using Xunit;

namespace GallaTix.Tests
{
    public class StartAndLoginTests : AppTest
    {
        [Fact]
        public async Task Start_lists_the_user_types_and_opens_the_login_of_a_client()
        {
            var oStart = await PageShown<frmUserTypeOption>();
            // The start picker must offer exactly these two entries in this order, since
            // Assert.Equal on arrays compares them element by element.
            Assert.Equal(new[] { "Client", "Employee" }, await Items(oStart, "pickerUserType", 2));

            var oLogin = await OpenLogin();
            Assert.Equal("Login", oLogin.Title);
        }

        [Fact]
        public async Task Start_alerts_without_a_user_type_and_opens_the_employee_page_for_an_employee()
        {
            var oStart = await PageShown<frmUserTypeOption>();
            await Items(oStart, "pickerUserType", 2);
            // Submitting before any choice must raise the alert, and only after Employee is chosen
            // does Submit lead to the employee authentication page instead of login.
            await Click(oStart, "Submit");
            await Alert("Please select UserType.");

            await Choose(oStart, "pickerUserType", "Employee");
            await Click(oStart, "Submit");
            await PageShown<frmEmployeeAuthentication>();
        }

        [Fact]
        public async Task Login_stores_the_user_and_greets_them_on_the_menu()
        {
            var oMenu = await LogIn();

            Assert.Equal("Amira Haddad", await Text(oMenu, "LabelUserName"));
            // The login is checked in two stores: secure storage keeps the id and email as
            // strings, while Common holds the id as an int along with the mobile number.
            Assert.Equal("101", CrossSecureStorage.Current.GetValue("UserId"));
            Assert.Equal("amira@harbor.example", CrossSecureStorage.Current.GetValue("Email"));
            Assert.Equal(101, Common.UserId);
            Assert.Equal("971-4-5550101", Common.MobileNo);
            // After login the app's root page must be a NavigationPage.
            Assert.IsType<NavigationPage>(oApp.MainPage);
        }

        [Fact]
        public async Task Login_alerts_an_empty_field_a_wrong_password_and_an_unreachable_server()
        {
            var oLogin = await OpenLogin();
            // Fields are checked in order, user name first and then password, so each alert
            // appears only once the earlier field is filled.
            await Click(oLogin, "Login");
            await Alert("Please enter UserName.");

            await Enter(oLogin, "entryUserName", "amira");
            await Click(oLogin, "Login");
            await Alert("Please enter Password.");

            await Enter(oLogin, "entryPassword", "wrong");
            await Click(oLogin, "Login");
            await Alert("Invalid user name or password.");
            // A rejected password leaves the login page shown, with nothing pushed onto its modal
            // stack.
            Assert.Same(oLogin, await Until(() => Shown, p => true));
            Assert.Empty(oLogin.Navigation.ModalStack);

            // With Common.gZENNETRA_URl pointing at Unreachable and the correct password entered,
            // the failure comes from the connection, so the generic alert is expected instead of
            // the invalid-credentials one.
            Common.gZENNETRA_URl = Unreachable;
            await Enter(oLogin, "entryPassword", "harbor1");
            await Click(oLogin, "Login");
            await Alert("Something went wrong,try again");
        }

        [Fact]
        public async Task Forgot_password_sends_a_registered_address_and_is_told_of_another()
        {
            var oLogin = await OpenLogin();
            await Click(oLogin, "Forgot password");
            var oForgot = await PageShown<frmForgotpassword>();

            await Click(oForgot, "Submit");
            await Alert("Please enter Email.");

            await Enter(oForgot, "entryEmail", "nobody@harbor.example");
            await Click(oForgot, "Submit");
            await Alert("This email address is not registered.");

            await Enter(oForgot, "entryEmail", "amira@harbor.example");
            await Click(oForgot, "Submit");
            // The stored notification is checked before the alert, confirming that the mail
            // request carries the registered address.
            Assert.Contains("amira@harbor.example", await Stored("password mail notification"));
            await Alert("Your password has been sent to your registered email address.");

            await Click(oForgot, "Back");
            await PageShown<frmLogin>();
        }

        [Fact]
        public async Task Registration_request_is_sent_with_its_details_and_checks_each_field()
        {
            var oLogin = await OpenLogin();
            await Click(oLogin, "New User");
            var oRegistration = await PageShown<frmnewuserregistrationreq>();

            await Enter(oRegistration, "entryName", "Nadia Karam");
            await Enter(oRegistration, "entryCompany", "Karam Trading");
            await Enter(oRegistration, "entryMobileNo", "971-5554444");
            await Click(oRegistration, "Submit");
            // Email is still empty here, so one missing field is enough to block the request.
            await Alert("Your request cannot be processed at this time. Please complete the required information.");

            await Enter(oRegistration, "entryEmail", "nadia@karam.example");
            await Click(oRegistration, "Submit");
            // The stored request is JSON, and the asserts match exact property and value pairs, so
            // renaming a property breaks them.
            string sStored = await Stored("registration request");
            Assert.Contains("\"CustomerName\":\"Nadia Karam\"", sStored);
            Assert.Contains("\"Email\":\"nadia@karam.example\"", sStored);
            await Alert("Your registration request has been sent.");

            await Click(oRegistration, "Back");
            await PageShown<frmLogin>();
        }

        [Fact]
        public async Task Logout_forgets_the_user_and_shows_the_login()
        {
            var oMenu = await LogIn();
            // The menu's first toolbar item acts as logout.
            await Do(() => oMenu.ToolbarItems[0].Activate());

            await PageShown<frmLogin>();
            // Logout must remove UserId from secure storage, not just return to the login page.
            Assert.Null(CrossSecureStorage.Current.GetValue("UserId"));
        }
    }
}
