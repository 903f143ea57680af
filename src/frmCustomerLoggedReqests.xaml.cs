/*
 * Pushes a busy modal, loads categories and HdLogs records through PullService, counts the logs
 * per category, and shows the results ordered by count. The top three category codes fill fixed
 * label slots, and the full list of category names goes to a list view. getcustomerloggedorders
 * starts from the constructor without being awaited, so the page finishes building while data
 * loads. Both of its finishing paths pop the busy modal pushed in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.Model;
using GallaTix.Services;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerLoggedReqests : ContentPage
    {
        /// <summary>
        /// Pairs one category id with the number of logs counted for it.
        /// </summary>
        public class LoggedCounts
        {
            public int Category { get; set; }
            public int Count { get; set; }
        }

        HdLogs[] colHdLogs;
        string Name;
        categoryClass1[] colcategoryClass1;

        public frmCustomerLoggedReqests()
        {
            // Pushed before InitializeComponent. getcustomerloggedorders pops it when it reports
            // the null-logs alert and when it finishes filling the page.
            Navigation.PushModalAsync(new frmBusy());
            InitializeComponent();
            // As an async void method it returns to the constructor at its first await, so the
            // constructor completes before any data arrives.
            getcustomerloggedorders();

        }

        public async void getcustomerloggedorders()
        {
            PullService oPullService = new PullService();
            colcategoryClass1 = await oPullService.getcategoryDetailsInPageLoad();

            var oHdLogs = await oPullService.getHdLogs();
            // A null result leaves every label untouched, pops the busy modal, and then shows the
            // alert.
            if (oHdLogs == null)
            {
                await Navigation.PopModalAsync();
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong.", "Ok");
                return;
            }

            var listLoggedCounts = new List<LoggedCounts>();

            foreach (int category in oHdLogs.Select(s => s.Category).Distinct())
            {
                // Only logs with a ResponseTime later than ten years before today are counted. For
                // example, three logs in category 4, one of them eleven years old, give a count of
                // 2. A default DateTime fails the test, and a category whose logs all fail still
                // gets an entry with count 0.
                int logged = oHdLogs.Where(s => s.Category == category && s.ResponseTime > DateTime.Today.AddYears(-10)).Count();
                var oLoggedCounts = new LoggedCounts();
                oLoggedCounts.Category = category;
                oLoggedCounts.Count = logged;
                listLoggedCounts.Add(oLoggedCounts);
            }

            // The inner join drops categories whose id has no match in colcategoryClass1. The
            // descending order puts the highest count at index 0.
            var colCodeCounts = from llc in listLoggedCounts
                                join ccc in colcategoryClass1 on llc.Category equals ccc.CategoryId
                                orderby llc.Count descending
                                select new { categoryname = ccc.Code, categoryCount = llc.Count };

            // Applies the same join and order but selects Name instead of Code, for the list view.
            var colNameCounts = from llc in listLoggedCounts
                                join ccc in colcategoryClass1 on llc.Category equals ccc.CategoryId
                                orderby llc.Count descending
                                select new { categoryname = ccc.Name, categoryCount = llc.Count };

            // Each ToArray call below evaluates the query again. The branch is chosen from the
            // number of joined categories.
            if (colCodeCounts.ToArray().Count() == 0)
            {
                LabelNoOrders.Text = "There is No Data";
                LabelNoOrders.IsVisible = true;
                top1categoryName.IsVisible = false;
                top2categoryName.IsVisible = false;
                top3categoryName.IsVisible = false;

                layoutFirst.IsVisible = false;
                layoutSecond.IsVisible = false;
                layoutThird.IsVisible = false;
            }
            else if (colCodeCounts.ToArray().Count() == 1)
            {
                top1categoryName.Text = colCodeCounts.ToArray()[0].categoryname;
                top1categoryCount.Text = colCodeCounts.ToArray()[0].categoryCount.ToString();

                top2categoryName.IsVisible = false;
                top3categoryName.IsVisible = false;

                layoutSecond.IsVisible = false;
                layoutThird.IsVisible = false;
            }
            else if (colCodeCounts.ToArray().Count() == 2)
            {
                top1categoryName.Text = colCodeCounts.ToArray()[0].categoryname;
                top2categoryName.Text = colCodeCounts.ToArray()[1].categoryname;

                top1categoryCount.Text = colCodeCounts.ToArray()[0].categoryCount.ToString();
                top2categoryCount.Text = colCodeCounts.ToArray()[1].categoryCount.ToString();
                
                top3categoryName.IsVisible = false;
                layoutThird.IsVisible = false;
            }
            else if (colCodeCounts.ToArray().Count() >= 3)
            {
                // With more than three categories, only the first three fill the slots, while the
                // list view below still shows all of them.
                top1categoryName.Text = colCodeCounts.ToArray()[0].categoryname;
                top2categoryName.Text = colCodeCounts.ToArray()[1].categoryname;
                top3categoryName.Text = colCodeCounts.ToArray()[2].categoryname;

                top1categoryCount.Text = colCodeCounts.ToArray()[0].categoryCount.ToString();
                top2categoryCount.Text = colCodeCounts.ToArray()[1].categoryCount.ToString();
                top3categoryCount.Text = colCodeCounts.ToArray()[2].categoryCount.ToString();
            }

            LoggedWorkorders.ItemsSource = colNameCounts.ToList();

            await Navigation.PopModalAsync();
        }
    }
}
