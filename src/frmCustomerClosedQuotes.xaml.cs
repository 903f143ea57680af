/*
 * Shows the current user's accepted quotes in four age bands, measured from midnight today: the
 * last 3 days, 3 to 7 days ago, 7 to 14 days ago, and 14 to 30 days ago. The constructor starts
 * two separate fetches of all ask-for-quote records. ApiCalling stores its result for the tap
 * handlers, and Quotescount uses its result only to fill the four count labels. Each band's layout
 * has a tap gesture that marks that band's circle image active and resets the other three. It then
 * either fills the list with that band's quotes or hides the list and shows the no-orders label.
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
using Plugin.SecureStorage;
using System;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    public partial class frmCustomerClosedQuotes : ContentPage
    {
        int iNewQuoteCount = 0;
        int iNewQuoteCountsevendays = 0;
        int iNewQuoteCountFourteendays = 0;
        int iNewQuoteCountthirtydays = 0;
        string sStatus;
        HdLogs[] colHdLogs;
        public int iItemQuoteId = 0;
       
        /// <summary>
        /// Filled by ApiCalling and null until its await completes, which is why every tap handler
        /// returns early on null instead of filtering.
        /// </summary>
        AllAskForQuotes[] colAllAskForQuotes; 

        /// <summary>
        /// Neither fetch is awaited, so the gestures are attached while both are still running; a
        /// tap that arrives before ApiCalling finishes changes nothing.
        /// </summary>
        public frmCustomerClosedQuotes()
        {
            InitializeComponent();
            ApiCalling();
            Quotescount();
            var threedayscountgesture = new TapGestureRecognizer();
            threedayscountgesture.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;
                // Open-ended upper side: any accepted quote from this user created at or after
                // midnight three days ago falls here, including one dated later than now.
                var data = colAllAskForQuotes.Where(q => 
                q.Status == "Accepted"
                && q.CreatedDate >= DateTime.Today.AddDays(-3)
                && q.CreatedBy==Common.UserId).Count();
         
                    // The count is compared through its string form, so this branch runs when no
                    // quote matches; the list and the header grid are hidden together.
                    if (data.ToString() == "0")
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
                // The list receives a deferred LINQ query, so the filter runs against
                // colAllAskForQuotes and DateTime.Today when the list enumerates it.
                listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate >= DateTime.Today.AddDays(-3)
                && q.CreatedBy == Common.UserId);

                foreach (var item in colAllAskForQuotes)
                        {
                            // Rewrites the QuoteDate of every fetched record, not only the shown
                            // ones, by formatting to a day-month-year string and parsing back,
                            // which drops the time of day. This loop runs only when the 3-day band
                            // is non-empty.
                            item.QuoteDate = Convert.ToDateTime(item.QuoteDate.ToString("dd-MMM-yyyy"));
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
            Layout3days.GestureRecognizers.Add(threedayscountgesture);

            var sevendayscountgesture = new TapGestureRecognizer();
            sevendayscountgesture.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;
                // Lower bound inclusive, upper bound exclusive. A quote created exactly at
                // midnight three days ago belongs to the 3-day band, while one created five days
                // ago passes both tests and counts here.
                var panding = colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-3)
                && q.CreatedDate >= DateTime.Today.AddDays(-7) && q.CreatedBy == Common.UserId).Count();

                if (panding == 0)
                {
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
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-3)
                && q.CreatedDate >= DateTime.Today.AddDays(-7) && q.CreatedBy == Common.UserId);
                    LabelsGrid.IsVisible = true;
                    LabelNoorders.IsVisible = false;
                    listAskForQuote.IsVisible = true;
                }
            };
            Layout7days.GestureRecognizers.Add(sevendayscountgesture);

            var fourteendayscountgesture = new TapGestureRecognizer();
            fourteendayscountgesture.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;
                // Same pattern shifted a band: a quote created ten days ago is before today minus
                // 7 and not before today minus 14, so it shows here; the predicate is repeated
                // below to fill the list.
                if (colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-7)
                && q.CreatedDate >= DateTime.Today.AddDays(-14) && q.CreatedBy == Common.UserId).Count() == 0)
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
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-7)
                && q.CreatedDate >= DateTime.Today.AddDays(-14) && q.CreatedBy == Common.UserId);
                    LabelsGrid.IsVisible = true;
                    LabelNoorders.IsVisible = false;
                    listAskForQuote.IsVisible = true;
                }
            };
            Layout14days.GestureRecognizers.Add(fourteendayscountgesture);

            var thirtydayscountgesture = new TapGestureRecognizer();
            thirtydayscountgesture.Tapped += (s, e) =>
            {
                if (colAllAskForQuotes == null)
                    return;

                // Last band. Accepted quotes created before midnight thirty days ago match no band
                // and are never listed or counted.
                if (colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-14) && q.CreatedDate >= DateTime.Today.AddDays(-30) && q.CreatedBy == Common.UserId).Count() == 0)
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
                    listAskForQuote.ItemsSource = colAllAskForQuotes.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-14)
                && q.CreatedDate >= DateTime.Today.AddDays(-30) && q.CreatedBy == Common.UserId);
                    LabelsGrid.IsVisible = true;
                    LabelNoorders.IsVisible = false;
                    listAskForQuote.IsVisible = true;
                }
            };
            Layout30days.GestureRecognizers.Add(thirtydayscountgesture);
        }

        /// <summary>
        /// Creates its own PullService. Callers cannot await this method, so completion shows only
        /// as colAllAskForQuotes becoming non-null.
        /// </summary>
        public async void ApiCalling()
        {
           
            PullService oPullService = new PullService();
            colAllAskForQuotes = await oPullService.getAllAskForQuote();
        }
        /// <summary>
        /// Fetches separately from ApiCalling, so the counts and the lists can come from different
        /// responses. On a null result the four labels keep their existing text.
        /// </summary>
        public async void Quotescount()
        {
            PullService oPullService = new PullService();
            var data = await oPullService.getAllAskForQuote();
          
                if (data != null)
                {
                    // Each label uses the same band predicate as its tap handler, so a zero here
                    // matches the no-orders view on tap when both fetches return the same data.
                    threedayscount.Text=data.Where(q => q.Status == "Accepted"
                                    && q.CreatedDate >= DateTime.Today.AddDays(-3)
                                     && q.CreatedBy == Common.UserId).Count().ToString();

                    Sevendayscount.Text = data.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-3)
                && q.CreatedDate >= DateTime.Today.AddDays(-7) && q.CreatedBy == Common.UserId).Count().ToString();

                    fourteendayscount.Text = data.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-7)
                && q.CreatedDate >= DateTime.Today.AddDays(-14) && q.CreatedBy == Common.UserId).Count().ToString();

                    thirtydayscount.Text = data.Where(q => q.Status == "Accepted" && q.CreatedDate < DateTime.Today.AddDays(-14)
                && q.CreatedDate >= DateTime.Today.AddDays(-30) && q.CreatedBy == Common.UserId).Count().ToString();
                }
           
           
        }


    }
}
