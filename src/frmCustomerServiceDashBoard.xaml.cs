/*
 * Shows a dashboard whose four tappable areas each open a new titled page, and fills three labels
 * with counts of logs fetched from PullService.getHdLogs. The constructor wires the tap handlers,
 * then starts OrdersCount without waiting for it. OrdersCount tallies the logs into the three
 * counter fields and writes them to the labels once the whole list has been read.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerServiceDashBoard : ContentPage
    {
        /// <summary>
        /// The counters start at zero and are only incremented in OrdersCount, which the
        /// constructor calls once.
        /// </summary>
        int iLogged = 0;
        int iCompleted = 0;
        int iOutstanding = 0;

        public frmCustomerServiceDashBoard()
        {
            InitializeComponent();

            // Each tap builds a fresh page instance and pushes it onto the navigation stack
            // without awaiting the push.
            var GestureLoggedJob = new TapGestureRecognizer();
            GestureLoggedJob.Tapped += (s, e) =>
            {
                frmCustomerLoggedReqests Page = new frmCustomerLoggedReqests()
                {
                    Title = "LOGGED JOBS",
                };
                Navigation.PushAsync(Page);
            };

            this.stacklayoutLogged.GestureRecognizers.Add(GestureLoggedJob);

            var GestureCompletedJob = new TapGestureRecognizer();
            GestureCompletedJob.Tapped += (s, e) =>
            {
                frmCustomerCopletedJobOrders Page = new frmCustomerCopletedJobOrders()
                {
                    Title = "COMPLETED JOBS",
                };
                Navigation.PushAsync(Page);
            };

            this.stacklayoutCompleted.GestureRecognizers.Add(GestureCompletedJob);

            var GestureOutstandingJob = new TapGestureRecognizer();
            GestureOutstandingJob.Tapped += (s, e) =>
            {
                frmCustomerOutstandingjoborders Page = new frmCustomerOutstandingjoborders()
                {
                    Title = "OUTSTANDING JOBS",
                };
                Navigation.PushAsync(Page);
            };

            this.stacklayoutOutstanding.GestureRecognizers.Add(GestureOutstandingJob);

            var GestureNewJob = new TapGestureRecognizer();
            GestureNewJob.Tapped += (s, e) =>
            {
                frmCustomerNewServiceRequest Page = new frmCustomerNewServiceRequest()
                {
                    Title = "NEW JOB",
                };
                Navigation.PushAsync(Page);
            };

            this.stacklayoutNewJob.GestureRecognizers.Add(GestureNewJob);


            // OrdersCount is async void, so the constructor returns before the counts arrive and
            // the labels keep their XAML text until then.
            OrdersCount();
        }


        public async void OrdersCount()
        {
            var Service = new GallaTix.Services.PullService();
            var HdLogsArray = await Service.getHdLogs();

            // A null result leaves all three labels untouched.
            if (HdLogsArray != null)
            {


                foreach (var Log in HdLogsArray)
                {
                    // Only logs whose ResponseTime is later than ten years before today are
                    // counted, so a log with a default DateTime adds to no counter.
                    if (Log.ResponseTime > DateTime.Today.AddYears(-10))
                        iLogged++;

                    // The comparison is exact and case-sensitive, so "close" or "Closed" counts as
                    // outstanding; logged therefore always equals completed plus outstanding.
                    if (Log.Status == "Close")
                    {
                        if (Log.ResponseTime > DateTime.Today.AddYears(-10))
                            iCompleted++;
                    }
                    else
                    {
                        if (Log.ResponseTime > DateTime.Today.AddYears(-10))
                            iOutstanding++;
                    }
                }


                LabelLogged.Text = iLogged.ToString();
                LabelCompleted.Text = iCompleted.ToString();
                LabelOutstanding.Text = iOutstanding.ToString();

            }
        }
    }
}
