/*
 * Ranks log categories by how many of their logs are closed and shows the result on this page.
 * When the page is built, the service fetches the category definitions and the logs. The code then
 * counts, for each category, the logs with Status "Close" whose ResponseTime falls within the last
 * ten years. It joins those counts to the categories and fills three fixed top slots with category
 * Codes, hiding any slots left empty. The full ranked list, with category Names, becomes the list
 * view's ItemsSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.Services;
using GallaTix.Model;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCompletedviewbyrank : ContentPage
    {
        private HdLogs[] oHdLogs = null;
        BuildNamebyId buildingname;
        string Name;
        public string Loc_Details;
        LocbyId oLocbyId;
        categoryClass1[] colcategoryClass1 = null;
        public frmCompletedviewbyrank()
        {
            InitializeComponent();
            // Not awaited, so the constructor returns and the page can appear before the labels
            // and list are filled.
            getcustomerCompletedorders();
        }

        public async void getcustomerCompletedorders()
        {
            PullService oPullService = new PullService();
            // Kept in a field because both joins below match log categories against these
            // CategoryIds.
            colcategoryClass1 = await oPullService.getcategoryDetailsInPageLoad();
            var oHdLogs = await oPullService.getHdLogs();

            List<CompletedCount> ListOflogcategoryCount = new List<CompletedCount>();
            // Every distinct category in the logs gets an entry, so a category with only open logs
            // still ranks with Count 0.
            foreach (int category in oHdLogs.Select(s => s.Category).Distinct())
            {
                // The cutoff is counted from midnight today, and "Close" must match exactly, case
                // included.
                int iTotalCount = oHdLogs.Where(s => s.Category == category && s.Status == "Close" && s.ResponseTime >= DateTime.Today.AddYears(-10)).Count();
                CompletedCount objCompletedCount = new CompletedCount();
                objCompletedCount.Category = category;
                objCompletedCount.Count = iTotalCount;
                ListOflogcategoryCount.Add(objCompletedCount);
            }

            // The inner join drops counts whose category id has no match in the category list.
            // OrderBy is stable, so tied counts keep the order in which the categories first
            // appear.
            var query = from llc in ListOflogcategoryCount
                        join ccc in colcategoryClass1 on llc.Category equals ccc.CategoryId
                        orderby llc.Count descending
                        select new { categoryname = ccc.Code, categoryCount = llc.Count };

            // Same ranking as query but selecting Name, so the list view and the top slots share
            // one order.
            var queryone = from llc in ListOflogcategoryCount
                           join ccc in colcategoryClass1 on llc.Category equals ccc.CategoryId
                           orderby llc.Count descending
                           select new { categoryname = ccc.Name, categoryCount = llc.Count };

            // Each ToArray reruns the join and sort. With two ranked categories, for example, only
            // the third slot is hidden.
            if (query.ToArray().Count() == 0)
            {
                top1categoryName.IsVisible = false;
                top2categoryName.IsVisible = false;
                top3categoryName.IsVisible = false;
                LayoutFirst.IsVisible = false;
                LayoutSecond.IsVisible = false;
                LayoutThird.IsVisible = false;
                LaybelNoOrder.IsVisible = true;
                LaybelNoOrder.Text = "There is no Data";
            }
            else if (query.ToArray().Count() == 1)
            {
                top2categoryName.IsVisible = false;
                top3categoryName.IsVisible = false;
                LayoutSecond.IsVisible = false;
                LayoutThird.IsVisible = false;
                top1categoryName.Text = query.ToArray()[0].categoryname;
                top1categoryCount.Text = query.ToArray()[0].categoryCount.ToString();
            }
            else if (query.ToArray().Count() == 2)
            {
                top3categoryName.IsVisible = false;
                LayoutThird.IsVisible = false;
                top1categoryName.Text = query.ToArray()[0].categoryname;
                top1categoryCount.Text = query.ToArray()[0].categoryCount.ToString();
                top2categoryCount.Text = query.ToArray()[1].categoryCount.ToString();
                top2categoryName.Text = query.ToArray()[1].categoryname;
            }
            else if (query.ToArray().Count() >= 3)
            {
                top1categoryName.Text = query.ToArray()[0].categoryname;
                top2categoryName.Text = query.ToArray()[1].categoryname;
                top3categoryName.Text = query.ToArray()[2].categoryname;
                top1categoryCount.Text = query.ToArray()[0].categoryCount.ToString();
                top2categoryCount.Text = query.ToArray()[1].categoryCount.ToString();
                top3categoryCount.Text = query.ToArray()[2].categoryCount.ToString();
            }
            // Holds every ranked category, including those beyond the top three.
            CompletedWorkorders.ItemsSource = queryone.ToList();
        }
        /// <summary>
        /// Pairs a category id with its closed-log count before the join attaches names.
        /// </summary>
        public class CompletedCount
        {
            public int Category { get; set; }
            public int Count { get; set; }
        }
    }
}
