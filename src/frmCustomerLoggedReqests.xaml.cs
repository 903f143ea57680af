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
            Navigation.PushModalAsync(new frmBusy());
            InitializeComponent();
            getcustomerloggedorders();

        }

        public async void getcustomerloggedorders()
        {
            PullService oPullService = new PullService();
            colcategoryClass1 = await oPullService.getcategoryDetailsInPageLoad();

            var colkbs = await oPullService.getHdLogs();
            if (colkbs == null)
            {
                await Navigation.PopModalAsync();
                await DisplayAlert(General.Common.sApplicationName, "Something went wrong.", "Ok");
                return;
            }

            var loggc = new List<LoggedCounts>();

            foreach (int category in colkbs.Select(s => s.Category).Distinct())
            {
                int logged = colkbs.Where(s => s.Category == category && s.ResponseTime > DateTime.Today.AddYears(-10)).Count();
                var f = new LoggedCounts();
                f.Category = category;
                f.Count = logged;
                loggc.Add(f);
            }

            var aa = from llc in loggc
                     join ccc in colcategoryClass1 on llc.Category equals ccc.CategoryId
                     orderby llc.Count descending
                     select new { llc, ccc } into d
                     select new { categoryname = d.ccc.Code, categoryCount = d.llc.Count };

            var a = from llc in loggc
                    join ccc in colcategoryClass1 on llc.Category equals ccc.CategoryId
                    orderby llc.Count descending
                    select new { llc, ccc } into d
                    select new { categoryname = d.ccc.Name, categoryCount = d.llc.Count };

            if (aa.ToArray().Count() == 0)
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
            else if (aa.ToArray().Count() == 1)
            {
                top1categoryName.Text = aa.ToArray()[0].categoryname;
                top1categoryCount.Text = aa.ToArray()[0].categoryCount.ToString();

                top2categoryName.IsVisible = false;
                top3categoryName.IsVisible = false;

                layoutSecond.IsVisible = false;
                layoutThird.IsVisible = false;
            }
            else if (aa.ToArray().Count() == 2)
            {
                top1categoryName.Text = aa.ToArray()[0].categoryname;
                top2categoryName.Text = aa.ToArray()[1].categoryname;

                top1categoryCount.Text = aa.ToArray()[0].categoryCount.ToString();
                top2categoryCount.Text = aa.ToArray()[1].categoryCount.ToString();
                
                top3categoryName.IsVisible = false;
                layoutThird.IsVisible = false;
            }
            else if (aa.ToArray().Count() >= 3)
            {
                top1categoryName.Text = aa.ToArray()[0].categoryname;
                top2categoryName.Text = aa.ToArray()[1].categoryname;
                top3categoryName.Text = aa.ToArray()[2].categoryname;

                top1categoryCount.Text = aa.ToArray()[0].categoryCount.ToString();
                top2categoryCount.Text = aa.ToArray()[1].categoryCount.ToString();
                top3categoryCount.Text = aa.ToArray()[2].categoryCount.ToString();
            }

            LoggedWorkorders.ItemsSource = a.ToList();

            await Navigation.PopModalAsync();
        }
    }
}
