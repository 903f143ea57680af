/*
 * Loads a customer's open job orders into a list and opens a details page when one is tapped. The
 * constructor pushes a modal busy page and then starts the load. The load fetches help-desk logs,
 * buildings and locations through PullService, keeps the open recent logs, fills in building and
 * room names by id, sorts them and binds them to listWorkOrdersOutstanding. The busy page is
 * popped at the end of the load on success or failure, so that push and pop must stay paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GallaTix.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.General;
using System.Net.Http;
using Newtonsoft.Json;
using Plugin.SecureStorage;
using GallaTix.Services;

namespace GallaTix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class frmCustomerOutstandingjoborders
	{
        HdLogs[] oHdLogs;
        OutStandingOrders[] oOutStandingOrders;
        BuildNamebyId obuildingname;
        string Name;
        LocbyId oLocbyId;
        LocationDetails[] oLocationDetails;
        public frmCustomerOutstandingjoborders()
		{
            Navigation.PushModalAsync(new frmBusy());
            InitializeComponent();
			getoutstandingorders ();
        }
        /// <summary>
        /// Runs as async void from the constructor, so the page shows before data arrives. Every
        /// exception is caught here so the final PopModalAsync still runs.
        /// </summary>
        public async void getoutstandingorders()
        {
            try
            {
                var oPullService = new PullService();

                var oHdLogs = await oPullService.getHdLogs();
                var colAllBuildingsClass1 = await oPullService.getAllBuildings();
                var colAllLocations = await oPullService.getAllLocations();

                // Only the logs are null-checked; a null building or location collection throws
                // inside the loop and lands in the catch alert.
                if (oHdLogs != null)
                {
                    List<OutStandingOrders> outstandingorders = new List<OutStandingOrders>();
                    foreach (HdLogs oHdLog in oHdLogs)
                    {
                        if (oHdLog.Status != "Close")
                        {
                            // Drops logs with an old or default ResponseTime: a log left at
                            // DateTime.MinValue (0001-01-01) fails this test against today minus
                            // ten years.
                            if (oHdLog.ResponseTime > DateTime.Today.AddYears(-10))
                            {
                                var oOutStandingOrder = new OutStandingOrders();
                                oOutStandingOrder.SecurityLogInfoId = oHdLog.SecurityLogInfoId;
                                oOutStandingOrder.TaskID = oHdLog.TaskID;
                                oOutStandingOrder.ReportedDate = oHdLog.ReportedDate;
                                oOutStandingOrder.OnHoldDate = oHdLog.OnHoldDate;
                                oOutStandingOrder.RevisedDate = oHdLog.RevisedDate;
                                
                                // Uses a 24-hour clock, so 2:05 PM becomes "14:05"; this string is
                                // passed on to the details page.
                                oOutStandingOrder.Hours = oHdLog.ResponseTime.ToString("HH:mm");

                              
                                // If several buildings share the id, the last match wins; if none
                                // match, BuildingName stays null.
                                foreach (var oBuilding in colAllBuildingsClass1)
                                {
                                    if (oHdLog.Building == oBuilding.BuildingId)
                                    {
                                        oOutStandingOrder.BuildingName = oBuilding.BuildingName;
                                    }
                                    
                                }
                                foreach (var oLocation in colAllLocations)
                                {
                                   
                                    if (oHdLog.Room == oLocation.RoomId)
                                    {
                                         // Builds "Floor - Description - Room", for example "1 -
                                         // Office - 101"; as with buildings, the last matching
                                         // room wins.
                                         oOutStandingOrder.Location = oLocation.FloorName + " - " + oLocation.RoomDescription + " - " + oLocation.RoomName;
                                    }

                                }
                                outstandingorders.Add(oOutStandingOrder);
                            }

                        }
                    }
                    // Newest reported order first.
                    outstandingorders = (outstandingorders.OrderByDescending(Date => Date.ReportedDate)).ToList();
                  
                  
                    listWorkOrdersOutstanding.ItemsSource = outstandingorders;


                }
                else
                {
                    await DisplayAlert(Common.sApplicationName, "Something went wrong.", "Ok");
                }
            }

            catch (Exception)
            {
                await DisplayAlert(Common.sApplicationName, "Something went wrong.", "Ok");
            }

            // Closes the frmBusy modal pushed in the constructor.
            await Navigation.PopModalAsync();
        }
		void listWorkOrdersOutstanding_ItemTapped (object sender, ItemTappedEventArgs e)
		{
           var oOutStandingOrder = (sender as ListView).SelectedItem as OutStandingOrders;

            string TaskID = oOutStandingOrder.TaskID.ToString();
			string sTempSecurityLogInfoId = ((sender as ListView).SelectedItem as OutStandingOrders).SecurityLogInfoId;

            // Stored globally before the job code is validated, so it is set even when the alert
            // below fires.
            Common.jobCode = sTempSecurityLogInfoId;
            // Takes the text before the first ':', e.g. "ABC:12" gives "ABC". A value with no ':'
            // is kept whole, and ":12" gives an empty code, which triggers the alert.
            String[] substrings = sTempSecurityLogInfoId.Split(':'); 
			 string JobCode = substrings[0];
            if (JobCode == "")
            {
                DisplayAlert("Alert","Something wrong in Code","ok");
                return;
            }
            var  ReportedDate = ((sender as ListView).SelectedItem as OutStandingOrders).ReportedDate;
            var OnHoldDate= ((sender as ListView).SelectedItem as OutStandingOrders).OnHoldDate;
            var RevisedDate = ((sender as ListView).SelectedItem as OutStandingOrders).RevisedDate;


            // Passes the task id, reported date, formatted hours and job code to the details page.
            Navigation.PushAsync (new frmOutstandingWorkorderDetails(TaskID, ReportedDate ,oOutStandingOrder.Hours , JobCode) { Title = "OUTSTANDING JOB DETAILS" });
				
		}


        public class OutStandingOrders
        {
			public string SecurityLogInfoId { get; set; }
            public string BuildingName { get; set; }
			public string Location { get; set; }
			public DateTime ReportedDate { get; set; }
			public string Problem { get; set; }
            public int TaskID { get; set; }
            public string Hours { get; set; }
            public int ClientId { get; set; }
            public DateTime? OnHoldDate { get; set; }
            public DateTime? RevisedDate { get; set; }
        }

    }
}
