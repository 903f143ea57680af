/*
 * Shows the details of one outstanding work order and decides whether it may be escalated. The
 * constructor stores the task, response time and contract prefix, then starts ApiCalling without
 * waiting for it. ApiCalling fills in the elapsed time, loads the user's contracts and their
 * escalation rules, then looks up the task's log entry for its status, problem, asset and
 * location. The escalate button is enabled by the elapsed-day rule but turned off again for tasks
 * on hold. Escalate_Clicked relies on the contract list that ApiCalling loaded.
 */
using GallaTix.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class frmOutstandingWorkorderDetails : ContentPage
    {
        string sTaskID;
        Model.Assetregcodebyregid colAssetregcodebyregid;
        PullService oPullService = new PullService();
        public DateTime DateResponseTime;
        public string hhours;
        int iDaysCount;
        Model.ContractDetails[] colContractDetails;
        Model.GetAllEscalation[] colGetAllEscalation;
        string sContractPrefix;
        public frmOutstandingWorkorderDetails(string TaskID, DateTime ResponseTime, string hours,string ContractPrefix)
        {
            InitializeComponent();
            sTaskID = TaskID;
            // The task id is also published through General.Common.TaskId, so other code can read
            // the currently open task.
            General.Common.TaskId = sTaskID;
            DateResponseTime = ResponseTime;
            hhours = hours;
            sContractPrefix = ContractPrefix;
            ApiCalling();
        }
        public async void ApiCalling()
        {
            // Only the whole-day and hour components are used: a response time 3 days 5 hours ago
            // gives 3 and 5, not 77 total hours.
            iDaysCount = (DateTime.Now - DateResponseTime).Days;
            DaysCount.Text = (DateTime.Now - DateResponseTime).Days.ToString();
            Hours.Text = (DateTime.Now - DateResponseTime).Hours.ToString();
            colContractDetails = await oPullService.getContractDetailsInPageLoad(General.Common.UserId);
            foreach (Model.ContractDetails item in colContractDetails)
            {
                if (sContractPrefix == item.ContractPrefix)
                {
                    int ContractCreationId = item.ContractCreationId;
                    colGetAllEscalation = await oPullService.EscalationById(ContractCreationId);
                    foreach(Model.GetAllEscalation result in colGetAllEscalation)
                    {
                        // Any one escalation level that has been reached is enough. With levels of
                        // 2 and 5 days and 3 elapsed days, the 2-day level enables the button.
                        if (iDaysCount >= result.NoOfEscalationDays)
                        {
                            Escalatebutton.IsEnabled = true;
                            break;
                        }
                    }
                }
            }
            Model.HdLogs[] colHdLogs = await oPullService.getHdLogs();
            if (colHdLogs != null)
            {
                foreach (Model.HdLogs result in colHdLogs)
                {
                    if (sTaskID == result.TaskID.ToString())
                    {
                        txtStatus.Text = result.Status;
                        // This check runs after the escalation rules, so an OnHold status
                        // overrides them.
                        if (result.Status == "OnHold")
                        {
                            Escalatebutton.IsEnabled = false;
                        }
                        LabelProblem.Text = result.Problem;
                        // The asset description from the log is a fallback, replaced below when
                        // the register lookup returns a result.
                        LabelAsset.Text = result.AssetDescription;
                        colAssetregcodebyregid = await oPullService.getAssetregcodebyregid(result.AssetRegisterID);
                        if (colAssetregcodebyregid != null)
                        {
                            LabelAsset.Text = colAssetregcodebyregid.Description;
                            LabelAssetRegisterCode.Text = colAssetregcodebyregid.AssetRegisterCode;

                        }
                        Model.LocbyId oLocbyId =await oPullService.getLocName(result.LocDetails);
                        if (oLocbyId != null)
                        {
                            LabelLoc.Text = oLocbyId.LOCName;
                        }
                    }
                }
            }
        }
        async void Escalate_Clicked(object sender, EventArgs e)
        {
            int ContractCreationId = 0;
            foreach (Model.ContractDetails result in colContractDetails)
            {
                if (sContractPrefix == result.ContractPrefix)
                {
                    ContractCreationId = result.ContractCreationId;
                    // The escalation page receives the contract id and the day count computed in
                    // ApiCalling.
                    await Navigation.PushAsync(new frmCustomerEscalation(ContractCreationId,iDaysCount));
                }
            }
        }  
    }
}
