/*
 * Collects a new service request (job) through cascading pickers and submits it. The constructor
 * starts loading contracts and task priorities without awaiting them, and wires two tap handlers:
 * one takes up to two camera photos, the other scans a barcode that can fill contract, building
 * and room directly. Each picker change maps the chosen display text back to a row in the cached
 * arrays, stores its id in a field, and reloads the next picker: contract loads buildings and
 * categories, building loads rooms, category loads problems, and problem sets the priority. Submit
 * checks those id fields, uploads the photos, builds one request object and posts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GallaTix.Services;
using GallaTix.Model;
using GallaTix.General;
using ZXing.Mobile;

using System.IO;
using Convert = System.Convert;
using Plugin.Media;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using ZXing.Common;
using StoreCameraMediaOptions = Plugin.Media.Abstractions.StoreCameraMediaOptions;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class frmCustomerNewServiceRequest : ContentPage
	{
        /// <summary>
        /// Service objects shared by every handler; each load and post goes through these two
        /// instances, except in Submit, which creates its own push service.
        /// </summary>
        private PullService oPullService = new PullService ();
        private PushService oPushService = new PushService();
        /// <summary>
        /// Cached result arrays behind the pickers; the handlers match the selected item text
        /// against these to recover the ids.
        /// </summary>
        private LocationDetails[] colLocationDetails;
        private CategoryHdCodeClass1[] colCategoryHdCodeClass1;
        private categoryClass1[] colcategoryClass1;
        private storeClass1[] colstore;
        private ProblemClass1[] colproblem;
        private int CategoryId = 0;
        /// <summary>
        /// Id of the chosen category; 0 means none is chosen, and Submit rejects the request in
        /// that case.
        /// </summary>
        private int categoryid = 0;
        /// <summary>
        /// Overwritten inside each problem-loading loop, so it ends holding the id of the last
        /// problem after sorting by name.
        /// </summary>
        private int taskinstructionid;
        private AssetsClass1[] colAssetsClass1;
        private string problemdescription = "";
        private Assetcodebyscan colAssetcodebyscan;
        /// <summary>
        /// Room id, set by the location picker or by a successful scan; 0 blocks Submit.
        /// </summary>
        private int Locationid = 0;
        /// <summary>
        /// Id of the chosen problem (task instruction); reset to 0 whenever the problem list is
        /// reloaded from a category.
        /// </summary>
        private int problemid = 0;
        /// <summary>
        /// Raw text of the last scanned barcode, compared with each asset's register code.
        /// </summary>
        public string Scanresult;
        public string AssetRegisterCode;
        private int roomid;
        private int iBuildingId;
        private AllBuildingsClass1[] colAllBuildingsClass1;
        public string Buildingname;
        public string Locationname;
        public string CategoryName;
        public string AssetRegisterId;
        private int iPriority;
        private DateTime dDueDate;
        private int iCallerSource;
        private CallerSource[] colCallerSource;
        private AllPriorities[] colAllPriority;
        private int ContractCreationId = 0;
        private ContractDetails[] colContractDetails;
        private string ContractCode;
        private BuildingDetails[] colBuildingDetails;
        /// <summary>
        /// Base64 strings of the captured photos, in capture order; the camera tap handler keeps
        /// this at no more than two entries, and Submit uploads each one.
        /// </summary>
        public List<string> listImages;
        /// <summary>
        /// Set when the chosen problem text is exactly "Others"; Submit then requires the details
        /// text to be filled.
        /// </summary>
        private bool isProblemOthers = false;
        /// <summary>
        /// Full priority table filled by TaskPriorities; it has the same name as its type, and in
        /// the Where calls the name binds to this array.
        /// </summary>
        private R_TaskPriorities[] R_TaskPriorities;
        /// <summary>
        /// Priority row matching the chosen problem's priority name; Submit reads its minute values
        /// to compute the assign, response and completion times.
        /// </summary>
        private R_TaskPriorities _TaskPriorities;
        /// <summary>
        /// Neither ApiCallings nor TaskPriorities is awaited, so the contract picker fills and
        /// R_TaskPriorities is set only when those calls finish; until then the field is null.
        /// </summary>
        public frmCustomerNewServiceRequest ()
        {
            InitializeComponent();
            Title = "New Job";
            ApiCallings();
            listImages = new List<string>();
            var tapGestureRecognizers = new TapGestureRecognizer();
            tapGestureRecognizers.Tapped += async (s, e) => {

                
                    // Count 0 or 1 lets another photo be taken, so at most two are kept; when two
                    // exist, the tap offers to clear both instead.
                    if (listImages.Count() <= 1)
                    {
                        // The media plugin is initialised before its camera availability flags are
                        // read.
                        await CrossMedia.Current.Initialize();

                    

                        if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        {
                            await DisplayAlert("No Camera", ":( No camera available.", "OK");
                            return;
                        }
                        // The file name includes the current count, so the first photo is
                        // GarratoNewService0.jpg and the second GarratoNewService1.jpg.
                        var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Directory = "Sample", Name = "GarratoNewService" + listImages.Count() + ".jpg", CompressionQuality = 20, CustomPhotoSize = 20 });

                            // The plugin returns null when the user cancels the camera, and
                            // nothing is added in that case.
                            if (file == null)
                            {
                                return;
                            }
                        
                        // The whole photo stream is read into bytes and stored as base64, which is
                        // the form Submit uploads.
                        var _base64String = Convert.ToBase64String(GetImageStreamAsBytes(file.GetStream()));
                        listImages.Add(_base64String);
                        // Decoded back to bytes for the preview; the lambda builds a new
                        // MemoryStream each time the image source asks for one.
                        byte[] imageBytes = Convert.FromBase64String(_base64String);
                        stackImages.Children.Add(new Image()
                        {
                            Source = ImageSource.FromStream(() => new MemoryStream(imageBytes))
                        });
                        
                    }
                    else
                    {
                        // Answering Yes clears both the preview images and the list, so the two
                        // stay in step.
                        if (await DisplayAlert(Common.sApplicationName, "Only 2 Images allowed,want to clear all to add new.", "Yes", "NO"))
                        {
                            stackImages.Children.Clear();
                            listImages.Clear();
                        }
                    }

                

            };
            Camera.GestureRecognizers.Add(tapGestureRecognizers);
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += async (s, e) => {


                try {
                    // The scanner's result Text becomes the scan value; a null result goes to the
                    // "Please Scan Barcode" alert.
                    Scanresult = (await new MobileBarcodeScanner().Scan()).Text;

                    if (Scanresult != null)
                    {
                        Label_AssetDescription.Text = Scanresult;
                        Label_AssetDescription.IsVisible = true;
                        // Looks up the contract, building and room tied to the scanned code.
                        colAssetcodebyscan = await oPullService.GetByQRCodeContractBuildingRoom(Label_AssetDescription.Text);
                        


                        if (colAssetcodebyscan != null)
                        {

                            // On a match, the contract, building and location pickers are hidden
                            // and replaced by labels. ContractCreationId, iBuildingId and
                            // Locationid are set straight from the lookup, so Submit's checks for
                            // those three pass without any picker choice.
                            pickerContract.IsVisible = false;
                            labelContract.Text = colAssetcodebyscan.ContractCode;
                            labelContract.IsVisible = true;
                            ContractCreationId = colAssetcodebyscan.ContractID;
                            pickerbuilding.IsVisible = false;
                            labelBuilding.Text = colAssetcodebyscan.BuildingName;

                            iBuildingId = colAssetcodebyscan.BuildingId;
                            Locationid = colAssetcodebyscan.RoomId;
                            labelBuilding.IsVisible = true;

                            pickerLocation.IsVisible = false;
                            labelLocation.Text = colAssetcodebyscan.RoomDescription + "-" + colAssetcodebyscan.RoomName;
                            labelLocation.IsVisible = true;
                            Label_AssetDescription.IsVisible = true;
                            labelAsset.IsVisible = true;
                            // Loads the building's asset catalogue and looks for the entry whose
                            // register code equals the scanned text; only a match sets
                            // AssetRegisterId, replaces the description label and reloads the
                            // category and problem pickers for the scanned contract.
                            colAssetsClass1 = await oPullService.getAssetscatlog(iBuildingId);
                            foreach (var asset in colAssetsClass1)
                            {
                                if (Scanresult == asset.AssetRegisterCode)
                                {
                                    LayoutAsset.IsVisible = true;
                                    AssetRegisterId = asset.AssetRegisterID.ToString();
                                    Label_AssetDescription.Text = asset.Description;
                                    labelAsset.Text = Scanresult;
                                    colcategoryClass1 = await oPullService.getcategoryDetailsByHdCode(ContractCreationId);
                                    if (colcategoryClass1 != null)
                                    {
                                        pickerCategory.Items.Clear();
                                        colcategoryClass1 = colcategoryClass1.OrderBy(q => q.Name).ToArray();
                                        foreach (var category in colcategoryClass1)
                                        {

                                            pickerCategory.Items.Add(category.Name);
                                        }


                                    }
                                    colproblem = await oPullService.getproblembyHdCode(ContractCreationId);
                                    if (colproblem != null)
                                    {
                                        pickerProblem.Items.Clear();
                                        entryPriority.Text = "";
                                        colproblem = colproblem.OrderBy(q => q.TaskInstructionsName).ToArray();
                                        foreach (var problem in colproblem)
                                        {
                                            pickerProblem.Items.Add(problem.TaskInstructionsName);
                                            // Each pass overwrites taskinstructionid, so after the
                                            // loop it holds the last problem's id in name order.
                                            taskinstructionid = problem.TaskInstructionsId;
                                        }


                                    }
                                    else
                                    {
                                        await DisplayAlert(Common.sApplicationName, "Something went to wrong,try again.", "OK");
                                    }
                                }


                            }

                        }
                        else
                        {
                            // No match for the code: the raw scan text stays shown as the asset
                            // description and nothing else changes.
                            return;
                        }
                    }
                    else
                    {
                        await DisplayAlert(Common.sApplicationName, "Please Scan Barcode", "ok");
                        return;
                    }
                }
                catch(Exception ex)
                {
                    // Any failure during the scan or the lookups is shown to the user as the full
                    // exception text.
                    await DisplayAlert(Common.sApplicationName, ex.ToString(), "OK");
                    return;
                }
            };
            Scan.GestureRecognizers.Add(tapGestureRecognizer);

            TaskPriorities();
        }
        /// <summary>
        /// Loads all task priorities, keeps them in the R_TaskPriorities field for the problem
        /// handler and Submit, and also returns them.
        /// </summary>
        public async Task<R_TaskPriorities[]> TaskPriorities()
        {
            R_TaskPriorities = await oPullService.getAllTaskPriorities();
            return R_TaskPriorities;
        }
       
        /// <summary>
        /// Copies the stream into memory in 16 KB chunks until Read returns 0, then returns all the
        /// bytes read.
        /// </summary>
        private byte[] GetImageStreamAsBytes(Stream input)
        {
            var buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Loads the user's contracts sorted by code. A null result leaves the picker as it is.
        /// With exactly one contract, it is selected at once and the buildings, categories and
        /// problems are loaded using the current ContractCreationId; otherwise the codes are only
        /// listed.
        /// </summary>
        public async void ApiCallings()
        {
            colContractDetails =await oPullService.getContractDetailsInPageLoad(Common.UserId);
            if (colContractDetails != null)
            {
                pickerContract.Items.Clear();
                colContractDetails = colContractDetails.OrderBy(q => q.ContractCode).ToArray();
                foreach (var Contract in colContractDetails)
                {
                    // The array length does not change inside the loop, so this branch is taken
                    // either on the single pass or on none.
                    if (colContractDetails.Length == 1)
                    {
                        pickerContract.Items.Add(Contract.ContractCode);
                        pickerContract.SelectedIndex = 0;
                        var colBuildingsvalues = new ContractAndUserValues();
                        colBuildingsvalues.ContractCreationId = ContractCreationId;
                        colBuildingsvalues.UserID = Common.UserId;
                        colBuildingDetails =await oPushService.GetBuildingDetails(colBuildingsvalues);
                        if (colBuildingDetails != null)
                        {
                            pickerbuilding.Items.Clear();
                            colBuildingDetails = colBuildingDetails.OrderBy(q => q.BuildingName).ToArray();
                            foreach (var buildings in colBuildingDetails)
                            {

                                pickerbuilding.Items.Add(buildings.BuildingCode + " - " + buildings.BuildingName);
                            }


                        }
                        colcategoryClass1 = await oPullService.getcategoryDetailsByHdCode(ContractCreationId);
                        if (colcategoryClass1 != null)
                        {
                            pickerCategory.Items.Clear();
                            colcategoryClass1 = colcategoryClass1.OrderBy(q => q.Name).ToArray();
                            foreach (var category in colcategoryClass1)
                            {

                                pickerCategory.Items.Add(category.Name);
                            }


                        }
                        colproblem =await oPullService.getproblembyHdCode(ContractCreationId);
                        if (colproblem != null)
                        {
                            pickerProblem.Items.Clear();
                            entryPriority.Text = "";
                            colproblem = colproblem.OrderBy(q => q.TaskInstructionsName).ToArray();
                            foreach (var problem in colproblem)
                            {
                                pickerProblem.Items.Add(problem.TaskInstructionsName);
                                taskinstructionid = problem.TaskInstructionsId;
                            }


                        }
                        else
                        {
                            await DisplayAlert(Common.sApplicationName, "Something went to wrong,try again.", "OK");
                        }
                    }
                    else

                    {
                        pickerContract.Items.Add(Contract.ContractCode);
                    }
                }


             }
        }
        /// <summary>
        /// Finds the contract whose code equals the selected text and stores its id. It then
        /// reloads buildings and categories for that contract, resetting iBuildingId and categoryid
        /// to 0 so both must be chosen again. The room list is cleared as well.
        /// </summary>
        private async void pickerContract_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pickerContract.SelectedIndex >= 0)
            {
                var colBuildingsvalues = new ContractAndUserValues();
                pickerLocation.Items.Clear();
                ContractCode = pickerContract.Items[pickerContract.SelectedIndex];
                foreach (var Contract in colContractDetails)
                {
                    if (ContractCode == Contract.ContractCode)
                    {
                        ContractCreationId = Contract.ContractCreationId;
                        colBuildingsvalues.ContractCreationId = ContractCreationId;
                        colBuildingsvalues.UserID = Common.UserId;
                        colBuildingDetails =await oPushService.GetBuildingDetails(colBuildingsvalues);
                        if (colBuildingDetails != null)
                        {
                            pickerbuilding.Items.Clear();
                            iBuildingId =0;
                            colBuildingDetails = colBuildingDetails.OrderBy(q => q.BuildingName).ToArray();
                            foreach (var buildings in colBuildingDetails)
                            {

                                pickerbuilding.Items.Add(buildings.BuildingCode + " - " + buildings.BuildingName);
                            }


                        }
                        colcategoryClass1 = await oPullService.getcategoryDetailsByHdCode(ContractCreationId);
                        if (colcategoryClass1 != null)
                        {
                            pickerCategory.Items.Clear();
                            categoryid = 0;
                            colcategoryClass1 = colcategoryClass1.OrderBy(q => q.Name).ToArray();
                            foreach (var category in colcategoryClass1)
                            {

                                pickerCategory.Items.Add(category.Name);
                            }


                        }
                    }
                }
            }
        }
        /// <summary>
        /// Buildings are matched by rebuilding the picker text, for example code B1 and name Main
        /// give "B1 - Main". The matched building's rooms are loaded sorted by floor, and
        /// Locationid is reset to 0.
        /// </summary>
        private async void pickerBuilding_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (pickerbuilding.SelectedIndex >= 0)
            {
                Buildingname = pickerbuilding.Items[pickerbuilding.SelectedIndex];
                foreach (var Buildings in colBuildingDetails)
                {
                    if (Buildingname == (Buildings.BuildingCode + " - " + Buildings.BuildingName))
                    {
                        iBuildingId = Buildings.BuildingId;
                        colLocationDetails = await oPullService.getLocationDetailsInPageLoad(iBuildingId);
                        pickerLocation.Items.Clear();
                        Locationid = 0;
                        if (colLocationDetails != null)
                        {
                            colLocationDetails = colLocationDetails.OrderBy(q => q.FloorName).ToArray();
                            foreach (var Location in colLocationDetails)
                            {

                                pickerLocation.Items.Add(Location.FloorName + " - " + Location.RoomDescription + "-" + Location.RoomName);
                            }
                        }

                    }

                }
            }

        }
        

        /// <summary>
        /// Matches the text format built in the building handler, "Floor - Description-Room", and
        /// only records the room id; no service call is made here.
        /// </summary>
        private void pickerLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pickerLocation.SelectedIndex >= 0)
            {
                var Locationdata = pickerLocation.Items[pickerLocation.SelectedIndex];
                foreach (var Location in colLocationDetails)
                {
                    if (Locationdata == (Location.FloorName + " - " + Location.RoomDescription + "-" + Location.RoomName))
                    {
                        Locationid = Location.RoomId;

                    }

                }
            }
        }
          
        
        /// <summary>
        /// Stores the matched category id and loads its problems, passing categoryid to the same
        /// call that other paths give ContractCreationId; problemid is reset to 0 so a problem must
        /// be chosen again.
        /// </summary>
        private async void ChooseCategory_Selected(object sender, EventArgs e)
        {
            if (pickerCategory.SelectedIndex >= 0)
            {
                var Categorydata = pickerCategory.Items[pickerCategory.SelectedIndex];
                foreach (var Category in colcategoryClass1)
                {
                    if (Categorydata == Category.Name)
                    {
                        categoryid = Category.CategoryId;
                        colproblem = await oPullService.getproblembyHdCode(categoryid);
                        if (colproblem != null)
                        {
                            pickerProblem.Items.Clear();
                            problemid = 0;
                            colproblem = colproblem.OrderBy(q => q.TaskInstructionsName).ToArray();
                            foreach (var problem in colproblem)
                            {
                                pickerProblem.Items.Add(problem.TaskInstructionsName);
                            }


                        }
                        else
                        {
                            await DisplayAlert(Common.sApplicationName, "Something went to wrong,try again.", "OK");
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Records the problem id, shows its priority name, and finds the priority row whose
        /// TaskName equals that name; FirstOrDefault leaves _TaskPriorities null when no row
        /// matches.
        /// </summary>
        private void pickerProblem_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (pickerProblem.SelectedIndex >= 0)
            {
                problemdescription = pickerProblem.Items[pickerProblem.SelectedIndex];
                foreach (var Problems in colproblem)
                {
                    if (problemdescription == Problems.TaskInstructionsName)
                    {
                        _TaskPriorities = new R_TaskPriorities();
                        problemid = Problems.TaskInstructionsId;
                        entryPriority.Text = Problems.TaskPriorityName;
                        _TaskPriorities = R_TaskPriorities.Where(p => p.TaskName == entryPriority.Text).FirstOrDefault();
                    }

                }
                // The comparison is exact and case-sensitive, so only the text "Others" makes the
                // details field required.
                if (problemdescription == "Others")
                {
                    isProblemOthers = true;
                    return;

                }
                else
                {
                    isProblemOthers = false;
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order: contract, building, location, category, problem, then the
        /// Others details. The first one that fails shows the alert, focuses the matching control
        /// and stops.
        /// </summary>
        private async void Submit_Clicked(object sender, EventArgs e)
        {
            if (ContractCreationId == 0)
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerContract.Focus();
                return;
            }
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
            if (isProblemOthers && string.IsNullOrWhiteSpace(detailsummury.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                detailsummury.Focus();
                return;
            }
            string Countrycode = null;
            string statecode = null;
            string number = null;
            // The stored mobile number is split on dashes. For example, "91-44-12345678" gives
            // country 91, state 44 and number 12345678; "91-12345678" gives a country and a
            // number; text with no dash becomes the number only. Four or more parts leave all
            // three null.
            String[] Mobileno = Common.MobileNo.Split('-'); ;
          
            if (Mobileno.Count() == 0)
            {
                Countrycode = null;
                statecode = null;
                number = null;
            }
            else if (Mobileno.Count() == 1)
            {
                Countrycode = null;
                statecode = null;
                number = Mobileno[0];
            }
            else if (Mobileno.Count() == 2)
            {
                Countrycode = Mobileno[0];
                statecode = null;
                number = Mobileno[1];
            }
            else if (Mobileno.Count() == 3)
            {
                Countrycode = Mobileno[0];
                statecode = Mobileno[1];
                number = Mobileno[2];
            }

            // This local service object hides the field of the same name for the rest of Submit.
            PushService oPushService = new PushService();
            List<string> imagenames = new List<string>();
            // A busy page is shown as a modal; each of the three outcomes at the end pops it
            // before showing its alert.
            await Navigation.PushModalAsync(new frmBusy());
            foreach (var item in listImages)
            {
                ImageUpload oImageUploaddata = new ImageUpload();

                var rnd = new Random();
                // Each upload gets a fresh name with a random number from 1 to 999998. Only names
                // whose upload response has a non-empty Field are kept, and the name kept is the
                // locally generated one.
                oImageUploaddata.Field = "GarratoNewService"+rnd.Next(1, 999999) + ".jpeg";
                oImageUploaddata.Base64DataUrl = item;
                var res = await oPushService.pushImageUpload(oImageUploaddata);
                if (res != null)
                {
                    if (!string.IsNullOrWhiteSpace(res.Field))
                    {
                        imagenames.Add(oImageUploaddata.Field);

                    }

                }
            }
            // Looks up the priority row again by the displayed priority name; its TaskID becomes
            // the request's Priority.
            var _Priority = R_TaskPriorities.Where(p => p.TaskName == entryPriority.Text).SingleOrDefault();
            var x = imagenames.ToArray();
            ServiceRequestDetails oservicerequestdetails = new ServiceRequestDetails();
            oservicerequestdetails.TaskID = null;
            oservicerequestdetails.SecurityLogInfoId = null;
            oservicerequestdetails.txtReportedBy = Common.EmployeeName;
            oservicerequestdetails.CountryCode = Countrycode;
            oservicerequestdetails.StateCode = statecode;
            oservicerequestdetails.PhoneNo = number;
            oservicerequestdetails.MailTo = Common.Email;
            oservicerequestdetails.ContractCreationId = ContractCreationId;
            oservicerequestdetails.Building = iBuildingId;
            oservicerequestdetails.Room = Locationid;
            oservicerequestdetails.Category = categoryid;
            oservicerequestdetails.CallerSource = 6;
            oservicerequestdetails.TaskInstructionId = problemid;
            oservicerequestdetails.AssetRegisterID = AssetRegisterId;
            oservicerequestdetails.AssetDescription = Label_AssetDescription.Text;
            oservicerequestdetails.Problem = problemdescription;
            // Details and UpdateSummary both hold the user's text followed by the current time in
            // parentheses, formatted dd-MMM-yyyy HH:mm; OterLanDetails gets the text alone.
            oservicerequestdetails.Details = detailsummury.Text + "(" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm") + ")";
            oservicerequestdetails.UpdateSummary = detailsummury.Text + "(" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm") + ")";
            oservicerequestdetails.Status = "Active";
            oservicerequestdetails.HDStatus = null;
            oservicerequestdetails.ReportedDate = DateTime.Now;
            oservicerequestdetails.CreatedBy = Common.UserId;
            oservicerequestdetails.CreatedDate = DateTime.Now;
            oservicerequestdetails.ModifiedBy = null;
            oservicerequestdetails.ModifiedDate = null;
            oservicerequestdetails.OterLanDetails = detailsummury.Text;
            // Each time is now plus the priority's minutes. For example, a CompletionTime of 240
            // puts both CompletionTime and DueDate four hours ahead.
            oservicerequestdetails.AssignTime = DateTime.Now.AddMinutes(_TaskPriorities.AssignTime);
            oservicerequestdetails.CompletionTime = DateTime.Now.AddMinutes(_TaskPriorities.CompletionTime);
            oservicerequestdetails.ResponseTime = DateTime.Now.AddMinutes(_TaskPriorities.ResponseTime);
            oservicerequestdetails.DueDate = DateTime.Now.AddMinutes(_TaskPriorities.CompletionTime);
            oservicerequestdetails.Priority =_Priority.TaskID;
            oservicerequestdetails.MobileStatus = "I";
            oservicerequestdetails.LoggedBy = "Garrato Apk";

            // Uploaded names fill Image1 and Image2 in order; Image3 is always null here.
            if (x.Length == 0)
            {
                oservicerequestdetails.Image1 = null;
                oservicerequestdetails.Image2 = null;
                oservicerequestdetails.Image3 = null;
            }
            else if (x.Length == 1)
            {
                oservicerequestdetails.Image1 = x[0];
                oservicerequestdetails.Image2 = null;
                oservicerequestdetails.Image3 = null;
            }
            else if (x.Length >= 2)
            {
                oservicerequestdetails.Image1 = x[0];
                oservicerequestdetails.Image2 = x[1];
                oservicerequestdetails.Image3 = null;
            }
            // An exact "Success" message closes the busy page, thanks the user and returns to the
            // root page. Any other message is shown as is, and a null response gets a generic
            // error; the form stays open in both of those cases.
            var oServiceRequestStatus = await oPushService.pushServiceRequestDetails(oservicerequestdetails);
            if (oServiceRequestStatus != null)
            {
                if (oServiceRequestStatus.Message == "Success")
                {
                    await Navigation.PopModalAsync();
                    await DisplayAlert(Common.sApplicationName, "Thank you for using Garrato Link. Our representative will contact you within 24 hours to confirm your request.", "Ok");
                    await Navigation.PopToRootAsync();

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

        /// <summary>
        /// Only calls the base implementation; all loading starts in the constructor.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
