/*
 * Shows the current user's quotes with status "New", grouped into four age buckets by creation
 * date, with a count label and a tappable circle for each bucket. The constructor starts two
 * separate fetches of all quotes. ApiCalling keeps its array in colAllAskForQuotes for the tap
 * handlers, while Quotescount fills the count labels from its own copy. Each bucket layout then
 * gets a tap handler. The handler filters the shared array, highlights its own circle image, and
 * shows either the list with its header grid or the empty-state label. Taps that arrive before the
 * first fetch has stored its array do nothing, because the field is still null.
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    public partial class frmCustomerPendingQuotes : ContentPage
    {
        int iNewQuoteCount = 0;
        int iNewQuoteCountsevendays = 0;
        int iNewQuoteCountFourteendays = 0;
        int iNewQuoteCountthirtydays = 0;
        string sStatus;
        HdLogs[] colHdLogs;
        public int iItemQuoteId;
        /// <summary>
        /// Filled asynchronously by ApiCalling and read by all four tap handlers; null until that
        /// fetch completes or if it returns null.
        /// </summary>
        AllAskForQuotes[] colAllAskForQuotes;
        public frmCustomerPendingQuotes(string status, string days)
        {
            InitializeComponent();
            sStatus = status;
            // Both calls are async void and return at their first await, so the constructor goes
            // on to attach the handlers before any quote data has arrived.
            ApiCalling();
            Quotescount();
            var tapgestureclick = new TapGestureRecognizer();
            tapgestureclick.Tapped += (s, e) => {
                // handle the tap 
                if (colAllAskForQuotes == null)
                    return;
                // Three-day bucket: quotes created at or after midnight three days before today,
                // including any with a later timestamp. For example, a quote created at 18:00
                // three days ago is after that midnight, so it counts here and not in the
                // seven-day bucket.
                int xp = colAllAskForQuotes.Where(q => q.Status == "New").Where(q => q.CreatedDate >= DateTime.Today.AddDays(-3)).Where(q => q.CreatedBy == Common.UserId).Count();
                // With zero matches the highlight still moves to this bucket, but the list and
                // header grid are hidden and the empty-state label is shown instead.
                if (xp.ToString() == "0")
                {

                    threeday.Source = "activecirclewhiteborder2.png";
                    img2.Source = "circlewhiteborder.png";
                    img3.Source = "circlewhiteborder.png";
                    Img4.Source = "circlewhiteborder.png";
                    listAskForQuote.IsVisible = false;
                    LabelsGrid.IsVisible = false;
                    LabelNoorders.IsVisible = true;
                }
                else
                {
                    // Uses the same filter as the count above, so the list holds exactly the
                    // quotes that were counted.
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "New").Where(q => q.CreatedDate >= DateTime.Today.AddDays(-3)).Where(q => q.CreatedBy == Common.UserId);
                    // Formats each QuoteDate as "dd-MMM-yyyy" and parses it back, which drops the
                    // time of day. This runs over the whole shared array, not just the filtered
                    // quotes, so other buckets shown later also see the truncated dates.
                    foreach (var quotedt in colAllAskForQuotes)
                    {
                        quotedt.QuoteDate = Convert.ToDateTime(quotedt.QuoteDate.ToString("dd-MMM-yyyy"));
                    }
                    threeday.Source = "activecirclewhiteborder2.png";
                    img2.Source = "circlewhiteborder.png";
                    img3.Source = "circlewhiteborder.png";
                    Img4.Source = "circlewhiteborder.png";
                    LabelNoorders.IsVisible = false;
                    LabelsGrid.IsVisible = true;
                    listAskForQuote.IsVisible = true;

                }
            };
            Layout3days.GestureRecognizers.Add(tapgestureclick);

            //Seven days

            var gesture7days = new TapGestureRecognizer();
            gesture7days.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;
                // Seven-day bucket: created strictly before midnight three days ago and at or
                // after midnight seven days ago. The strict bound keeps it from overlapping the
                // three-day bucket. For example, a quote created five days ago at noon falls here.
                int xp = colAllAskForQuotes.Where(q => q.Status == "New")
                                           .Where(q => q.CreatedDate < DateTime.Today.AddDays(-3))
                                           .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-7))
                                           .Where(q => q.CreatedBy == Common.UserId).Count();
                if (xp == 0)
                {
                    // Each handler moves the active image to its own circle and resets the other
                    // three, so exactly one circle stays highlighted.
                    threeday.Source = "circlewhiteborder.png";
                    img2.Source = "activecirclewhiteborder2.png";
                    img3.Source = "circlewhiteborder.png";
                    Img4.Source = "circlewhiteborder.png";
                    listAskForQuote.IsVisible = false;
                    LabelsGrid.IsVisible = false;
                    LabelNoorders.IsVisible = true;
                }
                else
                {
                    threeday.Source = "circlewhiteborder.png";
                    img2.Source = "activecirclewhiteborder2.png";
                    img3.Source = "circlewhiteborder.png";
                    Img4.Source = "circlewhiteborder.png";
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "New")
                                                                    .Where(q => q.CreatedDate < DateTime.Today.AddDays(-3))
                                                                    .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-7))
                                                                    .Where(q => q.CreatedBy == Common.UserId);
                    LabelsGrid.IsVisible = true;
                    LabelNoorders.IsVisible = false;
                    listAskForQuote.IsVisible = true;

                }
            };

            Layout7days.GestureRecognizers.Add(gesture7days);

            //Fourteendays  click handle
            var gesture14days = new TapGestureRecognizer();

            gesture14days.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;
                // Fourteen-day bucket: created strictly before midnight seven days ago and at or
                // after midnight fourteen days ago, so it sits right after the seven-day range.
                int xp = colAllAskForQuotes.Where(q => q.Status == "New")
                                           .Where(q => q.CreatedDate < DateTime.Today.AddDays(-7))
                                           .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-14))
                                           .Where(q => q.CreatedBy == Common.UserId).Count();
                if (xp == 0)
                {
                    threeday.Source = "circlewhiteborder.png";
                    img2.Source = "circlewhiteborder.png";
                    img3.Source = "activecirclewhiteborder2.png";
                    Img4.Source = "circlewhiteborder.png";
                    listAskForQuote.IsVisible = false;
                    LabelsGrid.IsVisible = false;
                    LabelNoorders.IsVisible = true;
                }
                else
                {

                    threeday.Source = "circlewhiteborder.png";
                    img2.Source = "circlewhiteborder.png";
                    img3.Source = "activecirclewhiteborder2.png";
                    Img4.Source = "circlewhiteborder.png";
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "New")
                                                                    .Where(q => q.CreatedDate < DateTime.Today.AddDays(-7))
                                                                    .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-14))
                                                                    .Where(q => q.CreatedBy == Common.UserId);
                    LabelsGrid.IsVisible = true;
                    LabelNoorders.IsVisible = false;
                    listAskForQuote.IsVisible = true;
                }
            };

            Layout14days.GestureRecognizers.Add(gesture14days);

            //ThirDays click handle
            var gesture30days = new TapGestureRecognizer();
            gesture30days.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;
                // Thirty-day bucket: created before midnight fourteen days ago and at or after
                // midnight thirty days ago. New quotes older than that fall into no bucket and are
                // never listed or counted.
                int xp = colAllAskForQuotes.Where(q => q.Status == "New")
                                           .Where(q => q.CreatedDate < DateTime.Today.AddDays(-14))
                                           .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-30))
                                           .Where(q => q.CreatedBy == Common.UserId).Count();
                if (xp == 0)
                {
                    threeday.Source = "circlewhiteborder.png";
                    img2.Source = "circlewhiteborder.png";
                    img3.Source = "circlewhiteborder.png";
                    Img4.Source = "activecirclewhiteborder2.png";
                    listAskForQuote.IsVisible = false;
                    LabelsGrid.IsVisible = false;
                    LabelNoorders.IsVisible = true;
                }
                else
                {
                    threeday.Source = "circlewhiteborder.png";
                    img2.Source = "circlewhiteborder.png";
                    img3.Source = "circlewhiteborder.png";
                    Img4.Source = "activecirclewhiteborder2.png";
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "New")
                                                                    .Where(q => q.CreatedDate < DateTime.Today.AddDays(-14))
                                                                    .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-30))
                                                                    .Where(q => q.CreatedBy == Common.UserId);
                    LabelsGrid.IsVisible = true;
                    LabelNoorders.IsVisible = false;
                    listAskForQuote.IsVisible = true;
                }
            };
            Layout30days.GestureRecognizers.Add(gesture30days);

        }
        /// <summary>
        /// Fetches every quote for the tap handlers. Being async void, it cannot be awaited by the
        /// constructor, and exceptions from the fetch do not reach the caller.
        /// </summary>
        public async void ApiCalling()
        {
            PullService serviceGetCall = new PullService();
            // Until this assignment runs, every tap handler returns early without changing the
            // screen.
            colAllAskForQuotes = await serviceGetCall.getAllAskForQuote();
        }

        /// <summary>
        /// Fills the four count labels from a second, independent fetch whose result is kept only
        /// in a local variable, not in colAllAskForQuotes.
        /// </summary>
        public async void Quotescount()
        {
            PullService serviceGetCall = new PullService();
            AllAskForQuotes[] colAllAskForQuote = await serviceGetCall.getAllAskForQuote();
            // A null result leaves all four labels as defined in the page markup.
            if (colAllAskForQuote != null)
            {
                // Every count uses the same predicates as the matching tap handler: status "New",
                // created by Common.UserId, and within the bucket's date range. A label's number
                // therefore equals the list length for that bucket when both fetches return the
                // same quotes.
                threedayscount.Text = colAllAskForQuote.Where(q => q.Status == "New")
                                                       .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-3))
                                                       .Where(q => q.CreatedBy == Common.UserId).Count().ToString();

                Sevendayscount.Text = colAllAskForQuote.Where(q => q.Status == "New")
                                                       .Where(q => q.CreatedDate < DateTime.Today.AddDays(-3))
                                                       .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-7))
                                                       .Where(q => q.CreatedBy == Common.UserId).Count().ToString();

                fourteendayscount.Text = colAllAskForQuote.Where(q => q.Status == "New")
                                                          .Where(q => q.CreatedDate < DateTime.Today.AddDays(-7))
                                                          .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-14))
                                                          .Where(q => q.CreatedBy == Common.UserId).Count().ToString();

                // The bucket ranges are contiguous and do not overlap, so a New quote from the
                // last thirty days adds one to exactly one of the four labels.
                thirtydayscount.Text = colAllAskForQuote.Where(q => q.Status == "New")
                                                        .Where(q => q.CreatedDate < DateTime.Today.AddDays(-14))
                                                        .Where(q => q.CreatedDate >= DateTime.Today.AddDays(-30))
                                                        .Where(q => q.CreatedBy == Common.UserId).Count().ToString();

            }
        }
    }
}
