/*
 * Builds a customer services menu page. The constructor keeps the contract id, shows the employee
 * name and attaches a tap recognizer to each of six layouts, each of which opens its own page on
 * the navigation stack. Logging out clears the stored user id and swaps the whole main page for
 * the login page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerServiceRequestOptions : ContentPage
    {
        private int SlidePosition;
        private int ContractCreationId;
        private int DaysCount;
        public frmCustomerServiceRequestOptions(int IContractid)
        {
            // Kept in a field for the escalation tap handler, which is the only target page given
            // the contract id.
            ContractCreationId = IContractid;
            // Must run before the named layouts and LabelUserName are used below, since it builds
            // them from the XAML.
            InitializeComponent();
            Title = "SERVICES";
            LabelUserName.Text = General.Common.EmployeeName;
            var ServiceRequestTargetGesture = new TapGestureRecognizer();
            // Each handler creates a new page on every tap, so repeated taps push separate
            // instances onto the stack.
            ServiceRequestTargetGesture.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerServiceDashBoard());
            };
            stacklayoutServiceRequest.GestureRecognizers.Add(ServiceRequestTargetGesture);
            var QuoteTargetGesture = new TapGestureRecognizer();
            QuoteTargetGesture.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerAskForQuoteDashBoard());
            };
            stacklayoutAskForQuote.GestureRecognizers.Add(QuoteTargetGesture);
            var meetingTargetGesture = new TapGestureRecognizer();
            meetingTargetGesture.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerMeetingRequest());
            };
            stacklayoutRequestMeeting.GestureRecognizers.Add(meetingTargetGesture);
            var FeedbackTargetGesture = new TapGestureRecognizer();
            FeedbackTargetGesture.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerEscalation(ContractCreationId));
            };
            StacklayoutEsclation.GestureRecognizers.Add(FeedbackTargetGesture);
            var FeedbackGesture = new TapGestureRecognizer();
            FeedbackGesture.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerServiceEvaluation());
            };
            stacklayoutEvaluteService.GestureRecognizers.Add(FeedbackGesture);
            var SuggestionGesture = new TapGestureRecognizer();
            SuggestionGesture.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerSuggestion());
            };
            stacklayoutsuggestion.GestureRecognizers.Add(SuggestionGesture);
        }
        private void LogOut_Clicked(object sender, EventArgs e)
        {
            // Removes only the UserId key, so any other secure-storage entries stay in place.
            Plugin.SecureStorage.CrossSecureStorage.Current.DeleteKey("UserId");
            // Replacing MainPage instead of pushing drops the current navigation stack, so Back
            // cannot return to this page.
            Application.Current.MainPage = new frmLogin("Client");
        }
        /// <summary>
        /// Carries a single image URL per item.
        /// </summary>
        public class Banner
        {
            public string ImageUrl { get; set; }
        }
    }
}
