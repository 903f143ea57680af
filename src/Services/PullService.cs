#region LIBRARIES
using GallaTix.Model;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
#endregion libraries

namespace GallaTix.Services
{
    #region SERVICES
    #region DTO
   
    public class LoginStatus
    {
        public int Value { get; set; }
        public string Message { get; set; }
        public string UserId { get; set; }
        public string EmployeeName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
    }
    #endregion

    class PullService
    {
        public  async Task<WorkOrderDetails> getWorkOrders(int WorkRegId)
        {
            WorkOrderDetails oWorkOrderDetails = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/TechnicianWorkDetails/GetdetailsbyID/" + WorkRegId);
                var d = await response.Content.ReadAsStringAsync();

                oWorkOrderDetails = JsonConvert.DeserializeObject<WorkOrderDetails>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oWorkOrderDetails;
        }
        public async Task<UserTypes[]> getUserTypes()
        {
            UserTypes[] oUserTypes = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/User/GetAllUserTypes");
                var d = await response.Content.ReadAsStringAsync();

                oUserTypes = JsonConvert.DeserializeObject<UserTypes[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oUserTypes;
        }
        #region Getting Calllog
        public async Task<HdLogs[]> getHdLogs()
        {
            HdLogs[] oHdLogs = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/gethelpdeskcalllogUserID/" + General.Common.UserId);
                var d = await response.Content.ReadAsStringAsync();

                oHdLogs = JsonConvert.DeserializeObject<HdLogs[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oHdLogs;
        }
        #endregion
        #region ContractDetails  
        public async Task<ContractDetails[]> getContractDetailsInPageLoad(int userId)
        {
            ContractDetails[] oContractDetails = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetContractAll/" + userId);
                var d = await response.Content.ReadAsStringAsync();

                oContractDetails = JsonConvert.DeserializeObject<ContractDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oContractDetails;
        }
        #endregion
        #region LocationDetails
        public async Task<LocationDetails[]> getLocationDetailsInPageLoad(int? Buildingid)
        {
            LocationDetails[] oLocationDetails = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByIdLocations/" + Buildingid);
                var d = await response.Content.ReadAsStringAsync();

                oLocationDetails = JsonConvert.DeserializeObject<LocationDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oLocationDetails;
        }
        #endregion
        #region LocationandBulidingDetails In BuilidingBackbutton

        public async Task<LocbyId> getLocName(int? LOCId)
        {
            LocbyId oLocbyId = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllLOC/" + LOCId);
                var d = await response.Content.ReadAsStringAsync();

                oLocbyId = JsonConvert.DeserializeObject<LocbyId>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oLocbyId;
        }
        #endregion
        #region BuildingDetailsByHdCode
        public async Task<BuildingDetails> getBuildingDetailsByHdCode(int? BuildingId)
        {
            BuildingDetails oBuildingDetails = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetBYBuildingIDBuildings/" + BuildingId);
                var d = await response.Content.ReadAsStringAsync();

                oBuildingDetails = JsonConvert.DeserializeObject<BuildingDetails>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oBuildingDetails;
        }
        #endregion
        #region LocationDetailsByHdCode

        public async Task<LocationDetails[]> getLocationsDetailsByHdCode(int? LocationId)
        {
            LocationDetails[] oLocationDetails = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByRoomIDRooms/" + LocationId);
                var d = await response.Content.ReadAsStringAsync();

                oLocationDetails = JsonConvert.DeserializeObject<LocationDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oLocationDetails;
        }
        #endregion
        #region CategoryDetailsInPageLoad
        public async Task<categoryClass1[]> getcategoryDetailsInPageLoad()
        {
            categoryClass1[] ocategory = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllCategories");
                var d = await response.Content.ReadAsStringAsync();

                ocategory = JsonConvert.DeserializeObject<categoryClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return ocategory;
            #endregion
        }
        #region CategoryByHDCode

        public async Task<categoryClass1[]> getcategoryDetailsByHdCode(int ContractId)
        {
            categoryClass1[] oCategoryHdCode = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetCategoryByContractID/" + ContractId);
                var d = await response.Content.ReadAsStringAsync();

                oCategoryHdCode = JsonConvert.DeserializeObject<categoryClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oCategoryHdCode;
        }
        #endregion

        #region ProblembyHDCode

        public async Task<ProblemClass1[]> getproblembyHdCode(int CategoryId)
        {
            ProblemClass1[] oProblemClass1 = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByIdTaskInstructions/" + CategoryId);
                var d = await response.Content.ReadAsStringAsync();

                oProblemClass1 = JsonConvert.DeserializeObject<ProblemClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oProblemClass1;
        }
        #endregion
        #region All QuoteCategories

        public async Task<QuoteCategories[]> getQuoteCategories()
        {
            QuoteCategories[] oQuoteCategories = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/ItemCategories/GetAllItemCategoriesRecords");
                var d = await response.Content.ReadAsStringAsync();

                oQuoteCategories = JsonConvert.DeserializeObject<QuoteCategories[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oQuoteCategories;
            #endregion
        }
        #region QuoteItemDetails

        public async Task<QuoteItems[]> getQuoteItemsByCategoryId(int CategoryId)
        {
            QuoteItems[] oQuoteItems = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Items/GetItemsByCategory/" + CategoryId);
                var d = await response.Content.ReadAsStringAsync();

                oQuoteItems = JsonConvert.DeserializeObject<QuoteItems[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oQuoteItems;
        }
        #endregion
        #region AssetDetails

        public async Task<AssetsClass1[]> getAssetscatlog(int BuildingID)
        {
            AssetsClass1[] oAssetsClass1 = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/AssetRegister/getByBuildingIDAssetDetails/" + BuildingID);
                var d = await response.Content.ReadAsStringAsync();

                oAssetsClass1 = JsonConvert.DeserializeObject<AssetsClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAssetsClass1;
        }
        #endregion
        #region BuildingNameById

        public async Task<BuildNamebyId> GetBYBuildingIDBuildings(int BuildingID)
        {
            BuildNamebyId oBuildNamebyId = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetBYBuildingIDBuildings/" + BuildingID);
                var d = await response.Content.ReadAsStringAsync();

                oBuildNamebyId = JsonConvert.DeserializeObject<BuildNamebyId>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oBuildNamebyId;
        }
        #endregion
        #region getAllAskForQuote
        public async Task<AllAskForQuotes[]> getAllAskForQuote()
        {
            AllAskForQuotes[] oAllAskForQuotes = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getallquotes");
                var d = await response.Content.ReadAsStringAsync();

                oAllAskForQuotes = JsonConvert.DeserializeObject<AllAskForQuotes[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAllAskForQuotes;
        }
        #endregion
        #region alllocations

        public async Task<LocClass1[]> getLoc()
        {
            LocClass1[] oLocClass1 = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllLOC");
                var d = await response.Content.ReadAsStringAsync();

                oLocClass1 = JsonConvert.DeserializeObject<LocClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oLocClass1;
        }
        #endregion
        #region getallstore

        public async Task<storeClass1[]> getstore()
        {
            storeClass1[] ostoreClass1 = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllBuildingLocationForStore");
                var d = await response.Content.ReadAsStringAsync();

                ostoreClass1 = JsonConvert.DeserializeObject<storeClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return ostoreClass1;
        }
        #endregion
        #region getallBuildings

        public async Task<BuildingDetails[]> getAllBuildings()
        {
            BuildingDetails[] oAllBuildingsClass1 = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllBuildings");
                var d = await response.Content.ReadAsStringAsync();

                oAllBuildingsClass1 = JsonConvert.DeserializeObject<BuildingDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAllBuildingsClass1;
        }
        #endregion
        #region getallproblems

        public async Task<AllProblemsClass1[]> getallprobems()
        {
            AllProblemsClass1[] oAllProblemsClass1 = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllTaskInstructions");
                var d = await response.Content.ReadAsStringAsync();

                oAllProblemsClass1 = JsonConvert.DeserializeObject<AllProblemsClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAllProblemsClass1;
        }
        #endregion
        #region getAssetcodeby QRCode

        public async Task<Assetcodebyscan> GetByQRCodeContractBuildingRoom(string QRCode)
        {
            Assetcodebyscan oAssetcodebyscan = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByQRCodeContractBuildingRoom/" + QRCode);
                var d = await response.Content.ReadAsStringAsync();

                oAssetcodebyscan = JsonConvert.DeserializeObject<Assetcodebyscan>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAssetcodebyscan;
        }
        #endregion
        #region jobno

        public async Task<JobNo> getjobno(int ContractCreationId)
        {
            JobNo oJobNo = null;
            try
            {

                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getHDcodePrefix/" + ContractCreationId);
                var d = await response.Content.ReadAsStringAsync();

                oJobNo = JsonConvert.DeserializeObject<JobNo>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oJobNo;
        }
        #endregion
        #region refnum

        public async Task<ReferenceNum> getrefnum()
        {
            ReferenceNum oReferenceNum = null;
            try
            {

                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/RequestforMeeting/GetRequestforMeetingPrefix");
                var d = await response.Content.ReadAsStringAsync();

                oReferenceNum = JsonConvert.DeserializeObject<ReferenceNum>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oReferenceNum;
        }
        #endregion

        #region GetPrefixkAskForQuote
        public async Task<PrefixAskForQuote> getPrefixAskForQuote()
        {
            PrefixAskForQuote oPrefixAskForQuote = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getRequestForQuotePrefix");
                var d = await response.Content.ReadAsStringAsync();

                oPrefixAskForQuote = JsonConvert.DeserializeObject<PrefixAskForQuote>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oPrefixAskForQuote;
        }
        #endregion
        #region getSingleQuotebyQuoteID

        public async Task<AllAskForQuotes> getSingleQuoteByQuoteID(int quoteid)
        {
            AllAskForQuotes oAllAskForQuotes = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getsinglequote/" + quoteid.ToString());
                var d = await response.Content.ReadAsStringAsync();

                oAllAskForQuotes = JsonConvert.DeserializeObject<AllAskForQuotes>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAllAskForQuotes;
        }
        #endregion
        #region callerSource

        public async Task<CallerSource[]> getCallerSource()
        {
            CallerSource[] oCallerSource = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Callersource/GetAllCallersource");
                var d = await response.Content.ReadAsStringAsync();

                oCallerSource = JsonConvert.DeserializeObject<CallerSource[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {

            }
            return oCallerSource;
        }
        #endregion
        #region PriorityDetails
        public async Task<AllPriorities[]> getAllPriorities()
        {
            AllPriorities[] colAllPriorities = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllPriorities");

                colAllPriorities = JsonConvert.DeserializeObject<AllPriorities[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAllPriorities;
        }
        #endregion
        #region postServiceEvaluate
        public async Task<EvaluationServiceId> getServiceEvaluateId()
        {
            EvaluationServiceId oEvaluationServiceId = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/EvalateService/GetEvalateServicePrefex");
                var d = await response.Content.ReadAsStringAsync();

                oEvaluationServiceId = JsonConvert.DeserializeObject<EvaluationServiceId>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oEvaluationServiceId;
        }
        #endregion
        #region AssetDetails
        public async Task<Assetregcodebyregid> getAssetregcodebyregid(int? AssetRegisterID)
        {
            Assetregcodebyregid oAssetregcodebyregid = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/AssetRegister/getByAssetDetails/" + AssetRegisterID);
                var d = await response.Content.ReadAsStringAsync();

                oAssetregcodebyregid = JsonConvert.DeserializeObject<Assetregcodebyregid>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oAssetregcodebyregid;
        }
        public async Task<AssetDetails[]> getAllAssetDetails()
        {
            AssetDetails[] colAssetDetails = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/AssetRegister/getAllAssetRegisterDetails");

                colAssetDetails = JsonConvert.DeserializeObject<AssetDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAssetDetails;
        }
        #endregion
        #region Spresources
        public async Task<GetAllEscalation[]> EscalationById(int ContractCreationId)
        {
            GetAllEscalation[] oGetAllEscalation = null;
            try
            {


                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/ContractEscalation/getContractEscalationinfo/" + ContractCreationId);
                var d = await response.Content.ReadAsStringAsync();

                oGetAllEscalation = JsonConvert.DeserializeObject<GetAllEscalation[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception x)
            {
                string s = x.Message;
            }
            return oGetAllEscalation;
        }
        #endregion
        #region BuildingDetails
        public async Task<BuildingDetails[]> getAllBuildingsByContractID(int iContractId)
        {
            BuildingDetails[] colAllBuildings = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Contract/getContractWiseBuildingsinfo/" + iContractId);

                colAllBuildings = JsonConvert.DeserializeObject<BuildingDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAllBuildings;
        }
        #endregion
        #region LocationDetails
        public async Task<AllLocations[]> getAllLocations()
        {
            AllLocations[] colAllLocations = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllLocations");

                colAllLocations = JsonConvert.DeserializeObject<AllLocations[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAllLocations;
        }
        #endregion

        #region SPResouce
        public async Task<SPResouce[]> getAllSPResouces()
        {
            SPResouce[] colSPResouce = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Helpdesk/GetAllSPResources");

                colSPResouce = JsonConvert.DeserializeObject<SPResouce[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colSPResouce;
        }
        #endregion
        #region R_TaskPriorities
        public async Task<R_TaskPriorities[]> getAllTaskPriorities()
        {
            R_TaskPriorities[] r_TaskPriorities = null;
            try
            {
                var client = new System.Net.Http.HttpClient();
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllPriorities");

                r_TaskPriorities = JsonConvert.DeserializeObject<R_TaskPriorities[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return r_TaskPriorities;
        }
        #endregion
    }
    #endregion services
}
