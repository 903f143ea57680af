/*
 * Base class for the UI tests. Before each test it starts a fresh back-end replacement, points
 * Common.gZENNETRA_URl at it, clears the captured output and builds a new App on the main thread;
 * afterwards it disposes that server and any failing one. Console output and errors go once into
 * one shared synchronized log, and NextLine reads it forward from a cursor, so each alert or
 * stored record is consumed once, in print order. Until polls a main-thread read every 50 ms for
 * up to 15 seconds, and the page actions build on it and on Do. Parallel runs are disabled because
 * the log, the cursor, the URL and the environment variables are process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GallaTix.General;
using GallaTix.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GallaTix.Tests
{
    // Each test starts the back-end replacement afresh, starts the app on it as the phone does, and drives
    // the pages as a user does, on the app's main thread. Alerts and the server's stored records are read
    // from standard output, in the order they are printed.
    public abstract class AppTest : IAsyncLifetime
    {
        /// <summary>
        /// Everything written to Console.Out and Console.Error since the current test began.
        /// </summary>
        static readonly StringWriter Log = new StringWriter();
        /// <summary>
        /// The helpers also take lock (Output) around every read or reset of Log, so a read never
        /// mixes with a write in progress.
        /// </summary>
        static readonly TextWriter Output = TextWriter.Synchronized(Log);
        /// <summary>
        /// Offset in Log up to which NextLine has consumed lines; Printed also searches only from
        /// here.
        /// </summary>
        static int iRead;
        // A loopback address where nothing listens, as when the phone has no network.
        protected const string Unreachable = "http://127.0.0.1:1/";
        /// <summary>
        /// oFailing stays null unless the test calls Answering.
        /// </summary>
        WebApplication oServer, oFailing;
        protected string sBackEnd;
        protected App oApp;

        /// <summary>
        /// Runs once for the whole run, so every test class shares the same redirected output.
        /// </summary>
        static AppTest()
        {
            Console.SetOut(Output);
            Console.SetError(Output);
        }

        /// <summary>
        /// The URL and the cleared variables are set before the App is built, so the new app sees
        /// this test's back end and no leftover camera or scanner value from its first page on.
        /// </summary>
        public async Task InitializeAsync()
        {
            (oServer, sBackEnd) = await BackEnd.StartAsync();
            Common.gZENNETRA_URl = sBackEnd;
            // CAMERA_PHOTO and SCANNER_CODE are set by single tests; clearing them keeps one
            // test's photo or scan out of the next.
            Environment.SetEnvironmentVariable("CAMERA_PHOTO", null);
            Environment.SetEnvironmentVariable("SCANNER_CODE", null);
            // The log and the cursor are reset together so the cursor never points past the end of
            // a shorter log.
            lock (Output)
            {
                Log.GetStringBuilder().Clear();
                iRead = 0;
            }
            oApp = await Device.InvokeOnMainThreadAsync(() => new App());
        }

        public async Task DisposeAsync()
        {
            await oServer.DisposeAsync();
            if (oFailing != null)
                await oFailing.DisposeAsync();
        }

        // Points the app at a back end that answers every call with the same status and body, as a failing server does.
        protected async Task Answering(string body, int status = 200)
        {
            // Port 0 lets the OS pick a free port; the Warning level keeps the server's
            // informational lines out of the captured output that the helpers search.
            oFailing = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default", "Warning" });
            // Terminal middleware: every path and method gets the same status and body.
            oFailing.Run(context =>
            {
                context.Response.StatusCode = status;
                return context.Response.WriteAsync(body);
            });
            await oFailing.StartAsync();
            // Urls holds the bound address only after StartAsync; a slash is appended to match the
            // form of Unreachable.
            Common.gZENNETRA_URl = oFailing.Urls.First() + "/";
        }

        // Whether page code let an exception escape (a phone would close the app) once the main thread settles.
        protected static async Task<bool> Crashed()
        {
            // A fixed wait lets queued main-thread work run; only text printed after the cursor
            // counts.
            await Task.Delay(1000);
            return Printed("Unhandled exception on the main thread");
        }

        /// <summary>
        /// Unwraps a NavigationPage to its top page; a page set directly as MainPage is returned as
        /// is.
        /// </summary>
        protected Page Shown => oApp.MainPage is NavigationPage oNavigation ? oNavigation.CurrentPage : oApp.MainPage;

        /// <summary>
        /// read runs on the main thread, done on the test thread; on timeout the whole captured log
        /// goes into the failure message.
        /// </summary>
        protected static async Task<T> Until<T>(Func<T> read, Func<T, bool> done)
        {
            for (var dEnd = DateTime.Now.AddSeconds(15); DateTime.Now < dEnd; await Task.Delay(50))
            {
                var oValue = await Device.InvokeOnMainThreadAsync(read);
                if (done(oValue))
                    return oValue;
            }
            lock (Output)
                throw new Xunit.Sdk.XunitException("Timed out. Printed:\n" + Log);
        }

        protected static Task Until(Func<bool> condition) => Until(condition, b => b);

        /// <summary>
        /// Returns the visible page once it is a T, waiting while navigation is still under way.
        /// </summary>
        protected Task<T> PageShown<T>() where T : Page => Until(() => Shown as T, p => p != null);

        protected static Task Do(Action action) => Device.InvokeOnMainThreadAsync(action);

        // The next printed line (after those already read) that starts with the prefix, without the prefix.
        static string NextLine(string prefix)
        {
            lock (Output)
            {
                string sLog = Log.ToString();
                int iStart = sLog.IndexOf(prefix, iRead, StringComparison.Ordinal);
                int iEnd = iStart < 0 ? -1 : sLog.IndexOf('\n', iStart);
                // A match whose line has no newline yet returns null, so Until keeps polling until
                // the line is finished.
                if (iEnd < 0)
                    return null;
                iRead = iEnd;
                // TrimEnd drops a carriage return left by Windows line endings.
                return sLog.Substring(iStart + prefix.Length, iEnd - iStart - prefix.Length).TrimEnd('\r');
            }
        }

        /// <summary>
        /// The message is matched as a prefix, so the rest of the alert line is returned.
        /// </summary>
        protected static Task<string> Alert(string message) => Until(() => NextLine($"ALERT {Common.sApplicationName}: {message}"), s => s != null);

        protected static Task<string> Stored(string what) => Until(() => NextLine($"STORED {what}: "), s => s != null);

        /// <summary>
        /// Unlike NextLine, leaves the cursor where it is.
        /// </summary>
        protected static bool Printed(string text)
        {
            lock (Output)
                return Log.ToString().IndexOf(text, iRead, StringComparison.Ordinal) >= 0;
        }

        /// <summary>
        /// Flattens a view tree parent before children: a ScrollView yields itself and its Content,
        /// a Layout itself and each child recursively, null nothing, any other view only itself.
        /// </summary>
        protected static IEnumerable<View> Views(View view) => view switch
        {
            ScrollView oScroll => new[] { view }.Concat(Views(oScroll.Content)),
            Layout oLayout => new[] { view }.Concat(oLayout.Children.SelectMany(Views)),
            null => Enumerable.Empty<View>(),
            _ => new[] { view },
        };

        /// <summary>
        /// The page must be a ContentPage; the first button in that order whose Text matches is
        /// clicked, and First throws if none does.
        /// </summary>
        protected static Task Click(Page page, string text) =>
            Do(() => Views(((ContentPage)page).Content).OfType<Button>().First(b => b.Text == text).SendClicked());

        protected static Task Tap(Page page, string name) => Do(() => page.FindByName<View>(name).Tap());

        /// <summary>
        /// Text goes to the Entry of that name, else to an Editor of that name.
        /// </summary>
        protected static Task Enter(Page page, string name, string text) => Do(() =>
        {
            if (page.FindByName<View>(name) is Entry oEntry)
                oEntry.Text = text;
            else
                page.FindByName<Editor>(name).Text = text;
        });

        protected static async Task Choose(Page page, string picker, string item)
        {
            var oPicker = page.FindByName<Picker>(picker);
            // Waits for the item so a picker that fills after the page appears can still be
            // chosen.
            await Until(() => oPicker.Items.Contains(item));
            await Do(() => oPicker.SelectedIndex = oPicker.Items.IndexOf(item));
        }

        /// <summary>
        /// Returns a snapshot once the picker holds at least count items; more than count are
        /// returned too.
        /// </summary>
        protected static Task<string[]> Items(Page page, string picker, int count) =>
            Until(() => page.FindByName<Picker>(picker).Items.ToArray(), a => a.Length >= count);

        /// <summary>
        /// Waits for a non-empty text, so a label still blank while data loads is not read.
        /// </summary>
        protected static Task<string> Text(Page page, string label) =>
            Until(() => page.FindByName<Label>(label).Text, s => !string.IsNullOrEmpty(s));

        // From the app's start to the customer's menu, as a customer logs in.
        protected async Task<frmCustomerServiceRequestOptions> LogIn(string user = "amira", string password = "harbor1")
        {
            var oLogin = await OpenLogin();
            await Enter(oLogin, "entryUserName", user);
            await Enter(oLogin, "entryPassword", password);
            await Click(oLogin, "Login");
            return await PageShown<frmCustomerServiceRequestOptions>();
        }

        /// <summary>
        /// The start page's Client choice leads to the customer login.
        /// </summary>
        protected async Task<frmLogin> OpenLogin()
        {
            var oStart = await PageShown<frmUserTypeOption>();
            await Choose(oStart, "pickerUserType", "Client");
            await Click(oStart, "Submit");
            return await PageShown<frmLogin>();
        }
    }
}
