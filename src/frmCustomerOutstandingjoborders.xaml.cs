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
            Navigation.PushModalAsync(new GallaTix.frmBusy());
            InitializeComponent();
			getoutstandingorders ();
        }
        public async void getoutstandingorders()
        {
            try
            {
                var obj = new PullService();

                var oHdLogs = await obj.getHdLogs();
                var colAllBuildingsClass1 = await obj.getAllBuildings();
                var colAllLocations = await obj.getAllLocations();

                if (oHdLogs != null)
                {
                    List<OutStandingOrders> outstandingorders = new List<OutStandingOrders>();
                    foreach (HdLogs cat in oHdLogs)
                    {
                        if (cat.Status != "Close")
                        {
                            if (cat.ResponseTime > DateTime.Today.AddYears(-10))
                            {
                                var o = new OutStandingOrders();
                                o.SecurityLogInfoId = cat.SecurityLogInfoId;
                                o.TaskID = cat.TaskID;
                                o.ReportedDate = cat.ReportedDate;
                                o.OnHoldDate = cat.OnHoldDate;
                                o.RevisedDate = cat.RevisedDate;
                                
                                o.Hours = cat.ResponseTime.ToString("HH:mm");

                              
                                foreach (var op in colAllBuildingsClass1)
                                {
                                    if (cat.Building == op.BuildingId)
                                    {
                                        o.BuildingName = op.BuildingName;
                                    }
                                    
                                }
                                foreach (var r in colAllLocations)
                                {
                                   
                                    if (cat.Room == r.RoomId)
                                    {
                                         o.Location = r.FloorName + " - " + r.RoomDescription + " - " + r.RoomName;
                                    }

                                }
                                outstandingorders.Add(o);
                            }

                        }
                    }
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
            }

            await Navigation.PopModalAsync();
        }
		void listWorkOrdersOutstanding_ItemTapped (object sender, ItemTappedEventArgs e)
		{
           var Taskid = (sender as ListView).SelectedItem as OutStandingOrders;

            string TaskID = Taskid.TaskID.ToString();
			string sTempSecurityLogInfoId = ((sender as ListView).SelectedItem as OutStandingOrders).SecurityLogInfoId;

            Common.jobCode = sTempSecurityLogInfoId;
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


            Navigation.PushAsync (new frmOutstandingWorkorderDetails(TaskID, ReportedDate ,Taskid.Hours , JobCode) { Title = "OUTSTANDING JOB DETAILS" });
				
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
