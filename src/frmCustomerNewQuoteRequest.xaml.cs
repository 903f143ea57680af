/*
 * Builds a page where the user picks a building and a room, types a request, and sends it as a
 * request for quotation. On construction the page starts an asynchronous load. It fetches the
 * contracts for Common.UserId, gathers the buildings of each contract without duplicate ids, sorts
 * them by name and shows them in the building picker. Choosing a building fetches that building's
 * locations into the location picker, and choosing a location records its room id. Submit checks
 * the three inputs, builds one header record and one item record, pushes them, and reports the
 * service's reply, closing the page on success.
 */
using GallaTix.General;
using GallaTix.Model;
using GallaTix.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using static GallaTix.General.Common;
namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmCustomerNewQuoteRequest : ContentPage
    {
        #region Decalaration
        /// <summary>
        /// Holds only the buildings returned for the last contract fetched; the picker is filled
        /// from listBuildingDetails instead.
        /// </summary>
        private BuildingDetails[] colBuildingDetails;
        /// <summary>
        /// Locations of the selected building, sorted by floor name, in the same order as the
        /// entries in pickerLocation.
        /// </summary>
        private LocationDetails[] colLocationDetails;
        /// <summary>
        /// Room id of the chosen location; stays zero until a location is picked.
        /// </summary>
        private int SLocationid;
        private int iBuildingId;
        /// <summary>
        /// Picker text of the chosen building; it is used to find the building id, and
        /// Submit_Clicked treats a non-blank value as proof that a building was chosen.
        /// </summary>
        public string Buildingname;
        public string Locationname;
        /// <summary>
        /// Buildings from every contract, kept unique by BuildingId.
        /// </summary>
        List<BuildingDetails> listBuildingDetails = new List<BuildingDetails>();
      
        /// <summary>
        /// Rebuilt on every submit so that it holds exactly one item.
        /// </summary>
        List<R_HD_Itemquote> listR_HD_Itemquote = new List<R_HD_Itemquote>();
        public int roomid;


        private PullService oPullService = new PullService();
        private PushService oPushService = new PushService();


        #endregion
        public frmCustomerNewQuoteRequest()
        {
            InitializeComponent();
            listR_HD_Itemquote = new List<R_HD_Itemquote>();
            // Not awaited, so the constructor returns before the data arrives and the building
            // picker stays empty until the service calls finish.
            ApiCallings();
            LabelDate.Text ="Date: "+ DateTime.Now.ToString("dd-MMM-yyyy");
            
        }
      
        public async void ApiCallings()
        {
           
              
                // Each contract's building request is awaited before the next one starts, so the
                // requests run one after another.
                var colContractDets = await oPullService.getContractDetailsInPageLoad(Common.UserId);
                // The null check guards only the loop; if no contracts come back, the list stays
                // empty and the picker gets no items.
                if (colContractDets != null)
                foreach (ContractDetails objContractDetails in colContractDets)
                {
                  
                    ContractAndUserValues oContractAndUserValues = new ContractAndUserValues();
                    oContractAndUserValues.ContractCreationId = objContractDetails.ContractCreationId;
                    oContractAndUserValues.UserID = Common.UserId;
                    BuildingDetails[] colBuilding = await oPushService.GetBuildingDetails(oContractAndUserValues);
                    colBuildingDetails = colBuilding;
                    if (colBuildingDetails != null)
                    {
                        foreach (BuildingDetails building in colBuilding)
                        {
                            // For example, if two contracts both return building 7, only the first
                            // copy is kept.
                            if (!listBuildingDetails.Any(q => (q.BuildingId == building.BuildingId)))
                            {
                                listBuildingDetails.Add(building);
                            }
                        }
                    }
                }
            if (listBuildingDetails.Count > 0)
            {
                // The list is sorted before the picker is filled, so picker entries appear in
                // building-name order.
                listBuildingDetails = listBuildingDetails.OrderBy(q => q.BuildingName).ToList();
                foreach (BuildingDetails building in listBuildingDetails)
                {
                    // Item text is "code - name"; the selection handler rebuilds this exact text
                    // to find the building, so the two formats must stay identical.
                    pickerBuilding.Items.Add(building.BuildingCode + " - " + building.BuildingName);
                }
            }
        }

        async void pickerBuilding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pickerBuilding.SelectedIndex < 0)
                return;
            // The building is found by comparing display text, not by picker index.
            Buildingname = pickerBuilding.Items[pickerBuilding.SelectedIndex];
            foreach (BuildingDetails building in listBuildingDetails)
            {

                if (Buildingname == building.BuildingCode + " - " + building.BuildingName)
                {
                    iBuildingId = building.BuildingId;

                    colLocationDetails = await oPullService.getLocationDetailsInPageLoad(iBuildingId);
                    // Clearing the items drops the old location choice, and emptying Locationname
                    // makes Submit require a new location pick.
                    pickerLocation.Items.Clear();
                    Locationname = string.Empty;
                    if (colLocationDetails != null)
                    {
                        colLocationDetails = colLocationDetails.OrderBy(q => q.FloorName).ToArray();
                        foreach (LocationDetails objLocationDetails in colLocationDetails)
                        {
                            // The format is "floor - description-room", with no spaces around the
                            // last dash; pickerLocation_SelectedIndexChanged must build the same
                            // string.
                            pickerLocation.Items.Add(objLocationDetails.FloorName + " - " + objLocationDetails.RoomDescription + "-" + objLocationDetails.RoomName);
                        }
                    }

                }
            }
        }
        void pickerLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pickerLocation.SelectedIndex < 0)
                return;
            Locationname = pickerLocation.Items[pickerLocation.SelectedIndex];
            // The loop keeps going after a match, so if two locations produce the same text, the
            // last one's RoomId is kept.
            foreach (LocationDetails location in colLocationDetails)
            {

                if (Locationname == location.FloorName + " - " + location.RoomDescription + "-" + location.RoomName)
                {
                    SLocationid = location.RoomId;
                }
            }
        }
        private async void Submit_Clicked(object sender, EventArgs e)
        {
            // The checks run in order (building, location, request text); each shows the same
            // message and focuses the first missing field.
            if (string.IsNullOrWhiteSpace(Buildingname))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerBuilding.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(Locationname))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                pickerLocation.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(RequestEditor.Text))
            {
                await DisplayAlert(Common.sApplicationName, "Your request cannot be processed at this time. Please complete the required information.", "OK");
                RequestEditor.Focus();
                return;
            }
            RequestForQuote requestforquote = new RequestForQuote();
            R_HD_Askforquote r_HD_Askforquote = new R_HD_Askforquote();

            // Only status, creator, dates, building, room and request text are filled; the other
            // fields are sent as zero or null.
            r_HD_Askforquote.HDlogID = 0;
            r_HD_Askforquote.HDCode = null;
            r_HD_Askforquote.Typeofwork = null;
            r_HD_Askforquote.Remarks = null;
            r_HD_Askforquote.Wphoto = null;
            r_HD_Askforquote.Status = "New";
            r_HD_Askforquote.CreatedBy = Common.UserId;
            r_HD_Askforquote.CreatedDate = DateTime.Now;
            r_HD_Askforquote.ModifiedBy = null;
            r_HD_Askforquote.ModifiedDate = null;
            r_HD_Askforquote.MobileStatus = "I";
            r_HD_Askforquote.BuildingId = iBuildingId;
            r_HD_Askforquote.RoomId = SLocationid;
            r_HD_Askforquote.QuoteDate = DateTime.Now;
            r_HD_Askforquote.QuoteFor = RequestEditor.Text;

            // A single item with id 0 and quantity 0 is sent along with the header.
            R_HD_Itemquote r_HD_Itemquote = new R_HD_Itemquote();
            r_HD_Itemquote.ItemId = 0;
            r_HD_Itemquote.Qty = 0;
            r_HD_Itemquote.Status1 = "Open";
            r_HD_Itemquote.CreatedBy1 = Common.UserId;//adding created by
            r_HD_Itemquote.CreatedDate1 = DateTime.Now;
            r_HD_Itemquote.ModifiedBy1 = null;
            r_HD_Itemquote.ModifiedDate1 = null;
            // Clearing before adding means a repeated submit after a failure still sends only one
            // item.
            listR_HD_Itemquote.Clear();
            listR_HD_Itemquote.Add(r_HD_Itemquote);

            requestforquote.R_HD_AskForQuote = r_HD_Askforquote;
            requestforquote.R_HD_ItemQuote = listR_HD_Itemquote.ToArray();
            SaveRequestForQuote response = await oPushService.pushRequestForQuote(requestforquote);
            if (response != null)
            {
                // Only the exact text "Success" counts as success; any other message is shown to
                // the user and the page stays open so the request can be sent again.
                if (response.Message == "Success")
                {
                    await DisplayAlert(Common.sApplicationName, "You have successfully sent your request for quotation. You will receive a feedback within 24 to 48 hours. Thank you for using Garrato Link.", "OK");
                    // The page closes only after the user dismisses the confirmation alert.
                    await Navigation.PopAsync();
                }
                else
                {
                    await DisplayAlert(Common.sApplicationName, response.Message, "OK");
                }
            }
            else
            {
                // A null response gives no message to show, so a generic retry prompt is
                // displayed.
                await DisplayAlert(Common.sApplicationName, "Something went wrong, Try again.", "OK");
            }
        }
    }
}
