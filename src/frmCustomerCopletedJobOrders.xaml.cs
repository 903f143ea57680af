/*
 * Counts closed help-desk logs by how long ago their response time falls and shows them on this
 * page, with buttons that open the completed jobs by category or by rank. The constructor shows a
 * busy page as a modal, and OrdersCount fetches the logs, fills five count labels and removes that
 * modal on both success and failure. getcustomercompletedorders fetches the logs again and builds
 * display rows for closed logs from the last seven days into oCompletdOrders, looking up a
 * building name and location text for each one.
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerCopletedJobOrders : ContentPage
    {
        /// <summary>
        /// Bucket counts for the labels, set only by OrdersCount.
        /// </summary>
        int iCompletedthree = 0;
        int iCompletedseven = 0;
        int iCompletedfourteen = 0;
        int iCompletedthirty = 0;
        int iCompletedsixty = 0;
        HdLogs[] oHdLogs;
        //To Show the Completed Orders
        ObservableCollection<CompletdOrders> oCompletdOrders;
        /// <summary>
        /// One display row; CompletedDate is kept as already formatted text.
        /// </summary>
        public class CompletdOrders
        {
            public string BuildingName { get; set; }
            public string Problem { get; set; }
            public string CompletedDate { get; set; }
            public string Location { get; set; }
        }
        //End

        BuildNamebyId buildingname;
        public int countcompletd;
        public DateTime today;
        public DateTime pastdate;
        public string Name;
        public string LocDetails;
        LocbyId oLocbyId;
        LocationDetails[] oLocationDetails;

        /// <summary>
        /// OrdersCount is async void, so the constructor returns before the counts arrive;
        /// OrdersCount is what pops the busy page.
        /// </summary>
        public frmCustomerCopletedJobOrders()
        {
            Navigation.PushModalAsync(new frmBusy());
            InitializeComponent();
            OrdersCount();
        }

        public async void getcustomercompletedorders()
        {
            Services.PullService pullService = new Services.PullService();
            // This local hides the oHdLogs field, which stays unset.
            HdLogs[] oHdLogs = await pullService.getHdLogs();
            if (oHdLogs != null)
            {
                oCompletdOrders = new ObservableCollection<CompletdOrders>();
                foreach (HdLogs hdLogs in oHdLogs)
                {
                    // The cutoff is strict: a log whose response time is exactly midnight seven
                    // days before today is left out.
                    if ((hdLogs.Status == "Close") && hdLogs.ResponseTime > System.DateTime.Today.AddDays(-7))
                    {
                        //Get Building Name
                        buildingname = await pullService.GetBYBuildingIDBuildings(hdLogs.Building);
                        Name = buildingname.BuildingName;
                        //End Building Name

                        //Get Location Details
                        oLocationDetails = await pullService.getLocationsDetailsByHdCode(hdLogs.Room);
                        LocDetails = string.Empty;
                        // Each pass overwrites LocDetails, so only the last location is kept, and
                        // an empty array leaves it empty.
                        foreach (var loc in oLocationDetails)
                        {
                            LocDetails = loc.FloorName + " - " + loc.RoomDescription + "-" + loc.RoomName;
                        }
                        //End
                        CompletdOrders oCompletd = new CompletdOrders();
                        oCompletd.BuildingName = buildingname.BuildingName;
                        oCompletd.Problem = hdLogs.Problem;

                        oCompletd.Location = LocDetails;

                        // DateTime.MinValue stands for no completion date and is shown as an empty
                        // string.
                        if (hdLogs.CompletedDate == DateTime.MinValue)
                        {
                            oCompletd.CompletedDate = "";
                        }
                        else
                        {
                            // Gives a two-digit day, an abbreviated month name and a four-digit
                            // year, separated by spaced hyphens.
                            oCompletd.CompletedDate = hdLogs.CompletedDate.ToString("dd - MMM - yyyy") ;
                        }
                        oCompletdOrders.Add(oCompletd);

                    }
                }

            }
            else
                await DisplayAlert(Common.sApplicationName, "Something went wrong.", "Ok");
        }

        public async void OrdersCount()
        {
            PullService oPullService = new PullService();
            HdLogs[] oHdLogs = await oPullService.getHdLogs();

            if (oHdLogs != null)
            {
                // The five windows do not overlap, so each closed log lands in at most one bucket.
                // A log answered five days ago at noon is earlier than Today-3 but not earlier
                // than Today-7, so it counts as seven-day. This first window has no upper bound,
                // so response times later than today also count here.
                iCompletedthree = oHdLogs.Where(hdl => hdl.Status == "Close" && hdl.ResponseTime >= System.DateTime.Today.AddDays(-3)).Count();

                iCompletedseven = oHdLogs.Where(hdl => hdl.Status == "Close" && (hdl.ResponseTime < System.DateTime.Today.AddDays(-3)) && (hdl.ResponseTime >= System.DateTime.Today.AddDays(-7))).Count();

                iCompletedfourteen = oHdLogs.Where(hdl => hdl.Status == "Close" && (hdl.ResponseTime < System.DateTime.Today.AddDays(-7)) && (hdl.ResponseTime >= System.DateTime.Today.AddDays(-14))).Count();

                iCompletedthirty = oHdLogs.Where(hdl => hdl.Status == "Close" && (hdl.ResponseTime < System.DateTime.Today.AddDays(-14)) && (hdl.ResponseTime >= System.DateTime.Today.AddDays(-30))).Count();

                // This bucket covers 30 days to ten years back; closed logs older than that are
                // counted nowhere.
                iCompletedsixty = oHdLogs.Where(hdl => hdl.Status == "Close" && (hdl.ResponseTime < System.DateTime.Today.AddDays(-30)) && (hdl.ResponseTime >= System.DateTime.Today.AddYears(-10))).Count();

                threedayscount.Text = iCompletedthree.ToString();
                // For an int, "D" gives plain digits, the same as ToString().
                Sevendayscount.Text = iCompletedseven.ToString("D");
                fourteendayscount.Text = iCompletedfourteen.ToString("D");
                thirtydayscount.Text = iCompletedthirty.ToString("D");
                sixtydayscount.Text = iCompletedsixty.ToString("D");
                await Navigation.PopModalAsync();
            }
            else
            {
                // The busy page is popped before the alert so the alert appears over this page.
                await Navigation.PopModalAsync();
                await DisplayAlert(Common.sApplicationName, "Something went wrong.", "Ok");
            }
        }
        

        

        private void ViewbyCategory_clicked(object sender, EventArgs e)
        {
            // Each tap pushes a new page instance titled COMPLETED.
            Navigation.PushAsync(new frmCompletedviewbyCategory { Title = "COMPLETED" });
        }

        private void ViewbyRank_clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new frmCompletedviewbyrank { Title = "COMPLETED" });
        }
    }
}
