/*
 * Builds a service-evaluation page where the user picks one of their closed help-desk jobs, taps a
 * gauge to choose a rating, adds remarks and submits. ApiCalling fills the job picker from the
 * help-desk logs that belong to the user's contracts and fetches the evaluation id. The picker
 * handler maps the chosen text back to a task id. The submit handler combines that id, the tapped
 * rating and the remarks into one record and pushes it. Submitting is refused until both a job and
 * a rating have been chosen.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerServiceEvaluation : ContentPage
    {
        PullService oPullService = new PullService();
        /// <summary>
        /// Stays null until the first tap on the gauge, which keeps submit blocked.
        /// </summary>
        string Rating;
        int? SjobId;
        /// <summary>
        /// Kept sorted by completion date, newest first, so the picker lists recent jobs on top and
        /// the selection handler searches the same order.
        /// </summary>
        HdLogs[] colHdLogs;
        EvaluationServiceId oEvaluationServiceId;
        int IContractid;
        public frmCustomerServiceEvaluation()
        {
            InitializeComponent();
            Title = "EVALUATION";            
            ApiCalling();

            // Each tap moves the needle to the next angle and sets the matching rating: 0 goes to
            // 26 (Poor), 26 to 90 (Average), 90 to 155 (Good).
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                if(needleImage.Rotation==0)
                {
                    needleImage.Rotation = 26;
                    Rating= "Poor";
                }
                else if (needleImage.Rotation == 26)
                {
                    needleImage.Rotation =90;
                    Rating= "Average";
                }
                else if (needleImage.Rotation == 90)
                {
                    needleImage.Rotation = 155;
                    Rating= "Good";
                }
                else if (needleImage.Rotation == 155)
                {
                    // From Good the needle wraps back to Poor; the starting angle of 0 is never
                    // shown again.
                    needleImage.Rotation = 26;
                    Rating = "Poor";
                }
            };
            ratingBackground.GestureRecognizers.Add(tapGestureRecognizer);
        }



        public async void ApiCalling()
        {
            // The constructor does not await this call, so the picker fills after the page is
            // already on screen.
            var colContractDetails = await oPullService.getContractDetailsInPageLoad(Common.UserId);            
            colHdLogs = await oPullService.getHdLogs();
            colHdLogs = colHdLogs?.OrderByDescending(d => d.CompletedDate).ToArray();
            if(colHdLogs!=null)
            {
                foreach (var hdlogs in colHdLogs)
                {
                    foreach (var contract in colContractDetails)
                    {
                        // A log is added once for each contract that matches it, and only if its
                        // status is exactly "Close".
                        if (contract.ContractCreationId == hdlogs.ContractCreationId && hdlogs.Status == "Close")
                        {
                            // Only logs with an empty or null access code type are offered for
                            // evaluation.
                            if (hdlogs.AccessCodeType == "" || hdlogs.AccessCodeType == null)
                            {
                                pickerSelectCompledjob.Items.Add(hdlogs.SecurityLogInfoId + " - " + hdlogs.Problem);
                            }
                        }
                    }

                }
            }            
            // This is fetched last; until it arrives, submit sends a null evaluation id.
            oEvaluationServiceId = await oPullService.getServiceEvaluateId();
        }

        private void pickerSelectCompledjob_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen text is matched by rebuilding each log's label. The loop does not stop at
            // a match, so if two logs share a label, the last one in the newest-first list (the
            // oldest) wins.
            var selected = pickerSelectCompledjob.Items[pickerSelectCompledjob.SelectedIndex];
            foreach (var hdlogs in colHdLogs)
            {
                if (selected == hdlogs.SecurityLogInfoId + " - " + hdlogs.Problem)
                {
                    SjobId = hdlogs.TaskID;
                }
            }           

        }


        private async void Button_Clicked(object sender, EventArgs e)
        {
            if (SjobId==null || SjobId.Equals(""))
            {
                await DisplayAlert(Common.sApplicationName, "Please Select Selected Job.", "OK"); return;
            }
            if (Rating == null || Rating.Equals(""))
            {
                await DisplayAlert(Common.sApplicationName, "Please Select Rating.", "OK"); return;
            }            
            EvaluateServiceDetails oEvaluateServiceDetail = new EvaluateServiceDetails();
            oEvaluateServiceDetail.EvalateServiceId = oEvaluationServiceId?.EvalateServiceId;
            oEvaluateServiceDetail.Answer = Rating;
            oEvaluateServiceDetail.HDId = SjobId;
            oEvaluateServiceDetail.CreatedBy = Common.UserId;
            oEvaluateServiceDetail.CreatedDate = DateTime.Now;
            oEvaluateServiceDetail.ModifiedBy = null;
            oEvaluateServiceDetail.ModifiedDate = null;
            oEvaluateServiceDetail.ModifiedVersion = null;
            oEvaluateServiceDetail.MobileStatus = "I";
            oEvaluateServiceDetail.Remarks = Remarkseditor.Text;
            
            PushService oPushService = new PushService();
            var Result = await oPushService.pushEvaluateService(oEvaluateServiceDetail);
            // A null reply shows a generic error; any message other than "Success" is shown to the
            // user as it is, and the page stays open.
            if (Result != null)
            {
                if (Result.Message == "Success")
                {
                    await DisplayAlert(Common.sApplicationName, "Thank you for your Feedback.", "OK");
                    await Navigation.PopAsync();
                }
                else
                {
                    await DisplayAlert(Common.sApplicationName, Result.Message, "OK");
                }
            }
            else
            {
                await DisplayAlert(Common.sApplicationName, "Something went wrong, Try again.", "OK");
            }
        }
    }
}
