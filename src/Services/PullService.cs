/*
 * Fetches lookup and record data for the app from one web API by sending HTTP GET requests and
 * turning the JSON bodies into model objects. Each method builds a URL from the base address in
 * General.Common.gZENNETRA_URl, a fixed route and usually one id. It sends the request on the
 * single static HttpClient, requires a success status, reads the body and deserializes it with
 * Json.NET. Callers see a failure as a null result, and six methods also show an alert with the
 * exception text. No state is kept between calls, though getHdLogs needs General.Common.UserId to
 * be set first.
 */
using GallaTix.Model;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GallaTix.Services
{
   
    /// <summary>
    /// Holds login result fields as public get/set auto-properties with no logic, so a JSON
    /// deserializer can fill them by matching property names. A missing Value stays 0, and missing
    /// string fields stay null.
    /// </summary>
    public class LoginStatus
    {
        public int Value { get; set; }
        public string Message { get; set; }
        public string UserId { get; set; }
        public string EmployeeName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Only the static client is shared, so creating many PullService instances is cheap and they
    /// all reuse one client. Every method returns null on failure, so callers must null-check each
    /// result. A JSON body of [] deserializes to an empty array rather than null, which lets a
    /// caller tell "nothing found" apart from "request failed".
    /// </summary>
    class PullService
    {
        /// <summary>
        /// One HttpClient for the whole process, created before the class is first used. It has no
        /// BaseAddress or default headers, so each call passes a complete URL. With the default
        /// timeout a hung request is cancelled after 100 seconds, and that cancellation is caught
        /// like any other failure.
        /// </summary>
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
        /// <summary>
        /// Returns the details of one work order registration, or null. For WorkRegId 42 the
        /// request goes to the base URL followed by api/TechnicianWorkDetails/GetdetailsbyID/42.
        /// The int is appended in its default text form, so -5 is sent as the segment -5 and is not
        /// rejected here.
        /// </summary>
        public  async Task<WorkOrderDetails> getWorkOrders(int WorkRegId)
        {
            // Stays null unless every step in the try block succeeds, so null is the failure
            // result.
            WorkOrderDetails oWorkOrderDetails = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/TechnicianWorkDetails/GetdetailsbyID/" + WorkRegId);
                // Throws HttpRequestException for any non-2xx status such as 404 or 500. The empty
                // catch turns that into a null result, so an error response body is never parsed.
                response.EnsureSuccessStatusCode();

                // The response has already been awaited, so .Result blocks only while the body is
                // read. Any exception from it arrives wrapped in an AggregateException, which the
                // catch-all still traps. A body of the JSON literal null also yields null, the
                // same as a failure.
                oWorkOrderDetails = JsonConvert.DeserializeObject<WorkOrderDetails>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            // Reached on success and failure alike; the value alone tells the caller which
            // happened.
            return oWorkOrderDetails;
        }
        /// <summary>
        /// Fetches the full list of user types from a fixed route with no parameter.
        /// </summary>
        public async Task<UserTypes[]> getUserTypes()
        {
            UserTypes[] oUserTypes = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/User/GetAllUserTypes");
                response.EnsureSuccessStatusCode();

                // Deserializing into an array requires a JSON array in the body. A single object
                // there throws a serialization exception, which ends as a null result.
                oUserTypes = JsonConvert.DeserializeObject<UserTypes[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oUserTypes;
        }
        #region Getting Calllog
        /// <summary>
        /// Fetches helpdesk call logs for the current user. The id comes from
        /// General.Common.UserId, not from a parameter, and is read when the URL is built, so it
        /// must be set before the call.
        /// </summary>
        public async Task<HdLogs[]> getHdLogs()
        {
            HdLogs[] oHdLogs = null;
            try
            {


                // Whatever General.Common.UserId holds at this moment is appended as text. If it
                // is null, the route ends at the slash.
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/gethelpdeskcalllogUserID/" + General.Common.UserId);
                response.EnsureSuccessStatusCode();

                oHdLogs = JsonConvert.DeserializeObject<HdLogs[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oHdLogs;
        }
        #endregion
        #region ContractDetails  
        /// <summary>
        /// Fetches contracts for the userId passed in; it does not read General.Common.UserId, so
        /// the caller decides which user is queried.
        /// </summary>
        public async Task<ContractDetails[]> getContractDetailsInPageLoad(int userId)
        {
            ContractDetails[] oContractDetails = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetContractAll/" + userId);
                response.EnsureSuccessStatusCode();

                oContractDetails = JsonConvert.DeserializeObject<ContractDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oContractDetails;
        }
        #endregion
        #region LocationDetails
        /// <summary>
        /// Buildingid is nullable. A null value concatenates as an empty string, so the request
        /// goes to .../GetByIdLocations/ with nothing after the slash, while 7 gives a path ending
        /// in /7.
        /// </summary>
        public async Task<LocationDetails[]> getLocationDetailsInPageLoad(int? Buildingid)
        {
            LocationDetails[] oLocationDetails = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByIdLocations/" + Buildingid);
                response.EnsureSuccessStatusCode();

                oLocationDetails = JsonConvert.DeserializeObject<LocationDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oLocationDetails;
        }
        #endregion
        #region LocationandBulidingDetails In BuilidingBackbutton

        /// <summary>
        /// Returns one LocbyId object. getLoc uses the same GetAllLOC route without an id and
        /// expects an array instead. A null LOCId leaves the trailing slash bare.
        /// </summary>
        public async Task<LocbyId> getLocName(int? LOCId)
        {
            LocbyId oLocbyId = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllLOC/" + LOCId);
                response.EnsureSuccessStatusCode();

                oLocbyId = JsonConvert.DeserializeObject<LocbyId>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oLocbyId;
        }
        #endregion
        #region BuildingDetailsByHdCode
        /// <summary>
        /// Fetches one building by id as a single object. GetBYBuildingIDBuildings calls the same
        /// route with a non-nullable int and deserializes into BuildNamebyId, so the two differ in
        /// the parameter type and in which JSON properties are kept.
        /// </summary>
        public async Task<BuildingDetails> getBuildingDetailsByHdCode(int? BuildingId)
        {
            BuildingDetails oBuildingDetails = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetBYBuildingIDBuildings/" + BuildingId);
                response.EnsureSuccessStatusCode();

                oBuildingDetails = JsonConvert.DeserializeObject<BuildingDetails>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oBuildingDetails;
        }
        #endregion
        #region LocationDetailsByHdCode

        /// <summary>
        /// Fetches LocationDetails from the GetByRoomIDRooms route, the same element type that
        /// getLocationDetailsInPageLoad reads from a different route. A null id leaves the path
        /// ending in a slash.
        /// </summary>
        public async Task<LocationDetails[]> getLocationsDetailsByHdCode(int? LocationId)
        {
            LocationDetails[] oLocationDetails = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByRoomIDRooms/" + LocationId);
                response.EnsureSuccessStatusCode();

                oLocationDetails = JsonConvert.DeserializeObject<LocationDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oLocationDetails;
        }
        #endregion
        #region CategoryDetailsInPageLoad
        /// <summary>
        /// Fetches every category with no filter; getcategoryDetailsByHdCode returns the same
        /// element type for one contract.
        /// </summary>
        public async Task<categoryClass1[]> getcategoryDetailsInPageLoad()
        {
            categoryClass1[] ocategory = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllCategories");
                response.EnsureSuccessStatusCode();

                ocategory = JsonConvert.DeserializeObject<categoryClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return ocategory;
            #endregion
        }
        #region CategoryByHDCode

        /// <summary>
        /// Fetches categories for one contract; ContractId 12 requests
        /// .../GetCategoryByContractID/12.
        /// </summary>
        public async Task<categoryClass1[]> getcategoryDetailsByHdCode(int ContractId)
        {
            categoryClass1[] oCategoryHdCode = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetCategoryByContractID/" + ContractId);
                response.EnsureSuccessStatusCode();

                oCategoryHdCode = JsonConvert.DeserializeObject<categoryClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oCategoryHdCode;
        }
        #endregion

        #region ProblembyHDCode

        /// <summary>
        /// Fetches ProblemClass1 records for one category from the GetByIdTaskInstructions route.
        /// Only CategoryId is sent, so no contract is part of the request.
        /// </summary>
        public async Task<ProblemClass1[]> getproblembyHdCode(int CategoryId)
        {
            ProblemClass1[] oProblemClass1 = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByIdTaskInstructions/" + CategoryId);
                response.EnsureSuccessStatusCode();

                oProblemClass1 = JsonConvert.DeserializeObject<ProblemClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oProblemClass1;
        }
        #endregion
        #region All QuoteCategories

        /// <summary>
        /// Fetches every item category from a fixed route. getQuoteItemsByCategoryId takes one
        /// CategoryId and fetches the items for that category.
        /// </summary>
        public async Task<QuoteCategories[]> getQuoteCategories()
        {
            QuoteCategories[] oQuoteCategories = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/ItemCategories/GetAllItemCategoriesRecords");
                response.EnsureSuccessStatusCode();

                oQuoteCategories = JsonConvert.DeserializeObject<QuoteCategories[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oQuoteCategories;
            #endregion
        }
        #region QuoteItemDetails

        /// <summary>
        /// Fetches the items of one item category from the Items route rather than MiniHelpdesk.
        /// </summary>
        public async Task<QuoteItems[]> getQuoteItemsByCategoryId(int CategoryId)
        {
            QuoteItems[] oQuoteItems = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Items/GetItemsByCategory/" + CategoryId);
                response.EnsureSuccessStatusCode();

                oQuoteItems = JsonConvert.DeserializeObject<QuoteItems[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oQuoteItems;
        }
        #endregion
        #region AssetDetails

        /// <summary>
        /// Fetches asset records for one building. BuildingID is a plain int, so 0 is sent as the
        /// segment /0 and not as an empty segment.
        /// </summary>
        public async Task<AssetsClass1[]> getAssetscatlog(int BuildingID)
        {
            AssetsClass1[] oAssetsClass1 = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/AssetRegister/getByBuildingIDAssetDetails/" + BuildingID);
                response.EnsureSuccessStatusCode();

                oAssetsClass1 = JsonConvert.DeserializeObject<AssetsClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAssetsClass1;
        }
        #endregion
        #region BuildingNameById

        /// <summary>
        /// Same route as getBuildingDetailsByHdCode, read into BuildNamebyId; a plain int id is
        /// always appended as digits.
        /// </summary>
        public async Task<BuildNamebyId> GetBYBuildingIDBuildings(int BuildingID)
        {
            BuildNamebyId oBuildNamebyId = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetBYBuildingIDBuildings/" + BuildingID);
                response.EnsureSuccessStatusCode();

                oBuildNamebyId = JsonConvert.DeserializeObject<BuildNamebyId>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oBuildNamebyId;
        }
        #endregion
        #region getAllAskForQuote
        /// <summary>
        /// Fetches every quote with no filter. getSingleQuoteByQuoteID deserializes into the same
        /// AllAskForQuotes type, but as one object.
        /// </summary>
        public async Task<AllAskForQuotes[]> getAllAskForQuote()
        {
            AllAskForQuotes[] oAllAskForQuotes = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getallquotes");
                response.EnsureSuccessStatusCode();

                oAllAskForQuotes = JsonConvert.DeserializeObject<AllAskForQuotes[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAllAskForQuotes;
        }
        #endregion
        #region alllocations

        /// <summary>
        /// This route starts with a slash, unlike most in the class, so the URL is the base string
        /// followed directly by /api/.... The result is an array, whereas getLocName reads a single
        /// LocbyId from the same route with an id.
        /// </summary>
        public async Task<LocClass1[]> getLoc()
        {
            LocClass1[] oLocClass1 = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllLOC");
                response.EnsureSuccessStatusCode();

                oLocClass1 = JsonConvert.DeserializeObject<LocClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oLocClass1;
        }
        #endregion
        #region getallstore

        /// <summary>
        /// Fetches storeClass1 records from a fixed route that also starts with a slash.
        /// </summary>
        public async Task<storeClass1[]> getstore()
        {
            storeClass1[] ostoreClass1 = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllBuildingLocationForStore");
                response.EnsureSuccessStatusCode();

                ostoreClass1 = JsonConvert.DeserializeObject<storeClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return ostoreClass1;
        }
        #endregion
        #region getallBuildings

        /// <summary>
        /// Fetches every building into BuildingDetails[], the type getAllBuildingsByContractID uses
        /// for one contract. This method fails silently, while that one shows an alert.
        /// </summary>
        public async Task<BuildingDetails[]> getAllBuildings()
        {
            BuildingDetails[] oAllBuildingsClass1 = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllBuildings");
                response.EnsureSuccessStatusCode();

                oAllBuildingsClass1 = JsonConvert.DeserializeObject<BuildingDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAllBuildingsClass1;
        }
        #endregion
        #region getallproblems

        /// <summary>
        /// Fetches every task instruction with no filter; getproblembyHdCode reads the same kind of
        /// data narrowed to one category.
        /// </summary>
        public async Task<AllProblemsClass1[]> getallprobems()
        {
            AllProblemsClass1[] oAllProblemsClass1 = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "/api/MiniHelpdesk/GetAllTaskInstructions");
                response.EnsureSuccessStatusCode();

                oAllProblemsClass1 = JsonConvert.DeserializeObject<AllProblemsClass1[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAllProblemsClass1;
        }
        #endregion
        #region getAssetcodeby QRCode

        /// <summary>
        /// Resolves a scanned QR code to a single Assetcodebyscan. The string is appended to the
        /// path as it is, with no encoding, and a null QRCode becomes an empty segment after the
        /// slash.
        /// </summary>
        public async Task<Assetcodebyscan> GetByQRCodeContractBuildingRoom(string QRCode)
        {
            Assetcodebyscan oAssetcodebyscan = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByQRCodeContractBuildingRoom/" + QRCode);
                response.EnsureSuccessStatusCode();

                oAssetcodebyscan = JsonConvert.DeserializeObject<Assetcodebyscan>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAssetcodebyscan;
        }
        #endregion
        #region jobno

        /// <summary>
        /// Fetches a single JobNo object from the HD code prefix route for one contract.
        /// </summary>
        public async Task<JobNo> getjobno(int ContractCreationId)
        {
            JobNo oJobNo = null;
            try
            {

                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getHDcodePrefix/" + ContractCreationId);
                response.EnsureSuccessStatusCode();

                oJobNo = JsonConvert.DeserializeObject<JobNo>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oJobNo;
        }
        #endregion
        #region refnum

        /// <summary>
        /// Takes no argument and caches nothing, so every call is a fresh request for the
        /// RequestforMeeting prefix.
        /// </summary>
        public async Task<ReferenceNum> getrefnum()
        {
            ReferenceNum oReferenceNum = null;
            try
            {

                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/RequestforMeeting/GetRequestforMeetingPrefix");
                response.EnsureSuccessStatusCode();

                oReferenceNum = JsonConvert.DeserializeObject<ReferenceNum>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oReferenceNum;
        }
        #endregion

        #region GetPrefixkAskForQuote
        /// <summary>
        /// Fetches the ask-for-quote prefix as one object from a fixed route; on failure it returns
        /// null silently.
        /// </summary>
        public async Task<PrefixAskForQuote> getPrefixAskForQuote()
        {
            PrefixAskForQuote oPrefixAskForQuote = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getRequestForQuotePrefix");
                response.EnsureSuccessStatusCode();

                oPrefixAskForQuote = JsonConvert.DeserializeObject<PrefixAskForQuote>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oPrefixAskForQuote;
        }
        #endregion
        #region getSingleQuotebyQuoteID

        /// <summary>
        /// quoteid.ToString() gives the same text as the implicit conversion used elsewhere, so 305
        /// becomes /305.
        /// </summary>
        public async Task<AllAskForQuotes> getSingleQuoteByQuoteID(int quoteid)
        {
            AllAskForQuotes oAllAskForQuotes = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/helpdesk/getsinglequote/" + quoteid.ToString());
                response.EnsureSuccessStatusCode();

                oAllAskForQuotes = JsonConvert.DeserializeObject<AllAskForQuotes>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAllAskForQuotes;
        }
        #endregion
        #region callerSource

        /// <summary>
        /// Fetches all caller sources; any failure is swallowed and null is returned.
        /// </summary>
        public async Task<CallerSource[]> getCallerSource()
        {
            CallerSource[] oCallerSource = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Callersource/GetAllCallersource");
                response.EnsureSuccessStatusCode();

                oCallerSource = JsonConvert.DeserializeObject<CallerSource[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {

            }
            return oCallerSource;
        }
        #endregion
        #region PriorityDetails
        /// <summary>
        /// The first of the methods that report failures. On any exception it shows an alert titled
        /// with General.Common.sApplicationName that contains ex.ToString(), including the stack
        /// trace, and still returns null. getAllTaskPriorities uses the same route and reads the
        /// JSON into R_TaskPriorities[] instead.
        /// </summary>
        public async Task<AllPriorities[]> getAllPriorities()
        {
            AllPriorities[] colAllPriorities = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllPriorities");
                response.EnsureSuccessStatusCode();

                colAllPriorities = JsonConvert.DeserializeObject<AllPriorities[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAllPriorities;
        }
        #endregion
        #region postServiceEvaluate
        /// <summary>
        /// Fetches the evaluate-service prefix as one object and returns null silently on failure.
        /// </summary>
        public async Task<EvaluationServiceId> getServiceEvaluateId()
        {
            EvaluationServiceId oEvaluationServiceId = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/EvalateService/GetEvalateServicePrefex");
                response.EnsureSuccessStatusCode();

                oEvaluationServiceId = JsonConvert.DeserializeObject<EvaluationServiceId>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oEvaluationServiceId;
        }
        #endregion
        #region AssetDetails
        /// <summary>
        /// Returns a single asset register record. A null AssetRegisterID leaves an empty segment
        /// after getByAssetDetails/.
        /// </summary>
        public async Task<Assetregcodebyregid> getAssetregcodebyregid(int? AssetRegisterID)
        {
            Assetregcodebyregid oAssetregcodebyregid = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/AssetRegister/getByAssetDetails/" + AssetRegisterID);
                response.EnsureSuccessStatusCode();

                oAssetregcodebyregid = JsonConvert.DeserializeObject<Assetregcodebyregid>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oAssetregcodebyregid;
        }
        /// <summary>
        /// Fetches every asset register record and shows an alert on failure. If
        /// Application.Current or its MainPage is null when an error occurs, the alert call throws
        /// inside the catch. That exception escapes and faults the returned task instead of giving
        /// null.
        /// </summary>
        public async Task<AssetDetails[]> getAllAssetDetails()
        {
            AssetDetails[] colAssetDetails = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/AssetRegister/getAllAssetRegisterDetails");
                response.EnsureSuccessStatusCode();

                colAssetDetails = JsonConvert.DeserializeObject<AssetDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAssetDetails;
        }
        #endregion
        #region Spresources
        /// <summary>
        /// Fetches escalation info for one contract; errors are swallowed without an alert.
        /// </summary>
        public async Task<GetAllEscalation[]> EscalationById(int ContractCreationId)
        {
            GetAllEscalation[] oGetAllEscalation = null;
            try
            {


                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/ContractEscalation/getContractEscalationinfo/" + ContractCreationId);
                response.EnsureSuccessStatusCode();

                oGetAllEscalation = JsonConvert.DeserializeObject<GetAllEscalation[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oGetAllEscalation;
        }
        #endregion
        #region BuildingDetails
        /// <summary>
        /// Fetches the buildings tied to one contract; iContractId 9 requests
        /// .../getContractWiseBuildingsinfo/9. On failure it alerts and returns null.
        /// </summary>
        public async Task<BuildingDetails[]> getAllBuildingsByContractID(int iContractId)
        {
            BuildingDetails[] colAllBuildings = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Contract/getContractWiseBuildingsinfo/" + iContractId);
                response.EnsureSuccessStatusCode();

                colAllBuildings = JsonConvert.DeserializeObject<BuildingDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAllBuildings;
        }
        #endregion
        #region LocationDetails
        /// <summary>
        /// Fetches every location into AllLocations[], a different type from the LocationDetails
        /// used by the id-based location methods. On failure it alerts and returns null.
        /// </summary>
        public async Task<AllLocations[]> getAllLocations()
        {
            AllLocations[] colAllLocations = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllLocations");
                response.EnsureSuccessStatusCode();

                colAllLocations = JsonConvert.DeserializeObject<AllLocations[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colAllLocations;
        }
        #endregion

        #region SPResouce
        /// <summary>
        /// Fetches all SPResouce records from the Helpdesk route. On failure it alerts and returns
        /// null.
        /// </summary>
        public async Task<SPResouce[]> getAllSPResouces()
        {
            SPResouce[] colSPResouce = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/Helpdesk/GetAllSPResources");
                response.EnsureSuccessStatusCode();

                colSPResouce = JsonConvert.DeserializeObject<SPResouce[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return colSPResouce;
        }
        #endregion
        #region R_TaskPriorities
        /// <summary>
        /// Same route as getAllPriorities. The JSON is deserialized into R_TaskPriorities[], so
        /// only properties whose names match that type are filled.
        /// </summary>
        public async Task<R_TaskPriorities[]> getAllTaskPriorities()
        {
            R_TaskPriorities[] r_TaskPriorities = null;
            try
            {
                var response = await client.GetAsync(General.Common.gZENNETRA_URl + "api/MiniHelpdesk/GetAllPriorities");
                response.EnsureSuccessStatusCode();

                r_TaskPriorities = JsonConvert.DeserializeObject<R_TaskPriorities[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex) { await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(General.Common.sApplicationName, ex.ToString(), "OK"); }
            return r_TaskPriorities;
        }
        #endregion
    }
}
