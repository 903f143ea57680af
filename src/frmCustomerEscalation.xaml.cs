/*
 * Shows a contract's escalation contacts in a list and can send an escalation email. The
 * two-argument constructor loads the contract's escalation levels and shows the single contact
 * that matches the days count; the email button then posts that contact's address together with
 * the days count. The one-argument constructor hides the email button and loads the user's
 * contracts. With exactly one contract, its escalations are listed directly; otherwise a title
 * picker appears, and choosing a title loads that contract's escalations. The fields hold the
 * contract id, the days count and the chosen email, which the loaders and the button handler
 * share.
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerEscalation: ContentPage
    { 
        int ContractCreationId;
        int iDaysCount;
        string sEmail;
        PullService oPullService = new PullService();
        GetAllEscalation[] colGetAllEscalation;
        List<GetAllEscalation> listGetAllEscalation = new List<GetAllEscalation>();
        ContractDetails[] colContractDetails;
        public frmCustomerEscalation(int IContractid,int DaysCount)
        {
            InitializeComponent();
            ContractCreationId = IContractid;
            iDaysCount = DaysCount;
            Title = "ESCALATION MATRIX";
            // The call is async void and is not awaited, so the page is built before the list is
            // filled.
            getescalation();
        }
        public frmCustomerEscalation(int IContractid)
        {
            InitializeComponent();
            ButtonEmail.IsVisible = false;
            ContractCreationId = IContractid;
            Title = "ESCALATION MATRIX";
            getescalationOneConstructor();
        }
        public async void getescalation()
        {
            int indayCount = 0;
            colGetAllEscalation = await oPullService.EscalationById(ContractCreationId);

            foreach (var item in colGetAllEscalation)
            {
                int day = item.NoOfEscalationDays;
                // This is the first level, in array order, that is larger than the current one, or
                // 0 if none is. For levels 3, 7 and 15 with a days count of 10: level 3 gives 7,
                // and 10 < 7 fails; level 7 gives 15, and 10 fits, so 7 is chosen. With a days
                // count of 20, level 15 gives 0, so no level matches.
                indayCount = (from x in colGetAllEscalation where x.NoOfEscalationDays > day select x.NoOfEscalationDays).FirstOrDefault();
                if (iDaysCount == item.NoOfEscalationDays || (iDaysCount >= item.NoOfEscalationDays && iDaysCount < indayCount))
                {
                    // Clearing first keeps only one contact in the list, the one shown at the end.
                    listGetAllEscalation.Clear();
                    GetAllEscalation get3DaysEsc = new GetAllEscalation();
                    get3DaysEsc.ImageSource = "ThreedaysimgEsc.png";
                    get3DaysEsc.ESCName = item.ESCName;
                    get3DaysEsc.ESCMobile = item.ESCMobile;
                    get3DaysEsc.ESCEmail = item.ESCEmail;
                    get3DaysEsc.ESCDesignation = item.ESCDesignation;
                    get3DaysEsc.NoOfEscalationDays = item.NoOfEscalationDays;
                    listGetAllEscalation.Add(get3DaysEsc);
                    listEscalations.ItemsSource = listGetAllEscalation;
                    sEmail = item.ESCEmail;
                    // Stops at the first match, so its contact and email stay in place.
                    break;
                }
                else
                {
                    // When nothing matches, each pass replaces the entry, so the last level in the
                    // array is shown and its email is used.
                    listGetAllEscalation.Clear();
                    GetAllEscalation get7DaysEsc = new GetAllEscalation();
                    get7DaysEsc.ImageSource = "sevendaysimg.png";
                    get7DaysEsc.ESCName = item.ESCName;
                    get7DaysEsc.ESCMobile = item.ESCMobile;
                    get7DaysEsc.ESCEmail = item.ESCEmail;
                    get7DaysEsc.ESCDesignation = item.ESCDesignation;
                    get7DaysEsc.NoOfEscalationDays = item.NoOfEscalationDays;
                    listGetAllEscalation.Add(get7DaysEsc);
                    listEscalations.ItemsSource = listGetAllEscalation;
                    sEmail = item.ESCEmail;
                }


            }
        }

        public async void getescalationOneConstructor()
        {
            colContractDetails = await oPullService.getContractDetailsInPageLoad(Common.UserId);

            foreach (var item in colContractDetails)
            {
                // The count is checked for each item, so the single-contract path runs once and
                // the picker path adds every title.
                if (colContractDetails.Length == 1)
                {
                    // This local hides the field of the same name, so the field stays unset on
                    // this path.
                    GetAllEscalation[] colGetAllEscalation = await oPullService.EscalationById(item.ContractCreationId);
                    listEscalations.ItemsSource = colGetAllEscalation;
                }
                else
                {

                    gridContracts.IsVisible = true;
                    pickerContract.Items.Add(item.ContractTitle);
                }
            }
        }

        private async void pickerContract_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (var item in colContractDetails)
            {
                // The picker was filled in the same order as colContractDetails, and titles are
                // matched by text, so every contract sharing a title is loaded in turn and the
                // last one wins.
                if (pickerContract.Items[pickerContract.SelectedIndex] == item.ContractTitle)
                {
                    // Clearing before the await empties the old list while the new one loads.
                    listEscalations.ItemsSource = null;
                    colGetAllEscalation = await oPullService.EscalationById(item.ContractCreationId);
                    listEscalations.ItemsSource = colGetAllEscalation;
                }
            }
        }
        private async void Button_Clicked(object sender, EventArgs e)
        {
            EscalationEmail oEscalationEmail = new EscalationEmail();
            PushService oPushService = new PushService();

            // sEmail is null until getescalation has assigned it.
            oEscalationEmail.Email = sEmail;
            oEscalationEmail.JobNumber = Common.jobCode;
            oEscalationEmail.UserId = Common.UserId;
            oEscalationEmail.DaysCount = iDaysCount;
            oEscalationEmail.TaskId= Common.TaskId;
            var oSaveSucess = await oPushService.pushEscalationEmail(oEscalationEmail);
            // A null response is treated as failure, and the page stays open so the user can try
            // again.
            if (oSaveSucess != null)
            {
                if (oSaveSucess.Message == "Success")
                {
                    await DisplayAlert(Common.sApplicationName, "Escalation sent successfully, Thank you.", "OK");
                    await Navigation.PopAsync();
                }
                else
                {
                    // Any non-success message from the server is shown, and the page still closes.
                    await DisplayAlert(Common.sApplicationName, oSaveSucess.Message, "OK");
                    await Navigation.PopAsync();
                }

            }
            else
            {
                await DisplayAlert(Common.sApplicationName, "Something went wrong, Try again.", "OK");
            }
        }
    }
}
