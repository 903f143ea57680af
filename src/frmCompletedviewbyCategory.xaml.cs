/*
 * Shows how many logs have status "Close" in each category. The constructor starts an async load
 * that fetches the categories and the logs. It counts the closed logs for each category and binds
 * the counts to the list, sorted by category name. When no category has a closed log, a no-data
 * label is shown instead.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.Services;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCompletedviewbyCategory : ContentPage
    {
        public frmCompletedviewbyCategory()
        {
            InitializeComponent();
            // This is an async void call, so the constructor returns before any data arrives and
            // the list fills in later.
            getcustomerCompletedorders();
        }

        public async void getcustomerCompletedorders()
        {
            PullService oPullService = new PullService();
            var colcategoryClass1 = await oPullService.getcategoryDetailsInPageLoad();
            var oHdLogs = await oPullService.getHdLogs();
            if (colcategoryClass1 == null || oHdLogs == null)
            {
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong.", "Ok");
                return;
            }

            // Categories with no closed logs are left out. For example, logs for category 3 with
            // statuses Close, Open and Close give that category a count of 2.
            var query = from ccc in colcategoryClass1
                        let count = oHdLogs.Count(s => s.Category == ccc.CategoryId && s.Status == "Close")
                        where count > 0
                        orderby ccc.Name
                        select new { categoryname = ccc.Name, categoryCount = count };

            if (!query.Any())
            {
                LaybelNoOrder.IsVisible = true;
                LaybelNoOrder.Text = "There is no Data";
            }
            CompletedWorkorders.ItemsSource = query.ToList();
        }
    }
}
