/*
 * Dashboard for a customer's quote requests: tapping one of three layouts opens the new-request,
 * pending or closed quote page, and whenever the page appears it pulls every quote record and
 * shows two per-user counts in labels. The counts come from ApiCalling, which the Appearing
 * handler starts.
 */
using GallaTix.Model;
using GallaTix.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GallaTix.General.Common;
using Color = Xamarin.Forms.Color;
using Font = Xamarin.Forms.Font;
using Image = Xamarin.Forms.Image;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerAskForQuoteDashBoard : ContentPage
    {
        public frmCustomerAskForQuoteDashBoard()
        {
            InitializeComponent();

            // Each tap pushes a new page instance onto the navigation stack, so repeated taps push
            // more than one page.
            TapGestureRecognizer tgrClickOnMakeNewQuote = new TapGestureRecognizer();

            tgrClickOnMakeNewQuote.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerNewQuoteRequest {Title="REQUEST FOR NEW QUOTE"});
            };

            stacklayoutNew.GestureRecognizers.Add(tgrClickOnMakeNewQuote);

            TapGestureRecognizer tgrClickOnPendingQuotes = new TapGestureRecognizer();
            tgrClickOnPendingQuotes.Tapped += (s, e) =>
            {
                // The pending page opens filtered to status "New" and the "Last 7 days" period.
                Navigation.PushAsync(new frmCustomerPendingQuotes("New", "Last 7 days") { Title = "PENDING QUOTES" });
            };
            stacklayoutPending.GestureRecognizers.Add(tgrClickOnPendingQuotes);

            TapGestureRecognizer tgrClickOnClosedQuotes = new TapGestureRecognizer();
            tgrClickOnClosedQuotes.Tapped += (s, e) =>
            {
                Navigation.PushAsync(new frmCustomerClosedQuotes { Title = "CLOSE" });
            };
            stacklayoutClosed.GestureRecognizers.Add(tgrClickOnClosedQuotes);
        }
        int iNewQuoteCount, iAcceptedQuoteCount, iRejectQuoteCount;
        /// <summary>
        /// Declared async void, so callers don't wait for it and the labels change only once the
        /// fetch completes; if the fetch returns null, both labels keep their previous text.
        /// </summary>
        public async void ApiCalling()
        {
            PullService pullService = new PullService();
            AllAskForQuotes[] allAskForQuotesList = await pullService.getAllAskForQuote();
            if (allAskForQuotesList != null)
            {
                // Counts only the current user's records created on or after midnight of the same
                // day a month ago; on 31 March that is 28 or 29 February, because AddMonths clamps
                // the day. LabelAccepted gets the count of "New" records.
                LabelAccepted.Text = allAskForQuotesList
                    .Where(q => q.Status == "New")
                    .Where(q => q.CreatedDate >= DateTime.Today.AddMonths(-1))
                    .Where(q => q.CreatedBy == UserId).Count().ToString();
                // LabelReject gets the count of "Accepted" records, using the same user and date
                // filter.
                LabelReject.Text = allAskForQuotesList
                    .Where(q => q.Status == "Accepted")
                    .Where(q => q.CreatedDate >= DateTime.Today.AddMonths(-1))
                    .Where(q => q.CreatedBy == UserId).Count().ToString();
            }
        }
        /// <summary>
        /// Runs on every appearance, including a return from a pushed page, so the counts refresh
        /// then.
        /// </summary>
        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            ApiCalling();
        }
    }
}
