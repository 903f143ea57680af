/*
 * Collects a meeting request on a page and sends it through PushService. On construction it fills
 * the contract picker from PullService. Choosing a contract reloads the invitee picker with that
 * contract's escalation contacts, and choosing an invitee stores that contact's name. The date and
 * time pickers keep one combined schedule string current. Submit requires an issue and an invitee,
 * builds one request with a single invitee record, pushes it, and returns to the root page when
 * the reply message is "Success".
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerMeetingRequest : ContentPage
    {
        PullService oPullService = new PullService();
        /// <summary>
        /// Cleared and refilled on each submit, so it holds one invitee when sent.
        /// </summary>
        public List<R_Requestmeetinginvitee> colR_Requestmeetinginvitee;
        public Invitiees oInvitees;
        AllProblemsClass1[] colAllProblemsClass1;
        GetAllEscalation[] colGetAllEscalation;
        /// <summary>
        /// Empty until an invitee is picked, and reset whenever a contract is chosen; Submit
        /// refuses to send while it is empty.
        /// </summary>
        string sInvityName = "";
        public string sSelectedInvitees;
        public string TaskInstructionsName;
        public int Taskinstructionid;
        ContractDetails[] colContractDetails;
        /// <summary>
        /// ExpectedDeliverytime is the date, a space, then the time, for example a "yyyy-MM-dd"
        /// date followed by " 14:30:00".
        /// </summary>
        string ExpectedDeliverytime, date, time;
        public frmCustomerMeetingRequest()
        {
            InitializeComponent();
            Title = "MEETING REQUEST";
            colR_Requestmeetinginvitee = new List<R_Requestmeetinginvitee>();
            // Read before the date handler runs so the first combined string already includes the
            // picker's initial time.
            time = SelectTime.Time.ToString();
            // Called directly to seed date and ExpectedDeliverytime; the handler reads the picker
            // itself and ignores both arguments.
            SelectDate_DateSelected(SelectDate, null);
            // Not awaited, so the constructor returns before the contracts arrive.
            DisplayEmployeeNames();
        }
        public async void DisplayEmployeeNames()
        {
            // Kept in a field so the contract handler can map a picked title back to its creation
            // id.
            colContractDetails = await oPullService.getContractDetailsInPageLoad(Common.UserId);
            foreach (ContractDetails oContract in colContractDetails)
            {
                pickerContract.Items.Add(oContract.ContractTitle);
            }
        }
        async void Submit_Clicked(object sender, EventArgs e)
        {
            // Null or empty text is rejected, but whitespace-only text passes.
            if (entryIssue.Text == null || entryIssue.Text.Equals(""))
            {
                await DisplayAlert(Common.sApplicationName, "Please Enter Issue", "ok");
                return;
            }
            if (sInvityName == null || sInvityName.Equals(""))
            {
                await DisplayAlert(Common.sApplicationName, "Please Select any one Invity.", "OK");
                return;
            }
            oInvitees = new Invitiees();
            Requestformeeting oRequestformeeting = new Requestformeeting();
            oRequestformeeting.ReqMeatingID = 0;
            oRequestformeeting.ReqSerialNo = 0;
            oRequestformeeting.ReqMeetingCode = null;
            oRequestformeeting.ResourceID = 1;
            oRequestformeeting.Details = Editordetails.Text;
            // Uses the combined string maintained by the date and time handlers.
            oRequestformeeting.ScheduleDate = ExpectedDeliverytime;
            oRequestformeeting.CreatedBy = Common.UserId;
            oRequestformeeting.CreatedDate = DateTime.Now.ToString();
            oRequestformeeting.ModifiedBy = null;
            oRequestformeeting.ModifiedDate = null;
            oRequestformeeting.MobileStatus = "I";
            oRequestformeeting.HDCode = null;
            oRequestformeeting.Subject = null;
            oRequestformeeting.Location = null;
            oRequestformeeting.Picture = null;
            oRequestformeeting.RequestForIssue = entryIssue.Text;
            oInvitees.RequestforMeeting = oRequestformeeting;
            R_Requestmeetinginvitee oR_Requestmeetinginvitee = new R_Requestmeetinginvitee();
            oR_Requestmeetinginvitee.EmployeeName = sInvityName;
            oR_Requestmeetinginvitee.CreatedBy = Common.UserId;
            oR_Requestmeetinginvitee.CreatedDate = DateTime.Now;
            oR_Requestmeetinginvitee.RMInvioteeStatus = true;
            // Clearing first keeps a repeated submit from resending earlier invitees.
            colR_Requestmeetinginvitee.Clear();
            colR_Requestmeetinginvitee.Add(oR_Requestmeetinginvitee);
            oInvitees.R_RequestMeetingInvitee = colR_Requestmeetinginvitee.ToArray();
            PushService oPushService = new PushService();
            SaveRequestForMeeting oSaveRequestForMeeting = await oPushService.pushRequestForMeeting(oInvitees);
            // A null result gets a generic error; any other message than "Success" is shown as
            // returned.
            if (oSaveRequestForMeeting != null)
            {
                if (oSaveRequestForMeeting.Message == "Success")
                {
                    await DisplayAlert(Common.sApplicationName, "You have successfully sent your request for a meeting. Thank you for using Garrato Link.", "Ok");
                    await Navigation.PopToRootAsync();
                }
                else
                {
                    await DisplayAlert(Common.sApplicationName, oSaveRequestForMeeting.Message, "OK");
                }
            }
            else
            {
                await DisplayAlert(Common.sApplicationName, "Something went wrong, Try again.", "OK");
            }
        }
        async void pickerContract_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Contracts are matched by title, so if several share a title, each one reloads the
            // invitees and the last match's contacts remain.
            string ContractName = pickerContract.Items[pickerContract.SelectedIndex];
            foreach (ContractDetails oContract in colContractDetails)
            {
                if (ContractName == oContract.ContractTitle)
                {
                    // Clearing the picker and the name here stops a contact from a previously
                    // chosen contract from being submitted.
                    pickerInvites.Items.Clear();
                    sInvityName = "";
                    colGetAllEscalation = await oPullService.EscalationById(oContract.ContractCreationId);
                    foreach(GetAllEscalation oEscalation in colGetAllEscalation)
                    {
                        // The text is "name - designation"; the invitee handler rebuilds the same
                        // string to find the chosen entry.
                        pickerInvites.Items.Add(oEscalation.ESCName + " - " +oEscalation.ESCDesignation);
                    }
                }
            }
        }

        void pickerInvites_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the lookup when nothing is selected (index -1).
            if (pickerInvites.SelectedIndex >= 0)
            {
                string sesc = pickerInvites.Items[pickerInvites.SelectedIndex];
                foreach (GetAllEscalation oEscalation in colGetAllEscalation)
                {
                    if(sesc == (oEscalation.ESCName + " - " + oEscalation.ESCDesignation))
                    {
                        // Only the name is kept, without the designation; if several entries
                        // match, the last one wins.
                        sInvityName = oEscalation.ESCName;
                    }
                }
            }
        }

        void SelectTime_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // PropertyChanged fires for every property of the picker, so only changes to Time
            // update the schedule.
            if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
            {
                time = SelectTime.Time.ToString();
                ExpectedDeliverytime = date + " " + time;
            }
        }

        void SelectDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Formats the date as "yyyy-MM-dd" and joins it with the most recent time string.
            date = SelectDate.Date.ToString("yyyy-MM-dd");
            ExpectedDeliverytime = date + " " + time;
        }
    }
}
