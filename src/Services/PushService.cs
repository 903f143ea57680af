/*
 * Sends the app's requests to a REST server. Each public method serializes its argument to JSON
 * with Newtonsoft, posts it through one shared HttpClient to a path appended to
 * Common.gZENNETRA_URl, and deserializes the response body into a result type. The methods share
 * no state except that client and need no call order. Every method except getLogin catches any
 * exception and returns null, so callers must check for null; getLogin instead shows an alert and
 * returns an object with a fixed message.
 */
using GallaTix.General;
using GallaTix.Model;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using GallaTix.Resouce;
using Plugin.SecureStorage;

namespace GallaTix.Services
{
    class PushService
    {
        /// <summary>
        /// Static, so every PushService instance posts through the same client and its connection
        /// pool instead of opening new sockets for each call.
        /// </summary>
        static readonly HttpClient client = new HttpClient();
        /// <summary>
        /// Posts the login details to the login endpoint and parses the reply as LoginStatus. A
        /// non-success HTTP status does not throw, so an error body is parsed as well. If that body
        /// fails to parse, or the network call fails, the method returns null.
        /// </summary>
        public async Task<LoginStatus> pushLoginDetails(Model.LoginDetails oLoginDetails)
        {
            LoginStatus oLoginStatus = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oLoginDetails),
                                                    Encoding.UTF8, "application/json");
                // The URL is built by plain string concatenation, so Common.gZENNETRA_URl must end
                // with a slash, or the path runs into the last segment of the base.
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/Login/loginSubmit", queryString);
                // Reads the body as a string and parses it. A JsonException from a body of another
                // shape goes to the empty catch below and leaves the result null.
                oLoginStatus = JsonConvert.DeserializeObject<LoginStatus>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oLoginStatus;
        }

        /// <summary>
        /// Posts a field name and a base64 image to the upload endpoint and parses the reply into a
        /// new ImageUpload, leaving the argument unchanged. Returns null on any exception.
        /// </summary>
        public async Task<ImageUpload> pushImageUpload(ImageUpload oImageUpload)
        {
            ImageUpload oImageUploadStatus = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oImageUpload),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/uploadfile", queryString);
                oImageUploadStatus = JsonConvert.DeserializeObject<ImageUpload>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oImageUploadStatus;
        }

        /// <summary>
        /// Fetches the buildings for a contract and user. The reply must be a bare JSON array,
        /// because it is parsed directly as BuildingDetails[] and not through BuildingDetailsRoot.
        /// Returns null on failure, and an empty array if the server sends one.
        /// </summary>
        public async Task<BuildingDetails[]> GetBuildingDetails(Model.ContractAndUserValues oContractAndUserValues)
        {
            BuildingDetails[] oBuildingDetails = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oContractAndUserValues),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/MiniHelpdesk/GetByIdBuildings", queryString);
                oBuildingDetails = JsonConvert.DeserializeObject<BuildingDetails[]>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oBuildingDetails;
        }

        /// <summary>
        /// Saves a request for quote and returns the server's SaveRequestForQuote reply, or null if
        /// the post or the parse throws.
        /// </summary>
        public async Task<SaveRequestForQuote> pushRequestForQuote(Model.RequestForQuote oRequestForQuote)
        {
            SaveRequestForQuote oSaveRequestForQuote = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oRequestForQuote),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/helpdesk/saverequestforquote", queryString);
                oSaveRequestForQuote = JsonConvert.DeserializeObject<SaveRequestForQuote>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oSaveRequestForQuote;
        }

        /// <summary>
        /// Sends the meeting and its invitee array in one body, so both go in a single request.
        /// Returns null on failure.
        /// </summary>
        public async Task<SaveRequestForMeeting> pushRequestForMeeting(Model.Invitiees oInvitees)
        {
            SaveRequestForMeeting oSaveRequestForMeeting = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oInvitees),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/RequestforMeeting/Savevalues", queryString);
                oSaveRequestForMeeting = JsonConvert.DeserializeObject<SaveRequestForMeeting>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oSaveRequestForMeeting;
        }

        /// <summary>
        /// Posts survey answers and returns the parsed status, or null on failure.
        /// </summary>
        public async Task<EvaluateServiceStatus> pushEvaluateService(EvaluateServiceDetails oEvaluateServiceDetails)
        {
            EvaluateServiceStatus oEvaluateServiceStatus = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oEvaluateServiceDetails),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/EvalateService/EvalateServiceData", queryString);
                oEvaluateServiceStatus = JsonConvert.DeserializeObject<EvaluateServiceStatus>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oEvaluateServiceStatus;
        }

        /// <summary>
        /// Takes the same body type as pushServiceRequestDetailsByLanguage and differs only in the
        /// endpoint path; returns null on failure.
        /// </summary>
        public async Task<ServiceRequestStatus> pushServiceRequestDetails(ServiceRequestDetails oServiceRequestDetails)
        {
            ServiceRequestStatus oServiceRequestStatus = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oServiceRequestDetails),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/helpdesk/savehelpdeskcalllog", queryString);
                oServiceRequestStatus = JsonConvert.DeserializeObject<ServiceRequestStatus>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oServiceRequestStatus;
        }

        /// <summary>
        /// Identical to pushServiceRequestDetails apart from the multi-language call log path, so
        /// the caller chooses the endpoint by choosing the method.
        /// </summary>
        public async Task<ServiceRequestStatus> pushServiceRequestDetailsByLanguage(ServiceRequestDetails oServiceRequestDetails)
        {
            ServiceRequestStatus oServiceRequestStatus = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oServiceRequestDetails),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/MultiLanguageHelpdeskCalLogController/SaveMultiLanguageHelpdeskCalLog", queryString);
                oServiceRequestStatus = JsonConvert.DeserializeObject<ServiceRequestStatus>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oServiceRequestStatus;
        }

        /// <summary>
        /// Posts customer registration details and returns the parsed save status, or null if the
        /// post or the parse throws.
        /// </summary>
        public async Task<RegistrationSaveStatus> pushRegistrationSaveStatus(RegistrationSave oRegistrationSave)
        {
            RegistrationSaveStatus oRegistrationSaveStatus = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oRegistrationSave),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/CustmerRegistrationDetails/SaveCustmerRegistrationDetails", queryString);
                oRegistrationSaveStatus = JsonConvert.DeserializeObject<RegistrationSaveStatus>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oRegistrationSaveStatus;
        }

        /// <summary>
        /// Saves a suggestion and returns the server's SaveSuccess reply, or null on any exception.
        /// </summary>
        public async Task<SaveSuccess> pushSuggestionSave(Suggestion oSuggestion)
        {
            SaveSuccess oSuggestionSave = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oSuggestion),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/SuggestionDetails/SaveSuggestionDetails", queryString);
                oSuggestionSave = JsonConvert.DeserializeObject<SaveSuccess>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oSuggestionSave;
        }

        /// <summary>
        /// Asks the server to create a forgot-password mail for the given email, and returns its
        /// SaveSuccess reply or null on failure.
        /// </summary>
        public async Task<SaveSuccess> pushForgotDetails(ForgotDetails oForgotDetails)
        {
            SaveSuccess oSaveSuccess = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oForgotDetails),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/ForgotPassword/ForgotPasswordCrateMailNotification", queryString);
                oSaveSuccess = JsonConvert.DeserializeObject<SaveSuccess>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oSaveSuccess;
        }

        /// <summary>
        /// Saves language information and returns the parsed SaveSuccess, or null on any exception.
        /// </summary>
        public async Task<SaveSuccess> pushLanguageTabel(LanguageTabel oLanguageTabel)
        {
            SaveSuccess oSaveSuccess = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(oLanguageTabel),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/Languages/SaveLanguagesinfo ", queryString);
                oSaveSuccess = JsonConvert.DeserializeObject<SaveSuccess>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oSaveSuccess;
        }

        /// <summary>
        /// Posts the employee resource to the authentication endpoint. Unlike the other methods, it
        /// starts from a new SaveSuccess. On an exception it shows the exception text in an alert,
        /// sets Message to a fixed text and returns that object. On success it returns whatever the
        /// parse produced.
        /// </summary>
        public async Task<SaveSuccess> getLogin(SPResouce sPResouce)
        {

            SaveSuccess saveSuccess = new SaveSuccess();
            try
            {


                StringContent queryString = new StringContent(JsonConvert.SerializeObject(sPResouce),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/Helpdesk/EmployeeAuthentication", queryString);
                saveSuccess = JsonConvert.DeserializeObject<SaveSuccess>(response.Content.ReadAsStringAsync().Result);




            }

            catch (Exception ex)
            {

                // Awaited, so the fallback message is set only after the alert is dismissed.
                // App.Current.MainPage must be non-null here, or the catch block itself throws and
                // the exception reaches the caller.
                await App.Current.MainPage.DisplayAlert(Common.sApplicationName, ex.ToString(), "OK");
                saveSuccess.Message = "Data is Not Match";
            }
            return saveSuccess;

        }


        /// <summary>
        /// Posts an escalation notice (email, job number, user, task and day count) to the
        /// escalation mail endpoint. Returns the parsed SaveSuccess, or null if the post or the
        /// parse throws.
        /// </summary>
        public async Task<SaveSuccess> pushEscalationEmail(Model.EscalationEmail email)
        {
            SaveSuccess oSaveSuccess = null;
            try
            {
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(email),
                                                    Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(Common.gZENNETRA_URl + "api/ContractEscalation/EscalationCrateMailNotification", queryString);
                oSaveSuccess = JsonConvert.DeserializeObject<SaveSuccess>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }
            return oSaveSuccess;
        }

    }
}
