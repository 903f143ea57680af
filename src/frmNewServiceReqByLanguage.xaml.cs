/*
 * Collects a service request in a chosen language and sends it through the push service. The
 * constructor sets the label culture and starts loading buildings, categories and task priorities
 * from the pull service. Picking a building loads its locations, and picking a category loads its
 * problems, whose priority name fills the priority entry. Each picker handler maps the selected
 * display text back to its record and keeps that record's id in a field. The submit handler treats
 * a zero id as not chosen, builds a ServiceRequestDetails from the fields and entries, and reports
 * the push result.
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Resouce;
using GallaTix.Services;
using Plugin.Media;
using Plugin.SecureStorage;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmNewServiceReqByLanguage : ContentPage
    {
        private string sLanguageType = string.Empty;
        /// <summary>
        /// Contract id passed to the building and category lookups and copied into the request.
        /// Nothing in this page changes it.
        /// </summary>
        private int iContractCreationId=75;
        /// <summary>
        /// These ids start at 0, which Submit_Clicked reads as "not chosen yet". The picker
        /// handlers set them, and upstream changes reset them to 0.
        /// </summary>
        private int iBuildingId;
        private int Locationid;
        private int categoryid;
        private int problemid;
        private int iServiceTypeId;
        /// <summary>
        /// Set only by the problem picker. When true, Submit_Clicked requires the Further Details
        /// editor.
        /// </summary>
        private bool isProblemOthers;
        private string problemdescription;
        private string sServiceType = string.Empty;
        PullService oPullService = new PullService();
        PushService oPushService = new PushService();
        private categoryClass1[] colcategoryClass1;
        private ProblemClass1[] colproblem;
        private BuildingDetails[] colBuildingDetails;
        private LocationDetails[] colLocationDetails;
        /// <summary>
        /// The field has the same name as its type. TaskPriorities fills it, and Submit_Clicked
        /// searches it by name to get the priority id.
        /// </summary>
        private R_TaskPriorities[] R_TaskPriorities;
        public frmNewServiceReqByLanguage(string LanguageType)
        {
            InitializeComponent();
            sLanguageType = LanguageType;
            // Selecting the first state code up front gives Submit_Clicked a valid index to read
            // even if the user never touches this picker.
            pickerStateCode.SelectedIndex = 0;
            // SetLanguage and TaskPriorities are started without awaiting, so their pickers and
            // fields fill in after the page is built, once each service call completes.
            SetLanguage();
            TaskPriorities();

        }
        /// <summary>
        /// Awaits the priority list, keeps it in the field for Submit_Clicked's lookup and returns
        /// the same array.
        /// </summary>
        public async Task<R_TaskPriorities[]> TaskPriorities()
        {
            R_TaskPriorities = await oPullService.getAllTaskPriorities();
            return R_TaskPriorities;
        }

        public async void SetLanguage()
        {
            // The culture must be set before the string properties below are read, so each one
            // resolves in the chosen language.
            LanguageResource.Culture = new System.Globalization.CultureInfo(sLanguageType);
            labelEmpName.Text = LanguageResource.strEmpName;
            labelEmpId.Text = LanguageResource.strEmpID;
            LabelEmpMobileNo.Text = LanguageResource.strMobile;
            labelEmail.Text = LanguageResource.strEmpEmail;
            labelContract.Text = LanguageResource.strEmpContract;
            labelBuilding.Text = LanguageResource.strEmpBuilding;
            labelLocation.Text = LanguageResource.strEmpLocation;
            labelCategory.Text = LanguageResource.strEmpCategory;
            labelDetails.Text = LanguageResource.strDetails;
            labelServiceType.Text = LanguageResource.strEmpServiceType;
            labelFurherDetails.Text = LanguageResource.strFurtherDetails;
            labelPriority.Text = LanguageResource.strPriority;
            // For Arabic, each label is pushed to the end of its row so the labels line up on the
            // far side, as they would for right-to-left reading.
            if (sLanguageType == "ar")
            {
                labelEmpName.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelEmpId.HorizontalOptions = LayoutOptions.EndAndExpand;
                LabelEmpMobileNo.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelEmail.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelContract.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelBuilding.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelLocation.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelCategory.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelDetails.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelServiceType.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelFurherDetails.HorizontalOptions = LayoutOptions.EndAndExpand;
                labelPriority.HorizontalOptions = LayoutOptions.EndAndExpand;
            }
            // The contract picker gets one fixed entry, selected so it shows a value. The request
            // always uses iContractCreationId.
            pickerContract.Items.Add("HRC");
            pickerContract.SelectedIndex = 0;
            // A null result leaves the building picker untouched.
            colBuildingDetails = await oPullService.getAllBuildingsByContractID(iContractCreationId);
            if (colBuildingDetails != null)
            {
                pickerbuilding.Items.Clear();
                // Buildings are sorted by name and shown as "code - name", for example code B1 and
                // name Tower give "B1 - Tower". pickerBuilding_SelectedIndexChanged rebuilds that
                // text to find the record.
                colBuildingDetails = colBuildingDetails.OrderBy(q => q.BuildingName).ToArray();
                foreach (BuildingDetails oBuilding in colBuildingDetails)
                {
                    pickerbuilding.Items.Add(oBuilding.BuildingCode + " - " + oBuilding.BuildingName);
                }
            }
            // Categories are sorted by Name, and the bare Name is both what is shown and what
            // ChooseCategory_Selected compares against.
            colcategoryClass1 = await oPullService.getcategoryDetailsByHdCode(iContractCreationId);
            if (colcategoryClass1 != null)
            {
                pickerCategory.Items.Clear();
                colcategoryClass1 = colcategoryClass1.OrderBy(q => q.Name).ToArray();
                foreach (categoryClass1 oCategory in colcategoryClass1)
                {
                    pickerCategory.Items.Add(oCategory.Name);
                }
            }
        }

        private async void pickerBuilding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, so no lookup is attempted.
            if (pickerbuilding.SelectedIndex >= 0)
            {
                string Buildingname = pickerbuilding.Items[pickerbuilding.SelectedIndex];
                foreach (BuildingDetails oBuilding in colBuildingDetails)
                {
                    // The loop has no break, so if two buildings produce the same text, each one
                    // triggers a location fetch and the last one sets the id.
                    if (Buildingname == oBuilding.BuildingCode + " - " + oBuilding.BuildingName)
                    {
                        iBuildingId = oBuilding.BuildingId;
                        colLocationDetails = await oPullService.getLocationDetailsInPageLoad(iBuildingId);
                        pickerLocation.Items.Clear();
                        // Clearing the room id forces a fresh room choice, so a room from the
                        // previous building can't be submitted with the new building.
                        Locationid = 0;
                        if (colLocationDetails != null)
                        {
                            colLocationDetails = colLocationDetails.OrderBy(q => q.FloorName).ToArray();
                            foreach (LocationDetails oLocation in colLocationDetails)
                            {
                                // Floor F1, description Office and room 101 give "F1 -
                                // Office-101". pickerLocation_SelectedIndexChanged compares
                                // against exactly this format.
                                pickerLocation.Items.Add(oLocation.FloorName + " - " + oLocation.RoomDescription + "-" + oLocation.RoomName);
                            }
                        }
                    }
                }
            }
        }

        private async void pickerLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pickerLocation.SelectedIndex >= 0)
            {
                string Roomname = pickerLocation.Items[pickerLocation.SelectedIndex];
               
                // Without a break, the last location whose display text matches supplies the room
                // id.
                foreach (LocationDetails oLocation in colLocationDetails)
                {

                    if (Roomname == oLocation.FloorName + " - " + oLocation.RoomDescription + "-" + oLocation.RoomName)
                    {
                        Locationid = oLocation.RoomId;
                    }
                }
            }
            else if (colLocationDetails == null)
            {
                await DisplayAlert("No Network!", "Please Check your internet Connection", "Ok");
            }
        }

        private async void ChooseCategory_Selected(object sender, EventArgs e)
        {
            if (pickerCategory.SelectedIndex >= 0)
            {
                string ctname = pickerCategory.Items[pickerCategory.SelectedIndex];           
                foreach (categoryClass1 oCategory in colcategoryClass1)
                {
                    if (ctname == oCategory.Name)
                    {
                        categoryid = oCategory.CategoryId;
                        // The problem list is fetched for the category id just found.
                        colproblem = await oPullService.getproblembyHdCode(categoryid);
                        if (colproblem != null)
                        {
                            pickerProblem.Items.Clear();
                            // The problem id and priority text are cleared so a problem from the
                            // previous category isn't kept. This happens only when the fetch
                            // returns data.
                            problemid = 0;
                            entryPriority.Text = "";
                            colproblem = colproblem.OrderBy(q => q.TaskInstructionsName).ToArray();
                            foreach (ProblemClass1 oProblem in colproblem)
                            {
                                pickerProblem.Items.Add(oProblem.TaskInstructionsName);
                            }
                        }
                        else
                        {
                            await DisplayAlert(Common.sApplicationName, "Something went to wrong,try again", "OK");
                        }
                    }
                }
            }
            else
            {
                // Any time the category picker has no selection, this reports a network problem.
                await DisplayAlert("No Network!", "Please Check your internet Connection", "Ok");
            }
        }
        private void pickerProblem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pickerProblem.SelectedIndex >= 0)
            {
                // The selected text is also sent later as the request's Problem description.
                problemdescription = pickerProblem.Items[pickerProblem.SelectedIndex];
                foreach (ProblemClass1 oProblem in colproblem)
                {
                    if (problemdescription == oProblem.TaskInstructionsName)
                    {
                        problemid = oProblem.TaskInstructionsId;
                        // The matching problem's priority name is shown here, and Submit_Clicked
                        // later uses this text to find the priority record.
                        entryPriority.Text = oProblem.TaskPriorityName;
                    }
                }

                // This is an exact, case-sensitive match on the display text "Others".
                if (problemdescription == "Others")
                {
                    isProblemOthers = true;
                }
                else
                {
                    isProblemOthers = false;
                }
            }
        }

        private void pickerContract_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // The whole main page is replaced rather than popping the navigation stack.
            Application.Current.MainPage = new frmUserType();
        }

        private void pickerServiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            sServiceType = pickerServiceType.Items[pickerServiceType.SelectedIndex];
            // The service type id is the same fixed value whichever type is chosen. Only the text
            // varies.
            iServiceTypeId = 20;
        }


        private async void Submit_Clicked(object sender, EventArgs e)
        {
           
            // Checks run in form order and stop at the first gap. Each one shows the same alert
            // and moves focus to the field that needs input.
            if (string.IsNullOrWhiteSpace(entryEmpName.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                entryEmpName.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(entryEmpId.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                entryEmpId.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(entryPhoneNumber.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                entryPhoneNumber.Focus();
                return;
            }
            // A zero id means the picker was never used or was reset when its parent picker
            // changed.
            if (iBuildingId == 0)
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerbuilding.Focus();
                return;
            }
            if (Locationid == 0)
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerLocation.Focus();
                return;
            }
            if (categoryid == 0)
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerCategory.Focus();
                return;
            }
            if (problemid == 0)
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerProblem.Focus();
                return;
            }
            // Further details are required only when the chosen problem is "Others".
            if (isProblemOthers)
            {
                if (string.IsNullOrWhiteSpace(EditorFurtherDetails.Text))
                {
                    await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                    EditorFurtherDetails.Focus();
                    return;
                }
            }


            // The busy page stays on top until one of the result branches below pops it.
            await Navigation.PushModalAsync(new frmBusy());
            // This finds the priority whose TaskName equals the text copied from the problem's
            // TaskPriorityName. Its TaskID becomes the request's Priority.
            var Prioritydetails= R_TaskPriorities.Where(p => p.TaskName == entryPriority.Text).SingleOrDefault();
           

            // to  upload service request

            ServiceRequestDetails oServiceRequestDetails = new ServiceRequestDetails();
            oServiceRequestDetails.TaskID = null;
            oServiceRequestDetails.SecurityLogInfoId = null;
            // The reporter is name and id joined, for example name N and id 42 give "N - 42".
            oServiceRequestDetails.txtReportedBy = entryEmpName.Text + " - " + entryEmpId.Text;
            oServiceRequestDetails.CountryCode = entryCountryCode.Text;
            // This reads the state code the user picked, or the first one the constructor
            // selected.
            oServiceRequestDetails.StateCode = pickerStateCode.Items[pickerStateCode.SelectedIndex];
            oServiceRequestDetails.PhoneNo = entryPhoneNumber.Text;
            oServiceRequestDetails.MailTo = entryEmail.Text;
            oServiceRequestDetails.ContractCreationId = iContractCreationId;
            oServiceRequestDetails.Building = iBuildingId;
            oServiceRequestDetails.Room = Locationid;
            oServiceRequestDetails.Category = categoryid;
            oServiceRequestDetails.CallerSource = 6;
            oServiceRequestDetails.TaskInstructionId = problemid;
            oServiceRequestDetails.Problem = problemdescription;
            // Details and UpdateSummary hold only the current local time in parentheses: day,
            // short month name, four-digit year and 24-hour time.
            oServiceRequestDetails.Details = "(" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm") + ")";
            oServiceRequestDetails.UpdateSummary = "(" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm") + ")";
            oServiceRequestDetails.Status = "Active";
            oServiceRequestDetails.HDStatus = null;
            oServiceRequestDetails.ReportedDate = DateTime.Now;
            // 1440 minutes puts the response deadline 24 hours from now. CompletionTime uses the
            // same offset, and AssignTime is 10 minutes out.
            oServiceRequestDetails.ResponseTime = DateTime.Now.AddMinutes(1440);
            oServiceRequestDetails.CreatedBy = 1;
            oServiceRequestDetails.CreatedDate = DateTime.Now;
            oServiceRequestDetails.ModifiedBy = null;
            oServiceRequestDetails.ModifiedDate = null;
            oServiceRequestDetails.AssignTime = DateTime.Now.AddMinutes(10);
            // entryEmpId was already checked for blank text above, so this condition holds
            // whenever execution gets here.
            if (!String.IsNullOrWhiteSpace(entryEmpId.Text))
            {
                oServiceRequestDetails.EmployeeId = Convert.ToInt32(entryEmpId.Text);
            }
            oServiceRequestDetails.ServiceType = sServiceType;
            oServiceRequestDetails.serviceTypeId = iServiceTypeId;
            oServiceRequestDetails.OterLanDetails = EditorFurtherDetails.Text;
            oServiceRequestDetails.CompletionTime = DateTime.Now.AddMinutes(1440);
            oServiceRequestDetails.Priority = Prioritydetails.TaskID;
            oServiceRequestDetails.MobileStatus = "I";
            oServiceRequestDetails.LoggedBy = "Garrato Apk";


            // A null status gets a generic error. A Message of exactly "Success" thanks the user
            // and replaces the main page. Any other message is shown as is, and the form stays
            // open for another try.
            ServiceRequestStatus oServiceRequestStatus = await oPushService.pushServiceRequestDetails(oServiceRequestDetails);
            if (oServiceRequestStatus != null)
            {
                if (oServiceRequestStatus.Message == "Success")
                {
                    await Navigation.PopModalAsync();
                    await DisplayAlert(Common.sApplicationName, "Thank you for using Garrato Link. \nYour request have been successfully logged and will be forwarded to the HR Department within 24 hours. \n \nSomeone from HR will contact you to update the status of the request.", "OK");
                    Application.Current.MainPage = new frmUserTypeOption();
                }
                else
                {
                    await Navigation.PopModalAsync();
                    await DisplayAlert(Common.sApplicationName, oServiceRequestStatus.Message, "OK");
                }
            }
            else
            {
                await Navigation.PopModalAsync();
                await DisplayAlert(Common.sApplicationName, "Something went wrong, Try again.", "OK");
            }

        }


    }
}
