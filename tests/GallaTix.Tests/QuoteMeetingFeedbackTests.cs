/*
 * Customer tests for quotations, meeting requests, service evaluation and suggestions, each
 * starting from a login and the customer's menu. OpenQuotes and SendQuoteRequest share the path to
 * the quote dashboard and a minimal valid request; Counts and TapPeriod read the period counters
 * and the period lists on the pending and closed quote pages. Each form is checked for its
 * refusals in field order, for the alert when the back end is unreachable, and then for the record
 * the back end stores and the page shown afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GallaTix.General;
using GallaTix.Model;
using Xamarin.Forms;
using Xunit;

namespace GallaTix.Tests
{
    public class QuoteMeetingFeedbackTests : AppTest
    {
        async Task<frmCustomerAskForQuoteDashBoard> OpenQuotes()
        {
            var oMenu = await LogIn();
            await Tap(oMenu, "stacklayoutAskForQuote");
            return await PageShown<frmCustomerAskForQuoteDashBoard>();
        }

        /// <summary>
        /// Building, location and description are the fields the new-request test shows to be
        /// required.
        /// </summary>
        async Task SendQuoteRequest(frmCustomerAskForQuoteDashBoard oQuotes)
        {
            await Tap(oQuotes, "stacklayoutNew");
            var oRequest = await PageShown<frmCustomerNewQuoteRequest>();
            await Choose(oRequest, "pickerBuilding", "MT1 - Marina Tower 1");
            await Choose(oRequest, "pickerLocation", "Ground - Main-Lobby");
            await Enter(oRequest, "RequestEditor", "Paint the lobby walls");
            await Click(oRequest, "Submit");
        }

        /// <summary>
        /// Reads the four period counters and waits until at least one is not "0", so counters
        /// still at zero are not read too early; a page whose counts are all really zero would time
        /// out here.
        /// </summary>
        static Task<string[]> Counts(Page page) => Until(() => new[] { "threedayscount", "Sevendayscount", "fourteendayscount", "thirtydayscount" }.Select(s => page.FindByName<Label>(s).Text).ToArray(), a => a.Any(s => s != "0"));

        /// <summary>
        /// Taps the period on every poll until the list is visible (its quotation codes are
        /// returned) or the no-orders label is (an empty array); null keeps polling.
        /// </summary>
        static Task<string[]> TapPeriod(Page page, string period) => Until(() =>
        {
            page.FindByName<View>(period).Tap();
            var oList = page.FindByName<ListView>("listAskForQuote");
            return oList.IsVisible ? oList.ItemsSource.Cast<AllAskForQuotes>().Select(q => q.QuotationCode).ToArray()
                : page.FindByName<Label>("LabelNoorders").IsVisible ? new string[0] : null;
        }, a => a != null);

        [Fact]
        public async Task Quote_dashboard_counts_new_and_accepted_quotes_each_time_it_appears()
        {
            var oQuotes = await OpenQuotes();
            // The default customer starts with 4 on LabelAccepted and 3 on LabelReject.
            Assert.Equal("4", await Text(oQuotes, "LabelAccepted"));
            Assert.Equal("3", await Text(oQuotes, "LabelReject"));

            await SendQuoteRequest(oQuotes);
            await PageShown<frmCustomerAskForQuoteDashBoard>();
            // The dashboard reloads when it reappears after a request, raising LabelAccepted from
            // 4 to 5.
            Assert.Equal("5", await Until(() => oQuotes.FindByName<Label>("LabelAccepted").Text, s => s == "5"));
        }

        [Fact]
        public async Task New_quote_request_checks_each_field_and_is_stored_as_new()
        {
            var oQuotes = await OpenQuotes();
            // Opening the request form while the back end is unreachable must not let an exception
            // escape.
            Common.gZENNETRA_URl = Unreachable;
            await Tap(oQuotes, "stacklayoutNew");
            await PageShown<frmCustomerNewQuoteRequest>();
            Assert.False(await Crashed());
            await Do(() => oQuotes.Navigation.PopAsync());

            Common.gZENNETRA_URl = sBackEnd;
            await Tap(oQuotes, "stacklayoutNew");
            var oRequest = await PageShown<frmCustomerNewQuoteRequest>();
            const string sIncomplete = "Your request cannot be processed at this time. Please complete the required information.";
            // Each submit adds one required field, and each is refused until building, location
            // and description are all set.
            await Click(oRequest, "Submit");
            await Alert(sIncomplete);
            await Choose(oRequest, "pickerBuilding", "MT1 - Marina Tower 1");
            await Click(oRequest, "Submit");
            await Alert(sIncomplete);
            await Choose(oRequest, "pickerLocation", "Ground - Main-Lobby");
            await Click(oRequest, "Submit");
            await Alert(sIncomplete);
            // None of the refused submits reached the back end.
            Assert.False(Printed("STORED"));

            await Enter(oRequest, "RequestEditor", "Paint the lobby walls");
            Common.gZENNETRA_URl = Unreachable;
            // Changing building while unreachable leaves the location list empty, so the request
            // is refused although the description is now filled.
            await Choose(oRequest, "pickerBuilding", "MT2 - Marina Tower 2");
            await Until(() => oRequest.FindByName<Picker>("pickerLocation").Items.Count == 0);
            await Click(oRequest, "Submit");
            await Alert(sIncomplete);

            Common.gZENNETRA_URl = sBackEnd;
            await Choose(oRequest, "pickerBuilding", "MT1 - Marina Tower 1");
            await Choose(oRequest, "pickerLocation", "Ground - Main-Lobby");
            // Everything is valid now, so the failure comes from the submit call itself.
            Common.gZENNETRA_URl = Unreachable;
            await Click(oRequest, "Submit");
            await Alert("Something went wrong, Try again.");
            Common.gZENNETRA_URl = sBackEnd;
            await Click(oRequest, "Submit");
            string sQuote = await Stored("quote request");
            // Exactly one ItemId after the refused and failed attempts: only the accepted submit
            // stored an item.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(sQuote, "\"ItemId\""));
            Assert.Contains("\"QuotationCode\":\"RFQ-0010\"", sQuote);
            Assert.Contains("\"Status\":\"New\"", sQuote);
            Assert.Contains("\"CreatedBy\":101", sQuote);
            Assert.Contains("\"RoomId\":11", sQuote);
            await Alert("You have successfully sent your request for quotation.");

            await Tap(await PageShown<frmCustomerAskForQuoteDashBoard>(), "stacklayoutPending");
            // The new quote raises the first counter from the 1 in the pending test to 2; the
            // other three stay 2, 0 and 1.
            Assert.Equal(new[] { "2", "2", "0", "1" }, await Counts(await PageShown<frmCustomerPendingQuotes>()));
        }

        [Fact]
        public async Task Pending_quotes_count_each_period_and_list_a_period_or_say_it_has_none()
        {
            var oQuotes = await OpenQuotes();
            await Tap(oQuotes, "stacklayoutPending");
            var oPending = await PageShown<frmCustomerPendingQuotes>();

            Assert.Equal(new[] { "1", "2", "0", "1" }, await Counts(oPending));
            Assert.Equal(new[] { "RFQ-0002", "RFQ-0003" }, await TapPeriod(oPending, "Layout7days"));
            // LabelsGrid shows with a non-empty period and hides with an empty one.
            Assert.True(oPending.FindByName<Grid>("LabelsGrid").IsVisible);
            Assert.Empty(await TapPeriod(oPending, "Layout14days"));
            Assert.False(oPending.FindByName<Grid>("LabelsGrid").IsVisible);
        }

        [Fact]
        public async Task Closed_quotes_count_and_list_the_accepted_quotes()
        {
            var oQuotes = await OpenQuotes();
            await Tap(oQuotes, "stacklayoutClosed");
            var oClosed = await PageShown<frmCustomerClosedQuotes>();

            Assert.Equal(new[] { "1", "1", "0", "1" }, await Counts(oClosed));
            Assert.Equal(new[] { "RFQ-0006" }, await TapPeriod(oClosed, "Layout3days"));
            Assert.Equal(new[] { "RFQ-0008" }, await TapPeriod(oClosed, "Layout30days"));
            Assert.Empty(await TapPeriod(oClosed, "Layout14days"));
        }

        [Fact]
        public async Task Meeting_request_invites_an_escalation_contact_at_the_chosen_time()
        {
            // This customer has two contracts, which the contract picker needs.
            var oMenu = await LogIn("omar", "harbor2");
            await Tap(oMenu, "stacklayoutRequestMeeting");
            var oMeeting = await PageShown<frmCustomerMeetingRequest>();

            await Choose(oMeeting, "pickerContract", "Dock Offices FM");
            await Choose(oMeeting, "pickerInvites", "Sara Mansour - Supervisor");
            // Switching contract replaces the invite list with that contract's three contacts,
            // dropping the invite chosen before, hence the invite alert at the second submit.
            await Choose(oMeeting, "pickerContract", "Marina Towers FM");
            Assert.Equal(new[] { "Rami Khoury - Supervisor", "Lina Aziz - Facility Manager", "Karim Nasser - Operations Director" }, await Items(oMeeting, "pickerInvites", 3));
            await Click(oMeeting, "Submit");
            await Alert("Please Enter Issue");
            await Enter(oMeeting, "entryIssue", "Repeated power cuts");
            await Click(oMeeting, "Submit");
            await Alert("Please Select any one Invity.");

            await Choose(oMeeting, "pickerInvites", "Lina Aziz - Facility Manager");
            var dDate = DateTime.Today.AddDays(14);
            // Date and time come from separate pickers and are stored together as "yyyy-MM-dd
            // HH:mm:ss".
            await Do(() => oMeeting.FindByName<DatePicker>("SelectDate").Date = dDate);
            await Do(() => oMeeting.FindByName<TimePicker>("SelectTime").Time = new TimeSpan(10, 30, 0));
            await Enter(oMeeting, "Editordetails", "Third time this month");
            Common.gZENNETRA_URl = Unreachable;
            await Click(oMeeting, "Submit");
            await Alert("Something went wrong, Try again.");
            Common.gZENNETRA_URl = sBackEnd;
            await Click(oMeeting, "Submit");

            string sMeeting = await Stored("meeting request");
            Assert.Contains($"\"ScheduleDate\":\"{dDate:yyyy-MM-dd} 10:30:00\"", sMeeting);
            Assert.Contains("\"RequestForIssue\":\"Repeated power cuts\"", sMeeting);
            // Splitting on the key and skipping the first piece leaves one piece per occurrence,
            // so exactly one contact is invited.
            Assert.Single(sMeeting.Split("\"EmployeeName\"").Skip(1));
            Assert.Contains("\"EmployeeName\":\"Lina Aziz\"", sMeeting);
            await Alert("You have successfully sent your request for a meeting.");
            await PageShown<frmCustomerServiceRequestOptions>();

            // A new page with untouched pickers stores today at midnight as the schedule.
            await Tap(oMenu, "stacklayoutRequestMeeting");
            oMeeting = await PageShown<frmCustomerMeetingRequest>();
            await Choose(oMeeting, "pickerContract", "Marina Towers FM");
            await Choose(oMeeting, "pickerInvites", "Rami Khoury - Supervisor");
            await Enter(oMeeting, "entryIssue", "Lift noise");
            await Click(oMeeting, "Submit");
            Assert.Contains($"\"ScheduleDate\":\"{DateTime.Today:yyyy-MM-dd} 00:00:00\"", await Stored("meeting request"));
        }

        [Fact]
        public async Task Service_evaluation_rates_a_closed_uncoded_job_on_the_gauge()
        {
            var oMenu = await LogIn();
            await Tap(oMenu, "stacklayoutEvaluteService");
            var oEvaluation = await PageShown<frmCustomerServiceEvaluation>();

            // Five closed jobs are offered, in this order.
            Assert.Equal(new[] { "MAR:0001 - Power failure", "MAR:0010 - Blocked drain", "MAR:0003 - Light not working", "MAR:0004 - No cooling", "MAR:0005 - Power failure" },
                await Items(oEvaluation, "pickerSelectCompledjob", 5));
            await Click(oEvaluation, "Submit");
            await Alert("Please Select Selected Job.");
            await Choose(oEvaluation, "pickerSelectCompledjob", "MAR:0010 - Blocked drain");
            await Click(oEvaluation, "Submit");
            await Alert("Please Select Rating.");

            var oNeedle = oEvaluation.FindByName<Image>("needleImage");
            // Each tap on the same background turns the needle one step: 26, then 90, then 155
            // degrees; Until with an always-true test just reads the rotation on the main thread.
            foreach (var dRotation in new[] { 26d, 90d, 155d })
            {
                await Tap(oEvaluation, "ratingBackground");
                Assert.Equal(dRotation, await Until(() => oNeedle.Rotation, r => true));
            }
            Common.gZENNETRA_URl = Unreachable;
            await Click(oEvaluation, "Submit");
            await Alert("Something went wrong, Try again.");
            Common.gZENNETRA_URl = sBackEnd;
            await Click(oEvaluation, "Submit");

            // After the third step the stored answer is "Good" for job id 12.
            string sEvaluation = await Stored("service evaluation");
            Assert.Contains("\"EvalateServiceId\":1", sEvaluation);
            Assert.Contains("\"Answer\":\"Good\"", sEvaluation);
            Assert.Contains("\"HDId\":12", sEvaluation);
            await Alert("Thank you for your Feedback.");
            await PageShown<frmCustomerServiceRequestOptions>();

            // Reopening the page while unreachable must build a new page and let nothing escape.
            Common.gZENNETRA_URl = Unreachable;
            await Tap(oMenu, "stacklayoutEvaluteService");
            await Until(() => Shown is frmCustomerServiceEvaluation oPage && oPage != oEvaluation);
            Assert.False(await Crashed());
        }

        [Fact]
        public async Task Suggestion_is_checked_stored_and_thanked()
        {
            var oMenu = await LogIn();
            await Tap(oMenu, "stacklayoutsuggestion");
            var oSuggestion = await PageShown<frmCustomerSuggestion>();

            await Click(oSuggestion, "Submit");
            await Alert("Please Enter Suggestion.");
            // Name and description are checked in that order.
            await Enter(oSuggestion, "entrySuggestionName", "Longer lobby hours");
            await Click(oSuggestion, "Submit");
            await Alert("Please Enter Description.");
            await Enter(oSuggestion, "editorSuggestionDescription", "Keep the lobby open until 22:00.");
            await Click(oSuggestion, "Submit");

            string sSuggestion = await Stored("suggestion");
            Assert.Contains("\"SuggestionName\":\"Longer lobby hours\"", sSuggestion);
            Assert.Contains("\"CreatedBy\":101", sSuggestion);
            await Alert("Thank you for your Suggestion.");
            await PageShown<frmCustomerServiceRequestOptions>();
        }
    }
}
