// Small working replacement of the GallaTix help desk's REST back end (the real one can't be had here).
// It keeps its data in memory, seeded from seed.json (dates as days before the server starts), serves the
// endpoints the app's screens reach with the JSON shapes of the app's model classes, and prints one line
// for each record it stores. Start: dotnet run --project stubs/server -- --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GallaTix.Server
{
    public static class Program
    {
        public static void Main(string[] args) => BackEnd.Build(args).Run();
    }

    public static class BackEnd
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            PropertyNamingPolicy = null,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
        };

        // Starts a server on a free loopback port, for tests; the URL ends in '/' as Common.gZENNETRA_URl does.
        public static async Task<(WebApplication App, string Url)> StartAsync()
        {
            var app = Build(new[] { "--urls", "http://127.0.0.1:0" });
            await app.StartAsync();
            return (app, app.Urls.First() + "/");
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(o =>
            {
                o.SerializerOptions.PropertyNamingPolicy = Options.PropertyNamingPolicy;
                o.SerializerOptions.DefaultIgnoreCondition = Options.DefaultIgnoreCondition;
                o.SerializerOptions.NumberHandling = Options.NumberHandling;
            });
            var app = builder.Build();
            var data = Data.Load();
            var pictures = new Dictionary<string, byte[]>();

            // The app writes some addresses as base URL + "/api/…", so they arrive with a doubled slash.
            app.Use((context, next) =>
            {
                context.Request.Path = new PathString(Regex.Replace(context.Request.Path.Value ?? "", "/{2,}", "/"));
                return next();
            });
            app.UseRouting();

            object One(object record) => record ?? Array.Empty<object>();
            object Stored(string what, object record)
            {
                Console.WriteLine($"STORED {what}: {JsonSerializer.Serialize(record, Options)}");
                return new { Value = 1, Message = "Success" };
            }

            app.MapGet("api/User/GetAllUserTypes", () => data.UserTypes);
            app.MapPost("api/Login/loginSubmit", (JsonObject login) =>
            {
                var user = data.Users.FirstOrDefault(u => u.LoginName == (string)login["LoginName"] && u.Password == (string)login["Password"]);
                return user == null
                    ? new { Value = 0, Message = "Invalid user name or password.", UserId = (string)null, EmployeeName = (string)null, MobileNo = (string)null, Email = (string)null }
                    : new { Value = 1, Message = "Success", UserId = user.UserId.ToString(), user.EmployeeName, user.MobileNo, user.Email };
            });
            app.MapPost("api/Helpdesk/EmployeeAuthentication", (Employee login) =>
                data.Employees.Any(e => e.EmployeeCode == login.EmployeeCode && e.EmployeeDOB.Date == login.EmployeeDOB.Date)
                    ? new { Value = 1, Message = "Success" }
                    : new { Value = 0, Message = "Data is Not Match" });
            app.MapPost("api/ForgotPassword/ForgotPasswordCrateMailNotification", (JsonObject forgot) =>
            {
                string sEmail = (string)forgot["ForgetPassWordEmail"];
                if (!data.Users.Any(u => string.Equals(u.Email, sEmail, StringComparison.OrdinalIgnoreCase)))
                    return new { Value = 0, Message = "This email address is not registered." };
                Stored("password mail notification", forgot);
                return new { Value = 1, Message = "Your password has been sent to your registered email address." };
            });
            app.MapPost("api/CustmerRegistrationDetails/SaveCustmerRegistrationDetails", (JsonObject registration) => Stored("registration request", registration));

            app.MapGet("api/MiniHelpdesk/GetContractAll/{userId}", (int userId) =>
                data.Contracts.Where(c => data.Users.Any(u => u.UserId == userId && u.Contracts.Contains(c.ContractCreationId))));
            app.MapPost("api/MiniHelpdesk/GetByIdBuildings", (JsonObject values) =>
                data.Buildings.Where(b => b.ContractCreationId == (int?)values["ContractCreationId"]));
            app.MapGet("api/Contract/getContractWiseBuildingsinfo/{contractId}", (int contractId) => data.Buildings.Where(b => b.ContractCreationId == contractId));
            app.MapGet("api/MiniHelpdesk/GetAllBuildings", () => data.Buildings);
            app.MapGet("api/MiniHelpdesk/GetByIdLocations/{buildingId}", (int buildingId) => data.Rooms.Where(r => r.BuildingId == buildingId));
            app.MapGet("api/MiniHelpdesk/GetAllLocations", () => data.Rooms);
            app.MapGet("api/MiniHelpdesk/GetAllLOC/{locId}", (int locId) => One(data.Locs.FirstOrDefault(l => l.LOCId == locId)));
            app.MapGet("api/MiniHelpdesk/GetAllCategories", () => data.Categories);
            app.MapGet("api/MiniHelpdesk/GetCategoryByContractID/{contractId}", (int contractId) => data.Categories.Where(c => c.Contracts.Contains(contractId)));
            app.MapGet("api/MiniHelpdesk/GetByIdTaskInstructions/{categoryId}", (int categoryId) => data.Problems.Where(p => p.CategoryId == categoryId));
            app.MapGet("api/MiniHelpdesk/GetAllPriorities", () => data.Priorities);
            app.MapGet("api/AssetRegister/getByBuildingIDAssetDetails/{buildingId}", (int buildingId) => data.Assets.Where(a => a.BuildingID == buildingId));
            app.MapGet("api/AssetRegister/getByAssetDetails/{assetRegisterId}", (int assetRegisterId) => One(data.Assets.FirstOrDefault(a => a.AssetRegisterID == assetRegisterId)));
            app.MapGet("api/MiniHelpdesk/GetByQRCodeContractBuildingRoom/{code}", (string code) =>
            {
                var asset = data.Assets.FirstOrDefault(a => a.AssetRegisterCode == code);
                var building = data.Buildings.FirstOrDefault(b => b.BuildingId == asset?.BuildingID);
                var contract = data.Contracts.FirstOrDefault(c => c.ContractCreationId == building?.ContractCreationId);
                var room = data.Rooms.FirstOrDefault(r => r.RoomId == asset?.RoomID);
                return asset == null ? One(null) : new
                {
                    ContractID = contract.ContractCreationId, contract.ContractCode, contract.ContractTitle, contract.ContractPrefix,
                    building.BuildingId, building.BuildingCode, building.BuildingName,
                    room.RoomId, room.FloorName, room.RoomCode, room.RoomName, room.RoomDescription,
                };
            });
            app.MapGet("api/ContractEscalation/getContractEscalationinfo/{contractId}", (int contractId) =>
                data.Escalations.Where(e => e.ContractCreationId == contractId).OrderBy(e => e.NoOfEscalationDays));
            app.MapPost("api/ContractEscalation/EscalationCrateMailNotification", (JsonObject mail) => Stored("escalation mail", mail));

            app.MapGet("api/helpdesk/gethelpdeskcalllogUserID/{userId}", (int userId) => data.CallLogs.Where(l => l.CreatedBy == userId));
            app.MapPost("api/uploadfile", (JsonObject upload) =>
            {
                string sField = (string)upload["Field"];
                pictures[sField] = Convert.FromBase64String((string)upload["Base64DataUrl"]);
                Console.WriteLine($"STORED picture: {sField} ({pictures[sField].Length} bytes)");
                return new { Field = sField };
            });
            app.MapPost("api/helpdesk/savehelpdeskcalllog", (CallLog log) =>
            {
                string sPrefix = data.Contracts.FirstOrDefault(c => c.ContractCreationId == log.ContractCreationId)?.ContractPrefix;
                log.TaskID = data.CallLogs.Max(l => l.TaskID) + 1;
                log.SecurityLogInfoId = $"{sPrefix}:{data.CallLogs.Count(l => l.SecurityLogInfoId.StartsWith(sPrefix + ":")) + 1:D4}";
                data.CallLogs.Add(log);
                return Stored("call log", log);
            });

            app.MapGet("api/helpdesk/getallquotes", () => data.Quotes);
            app.MapPost("api/helpdesk/saverequestforquote", (JsonObject request) =>
            {
                var quote = request["R_HD_AskForQuote"].Deserialize<Quote>(Options);
                quote.ItemQuotes = request["R_HD_ItemQuote"].Deserialize<List<JsonObject>>(Options);
                quote.QuoteID = data.Quotes.Max(q => q.QuoteID) + 1;
                quote.QuotationCode = $"RFQ-{quote.QuoteID:D4}";
                quote.Status = "New";
                data.Quotes.Add(quote);
                return Stored("quote request", quote);
            });
            app.MapPost("api/RequestforMeeting/Savevalues", (JsonObject meeting) => Stored("meeting request", meeting));
            app.MapGet("api/EvalateService/GetEvalateServicePrefex", () =>
                new { EvalateServiceId = data.Evaluations.Count + 1, ESRefNo = $"ES-{data.Evaluations.Count + 1:D4}" });
            app.MapPost("api/EvalateService/EvalateServiceData", (JsonObject evaluation) =>
            {
                data.Evaluations.Add(evaluation);
                return Stored("service evaluation", evaluation);
            });
            app.MapPost("api/SuggestionDetails/SaveSuggestionDetails", (JsonObject suggestion) => Stored("suggestion", suggestion));
            return app;
        }
    }

    public class Data
    {
        public List<JsonObject> UserTypes { get; set; }
        public List<User> Users { get; set; }
        public List<Contract> Contracts { get; set; }
        public List<Building> Buildings { get; set; }
        public List<Room> Rooms { get; set; }
        public List<Category> Categories { get; set; }
        public List<Problem> Problems { get; set; }
        public List<JsonObject> Priorities { get; set; }
        public List<Asset> Assets { get; set; }
        public List<Escalation> Escalations { get; set; }
        public List<Loc> Locs { get; set; }
        public List<Employee> Employees { get; set; }
        public List<CallLog> CallLogs { get; set; }
        public List<Quote> Quotes { get; set; }
        public List<JsonObject> Evaluations { get; } = new List<JsonObject>();

        public static Data Load()
        {
            using var seed = typeof(Data).Assembly.GetManifestResourceStream("seed.json");
            var data = JsonSerializer.Deserialize<Data>(seed);
            foreach (var log in data.CallLogs)
            {
                log.ReportedDate = log.CreatedDate = DateTime.Today.AddDays(-log.DaysAgo.Value).AddHours(9);
                log.ResponseTime = log.ReportedDate.AddHours(1);
                log.DueDate = log.ReportedDate.AddDays(1);
                log.CompletedDate = log.Status == "Close" ? log.ReportedDate.AddHours(6) : null;
            }
            foreach (var quote in data.Quotes)
                quote.QuoteDate = quote.CreatedDate = DateTime.Today.AddDays(-quote.DaysAgo.Value).AddHours(9);
            return data;
        }
    }

    public class User
    {
        public int UserId { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string EmployeeName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public int[] Contracts { get; set; }
    }

    public class Contract
    {
        public int ContractCreationId { get; set; }
        public string ContractCode { get; set; }
        public string ContractTitle { get; set; }
        public string ContractPrefix { get; set; }
        public int ClientId { get; set; }
    }

    public class Building
    {
        public int BuildingId { get; set; }
        public string BuildingCode { get; set; }
        public string BuildingName { get; set; }
        public int ContractCreationId { get; set; }
    }

    public class Room
    {
        public int RoomId { get; set; }
        public int BuildingId { get; set; }
        public string FloorName { get; set; }
        public string RoomCode { get; set; }
        public string RoomName { get; set; }
        public string RoomDescription { get; set; }
    }

    public class Category
    {
        public int CategoryId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int[] Contracts { get; set; }
    }

    public class Problem
    {
        public int TaskInstructionsId { get; set; }
        public string TaskInstructionsCode { get; set; }
        public string TaskInstructionsName { get; set; }
        public string TaskPriorityName { get; set; }
        public int CategoryId { get; set; }
    }

    public class Asset
    {
        public int AssetRegisterID { get; set; }
        public string AssetRegisterCode { get; set; }
        public string QRCode { get; set; }
        public int BuildingID { get; set; }
        public int RoomID { get; set; }
        public string Description { get; set; }
    }

    public class Escalation
    {
        public int ESCId { get; set; }
        public int ContractCreationId { get; set; }
        public string ESCName { get; set; }
        public string ESCDesignation { get; set; }
        public string ESCMobile { get; set; }
        public string ESCEmail { get; set; }
        public bool ESCStatus { get; set; }
        public int NoOfEscalationDays { get; set; }
    }

    public class Loc
    {
        public int LOCId { get; set; }
        public string LOCCode { get; set; }
        public string LOCName { get; set; }
    }

    public class Employee
    {
        public int EmployeeID { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime EmployeeDOB { get; set; }
    }

    public class CallLog
    {
        public int? TaskID { get; set; }
        public string SecurityLogInfoId { get; set; }
        public string txtReportedBy { get; set; }
        public string PhoneNo { get; set; }
        public string MailTo { get; set; }
        public int ContractCreationId { get; set; }
        public int Building { get; set; }
        public int Room { get; set; }
        public int Category { get; set; }
        public int? TaskInstructionId { get; set; }
        public string Problem { get; set; }
        public string Details { get; set; }
        public string Status { get; set; }
        public string AccessCodeType { get; set; }
        public DateTime ReportedDate { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime ResponseTime { get; set; }
        public DateTime? CompletedDate { get; set; }
        public int? LocDetails { get; set; }
        public int? AssetRegisterID { get; set; }
        public string AssetDescription { get; set; }
        public int? Priority { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public int? DaysAgo { get; set; }
    }

    public class Quote
    {
        public int QuoteID { get; set; }
        public string QuotationCode { get; set; }
        public string Status { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? QuoteDate { get; set; }
        public string QuoteFor { get; set; }
        public int? BuildingId { get; set; }
        public int? RoomId { get; set; }
        public List<JsonObject> ItemQuotes { get; set; }
        public int? DaysAgo { get; set; }
    }
}
