/*
 * Customer service-request tests: the dashboard counts, the logged, completed and outstanding job
 * lists, job details with escalation, the escalation matrix, and new requests by hand, with a
 * photo, and from a scanned asset. Rows and Row turn a ListView's items into arrays and comparable
 * "Name=value" strings; OpenDashboard and OpenDetails chain login, dashboard, outstanding list and
 * details. Photo and scan come from the CAMERA_PHOTO and SCANNER_CODE variables, which AppTest
 * clears before each test.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GallaTix.General;
using Xamarin.Forms;
using Xunit;

namespace GallaTix.Tests
{
    public class ServiceRequestTests : AppTest
    {
        /// <summary>
        /// A list without an ItemsSource reads as empty, so Until keeps polling.
        /// </summary>
        static object[] Rows(ListView list) => list.ItemsSource?.Cast<object>().ToArray() ?? new object[0];

        /// <summary>
        /// Public properties in GetProperties order, as "Name=value" joined by spaces; the expected
        /// strings depend on that order.
        /// </summary>
        static string Row(object item) => string.Join(" ", item.GetType().GetProperties().Select(p => $"{p.Name}={p.GetValue(item)}"));

        async Task<frmCustomerServiceDashBoard> OpenDashboard(string user = "amira", string password = "harbor1")
        {
            var oMenu = await LogIn(user, password);
            await Tap(oMenu, "stacklayoutServiceRequest");
            return await PageShown<frmCustomerServiceDashBoard>();
        }

        [Fact]
        public async Task Dashboard_counts_the_customers_logged_completed_and_outstanding_jobs()
        {
            var oDashboard = await OpenDashboard();

            // Logged 9 is completed 6 plus outstanding 3.
            Assert.Equal("9", await Text(oDashboard, "LabelLogged"));
            Assert.Equal("6", await Text(oDashboard, "LabelCompleted"));
            Assert.Equal("3", await Text(oDashboard, "LabelOutstanding"));
        }

        [Fact]
        public async Task Logged_jobs_show_the_top_three_categories_and_all_of_them()
        {
            var oDashboard = await OpenDashboard();
            await Tap(oDashboard, "stacklayoutLogged");
            var oLogged = await PageShown<frmCustomerLoggedReqests>();

            var oList = oLogged.FindByName<ListView>("LoggedWorkorders");
            var colRows = await Until(() => Rows(oList), r => r.Length > 0);
            // Categories are listed by count, highest first.
            Assert.Equal(new[] { "categoryname=Electrical categoryCount=4", "categoryname=Plumbing categoryCount=3", "categoryname=Air Conditioning categoryCount=2" }, colRows.Select(Row));
            // The top labels show category codes, while the list shows names.
            Assert.Equal("ELEC", await Text(oLogged, "top1categoryName"));
            Assert.Equal("3", await Text(oLogged, "top2categoryCount"));
            Assert.Equal("HVAC", await Text(oLogged, "top3categoryName"));
            // The page must leave no modal page pushed once loaded.
            await Until(() => oLogged.Navigation.ModalStack.Count == 0);

            await Do(() => oLogged.Navigation.PopAsync());
            Common.gZENNETRA_URl = Unreachable;
            await Tap(oDashboard, "stacklayoutLogged");
            // With the back end unreachable, tapping Logged alerts and leaves no modal page
            // pushed.
            await Alert("Something went wrong.");
            Assert.Empty(oDashboard.Navigation.ModalStack);
        }

        [Fact]
        public async Task Completed_jobs_count_each_period_and_lead_to_rank_and_category()
        {
            var oDashboard = await OpenDashboard();
            await Tap(oDashboard, "stacklayoutCompleted");
            var oCompleted = await PageShown<frmCustomerCopletedJobOrders>();

            Assert.Equal("2", await Text(oCompleted, "threedayscount"));
            // Waits only for the labels to be set, since these counts are "1".
            Assert.Equal(new[] { "1", "1", "1", "1" }, await Until(() => new[] { "Sevendayscount", "fourteendayscount", "thirtydayscount", "sixtydayscount" }.Select(s => oCompleted.FindByName<Label>(s).Text).ToArray(), a => a.All(s => s != null)));

            await Click(oCompleted, "View by Rank");
            var oRank = await PageShown<frmCompletedviewbyrank>();
            var colRank = await Until(() => Rows(oRank.FindByName<ListView>("CompletedWorkorders")), r => r.Length > 0);
            // By rank: Electrical 3 first, Air Conditioning 1 third; the PLMB code is second.
            Assert.Equal("categoryname=Electrical categoryCount=3", Row(colRank[0]));
            Assert.Equal("categoryname=Air Conditioning categoryCount=1", Row(colRank[2]));
            Assert.Equal("PLMB", await Text(oRank, "top2categoryName"));
            Assert.Equal("1", await Text(oRank, "top3categoryCount"));

            await Do(() => oRank.Navigation.PopAsync());
            await Click(oCompleted, "View by Category");
            var oCategory = await PageShown<frmCompletedviewbyCategory>();
            var colCategory = await Until(() => Rows(oCategory.FindByName<ListView>("CompletedWorkorders")), r => r.Length > 0);
            // By category the same counts come in alphabetical order.
            Assert.Equal(new[] { "categoryname=Air Conditioning categoryCount=1", "categoryname=Electrical categoryCount=3", "categoryname=Plumbing categoryCount=2" }, colCategory.Select(Row));

            // Both pops go in one main-thread call to return to the dashboard.
            await Do(() => { oCategory.Navigation.PopAsync(); oCompleted.Navigation.PopAsync(); });
            Common.gZENNETRA_URl = Unreachable;
            await Tap(oDashboard, "stacklayoutCompleted");
            await Alert("Something went wrong.");
            Assert.Empty(oDashboard.Navigation.ModalStack);
        }

        [Fact]
        public async Task Outstanding_jobs_list_open_jobs_newest_first_and_open_their_details()
        {
            var oDashboard = await OpenDashboard();
            await Tap(oDashboard, "stacklayoutOutstanding");
            var oOutstanding = await PageShown<frmCustomerOutstandingjoborders>();
            var oList = oOutstanding.FindByName<ListView>("listWorkOrdersOutstanding");
            var colRows = await Until(() => Rows(oList).Cast<frmCustomerOutstandingjoborders.OutStandingOrders>().ToArray(), r => r.Length > 0);

            // Open jobs are listed newest first.
            Assert.Equal(new[] { "MAR:0008", "MAR:0006", "MAR:0007" }, colRows.Select(o => o.SecurityLogInfoId));
            Assert.Equal("Marina Tower 1", colRows[1].BuildingName);
            Assert.Equal("Ground - Main - Lobby", colRows[1].Location);

            // Selecting the second row opens its details.
            await Do(() => oList.Tap(colRows[1]));
            var oDetails = await PageShown<frmOutstandingWorkorderDetails>();
            Assert.Equal("Active", await Text(oDetails, "txtStatus"));
            Assert.Equal("Blocked drain", await Text(oDetails, "LabelProblem"));
            Assert.Equal("Chiller pump", await Text(oDetails, "LabelAsset"));
            Assert.Equal("AST-MT1-001", await Text(oDetails, "LabelAssetRegisterCode"));
            Assert.Equal("Zone A - Lobby", await Text(oDetails, "LabelLoc"));
            // Four or five days are both accepted.
            Assert.InRange(int.Parse(await Text(oDetails, "DaysCount")), 4, 5);
            await Until(() => oDetails.FindByName<Button>("Escalatebutton").IsEnabled);
        }

        async Task<frmOutstandingWorkorderDetails> OpenDetails(string job)
        {
            var oDashboard = await OpenDashboard();
            await Tap(oDashboard, "stacklayoutOutstanding");
            var oOutstanding = await PageShown<frmCustomerOutstandingjoborders>();
            var oList = oOutstanding.FindByName<ListView>("listWorkOrdersOutstanding");
            var oJob = await Until(() => Rows(oList).Cast<frmCustomerOutstandingjoborders.OutStandingOrders>().FirstOrDefault(o => o.SecurityLogInfoId == job), o => o != null);
            await Do(() => oList.Tap(oJob));
            return await PageShown<frmOutstandingWorkorderDetails>();
        }

        [Theory]
        [InlineData("MAR:0007", "OnHold")]
        [InlineData("MAR:0008", "Active")]
        public async Task Escalate_stays_disabled_for_a_job_on_hold_or_younger_than_every_level(string job, string status)
        {
            var oDetails = await OpenDetails(job);
            Assert.Equal(status, await Text(oDetails, "txtStatus"));
            // Waits for the location so the details have loaded before IsEnabled is read once.
            await Text(oDetails, "LabelLoc");
            Assert.False(await Until(() => oDetails.FindByName<Button>("Escalatebutton").IsEnabled, b => true));
        }

        [Fact]
        public async Task Escalation_from_a_job_shows_the_level_its_days_reach_and_sends_the_email()
        {
            // MAR:0006 is open long enough for escalation, unlike the two jobs in the theory
            // above.
            var oDetails = await OpenDetails("MAR:0006");
            await Until(() => oDetails.FindByName<Button>("Escalatebutton").IsEnabled);
            await Click(oDetails, "Escalate");
            var oEscalation = await PageShown<frmCustomerEscalation>();
            var colLevels = await Until(() => Rows(oEscalation.FindByName<ListView>("listEscalations")).Cast<Model.GetAllEscalation>().ToArray(), r => r.Length > 0);
            // Only one escalation level is listed for this job.
            Assert.Equal("Rami Khoury", Assert.Single(colLevels).ESCName);

            Common.gZENNETRA_URl = Unreachable;
            await Click(oEscalation, "Send Email");
            await Alert("Something went wrong, Try again.");
            // A reply with Value 0 makes the page alert the server's own Message.
            await Answering("{\"Value\":0,\"Message\":\"The escalation mail could not be sent.\"}");
            await Click(oEscalation, "Send Email");
            await Alert("The escalation mail could not be sent.");
            Common.gZENNETRA_URl = sBackEnd;
            // The failed send returns to the details page, and a second Escalate builds a new
            // escalation page.
            await Until(() => Shown == oDetails);
            await Click(oDetails, "Escalate");
            oEscalation = await Until(() => Shown as frmCustomerEscalation, p => p != null && p != oEscalation);
            await Until(() => Rows(oEscalation.FindByName<ListView>("listEscalations")).Length > 0);
            await Click(oEscalation, "Send Email");
            string sMail = await Stored("escalation mail");
            Assert.Contains("\"Email\":\"rami@facility.example\"", sMail);
            Assert.Contains("\"JobNumber\":\"MAR:0006\"", sMail);
            await Alert("Escalation sent successfully, Thank you.");
            // After success the details page is shown again.
            Assert.Same(oDetails, await Until(() => Shown, p => true));
        }

        [Fact]
        public async Task Escalation_matrix_from_the_menu_shows_a_single_contract_at_once()
        {
            var oMenu = await LogIn();
            await Tap(oMenu, "StacklayoutEsclation");
            var oEscalation = await PageShown<frmCustomerEscalation>();
            var colLevels = await Until(() => Rows(oEscalation.FindByName<ListView>("listEscalations")).Cast<Model.GetAllEscalation>().ToArray(), r => r.Length > 0);

            // A one-contract customer sees the levels at once, with the contract grid and the
            // email button hidden.
            Assert.Equal(new[] { 3, 7, 14 }, colLevels.Select(l => l.NoOfEscalationDays));
            Assert.False(oEscalation.FindByName<Grid>("gridContracts").IsVisible);
            Assert.False(oEscalation.FindByName<Button>("ButtonEmail").IsVisible);
        }

        [Fact]
        public async Task Escalation_matrix_from_the_menu_asks_a_customer_with_two_contracts_to_pick_one()
        {
            var oMenu = await LogIn("omar", "harbor2");
            await Tap(oMenu, "StacklayoutEsclation");
            var oEscalation = await PageShown<frmCustomerEscalation>();

            Assert.Equal(new[] { "Marina Towers FM", "Dock Offices FM" }, await Items(oEscalation, "pickerContract", 2));
            Assert.True(oEscalation.FindByName<Grid>("gridContracts").IsVisible);
            // The list fills only after a contract is chosen.
            await Choose(oEscalation, "pickerContract", "Dock Offices FM");
            var colLevels = await Until(() => Rows(oEscalation.FindByName<ListView>("listEscalations")).Cast<Model.GetAllEscalation>().ToArray(), r => r.Length > 0);
            Assert.Equal(new[] { "Sara Mansour", "Yousef Darwish" }, colLevels.Select(l => l.ESCName));
        }

        [Fact]
        public async Task New_service_request_with_a_photo_is_saved_counted_and_returns_to_the_menu()
        {
            string sPhoto = Path.GetTempFileName();
            // A small temporary file stands in as the camera's photo.
            File.WriteAllBytes(sPhoto, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
            System.Environment.SetEnvironmentVariable("CAMERA_PHOTO", sPhoto);
            var oDashboard = await OpenDashboard("omar", "harbor2");
            await Tap(oDashboard, "stacklayoutNewJob");
            var oRequest = await PageShown<frmCustomerNewServiceRequest>();

            // Waiting for both contracts makes sure the form has loaded before the first submit.
            await Items(oRequest, "pickerContract", 2);
            await Click(oRequest, "Submit");
            await Alert("Your request cannot be processed at this time. Please complete the required information.");

            await Choose(oRequest, "pickerContract", "C-DOC");
            await Choose(oRequest, "pickerbuilding", "DO1 - Dock Office");
            await Choose(oRequest, "pickerLocation", "Second - North-Meeting Room");
            await Click(oRequest, "Submit");
            await Alert("Your request cannot be processed at this time. Please complete the required information.");
            await Choose(oRequest, "pickerCategory", "Plumbing");
            await Choose(oRequest, "pickerProblem", "Water leak");
            // Water leak sets the priority to High.
            Assert.Equal("High", await Until(() => oRequest.FindByName<Entry>("entryPriority").Text, s => s == "High"));
            await Tap(oRequest, "Camera");
            // One tap on Camera adds exactly one image.
            await Until(() => oRequest.FindByName<StackLayout>("stackImages").Children.Count == 1);
            await Enter(oRequest, "detailsummury", "Leak under the sink");

            await Click(oRequest, "Submit");
            // The picture record is printed before the call log, so it must be read first.
            string sPicture = await Stored("picture");
            string sLog = await Stored("call log");
            await Alert("Thank you for using Garrato Link.");
            Assert.Contains("\"SecurityLogInfoId\":\"DOC:0003\"", sLog);
            Assert.Contains("\"Problem\":\"Water leak\"", sLog);
            Assert.Contains("\"Status\":\"Active\"", sLog);
            // The first space-separated word of the picture record is what the call log stores in
            // Image1.
            Assert.Contains($"\"Image1\":\"{sPicture.Split(' ')[0]}\"", sLog);
            await Tap(await PageShown<frmCustomerServiceRequestOptions>(), "stacklayoutServiceRequest");
            // This customer's logged count becomes 4 with the new job.
            Assert.Equal("4", await Text(await PageShown<frmCustomerServiceDashBoard>(), "LabelLogged"));
        }

        [Fact]
        public async Task New_service_request_of_a_single_contract_fills_from_a_scanned_asset()
        {
            System.Environment.SetEnvironmentVariable("SCANNER_CODE", "AST-MT1-002");
            var oDashboard = await OpenDashboard();
            await Tap(oDashboard, "stacklayoutNewJob");
            var oRequest = await PageShown<frmCustomerNewServiceRequest>();
            Assert.Equal(new[] { "MT1 - Marina Tower 1", "MT2 - Marina Tower 2" }, await Items(oRequest, "pickerbuilding", 2));
            // A customer with one contract has it preselected.
            Assert.Equal(0, oRequest.FindByName<Picker>("pickerContract").SelectedIndex);

            // With a failing 500 reply the scan must not crash and must leave the contract picker
            // shown and the contract label hidden.
            await Answering("{\"Message\":\"An error has occurred.\"}", 500);
            await Tap(oRequest, "Scan");
            Assert.False(await Crashed());
            Assert.True(oRequest.FindByName<Picker>("pickerContract").IsVisible);
            Assert.False(oRequest.FindByName<Label>("labelContract").IsVisible);

            Common.gZENNETRA_URl = sBackEnd;
            await Tap(oRequest, "Scan");
            // Against the real back end the scan fills asset, contract, building and location
            // labels.
            Assert.Equal("Lighting panel", await Until(() => oRequest.FindByName<Label>("Label_AssetDescription").Text, s => s == "Lighting panel"));
            Assert.Equal("C-MAR", await Text(oRequest, "labelContract"));
            Assert.Equal("Marina Tower 1", await Text(oRequest, "labelBuilding"));
            Assert.Equal("East-Office 102", await Text(oRequest, "labelLocation"));
            Assert.Equal("AST-MT1-002", await Text(oRequest, "labelAsset"));

            await Choose(oRequest, "pickerCategory", "Electrical");
            await Choose(oRequest, "pickerProblem", "Light not working");
            await Until(() => oRequest.FindByName<Entry>("entryPriority").Text == "Low");
            await Click(oRequest, "Submit");
            string sLog = await Stored("call log");
            Assert.Contains("\"SecurityLogInfoId\":\"MAR:0011\"", sLog);
            // The room and the asset register id come from the scanned asset.
            Assert.Contains("\"Room\":12", sLog);
            Assert.Contains("\"AssetRegisterID\":502", sLog);
            await Alert("Thank you for using Garrato Link.");
        }
    }
}
