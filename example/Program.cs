// What the phone's platform does at launch, and no more: point the app at the back end (the URL given,
// default http://127.0.0.1:5080/), create App on the main thread and show its first page.
// Run: dotnet run --project example -- http://127.0.0.1:5080/
using System;
using System.Linq;
using System.Threading.Tasks;
using GallaTix;
using Xamarin.Forms;

string sUrl = args.FirstOrDefault() ?? "http://127.0.0.1:5080/";
GallaTix.General.Common.gZENNETRA_URl = sUrl.EndsWith("/") ? sUrl : sUrl + "/";
var oApp = await Device.InvokeOnMainThreadAsync(() => new App());
await Task.Delay(2000);
await Device.InvokeOnMainThreadAsync(() =>
{
    var oPage = oApp.MainPage;
    Console.WriteLine($"Page: {oPage.GetType().Name}");
    Show(((ContentPage)oPage).Content, "  ");
});

static void Show(View oView, string sIndent)
{
    if (oView == null || !oView.IsVisible)
        return;
    switch (oView)
    {
        case Label oLabel: Console.WriteLine($"{sIndent}Label: {oLabel.Text}"); break;
        case Button oButton: Console.WriteLine($"{sIndent}Button: {oButton.Text}"); break;
        case Picker oPicker: Console.WriteLine($"{sIndent}Picker: {string.Join(", ", oPicker.Items)}"); break;
        case ScrollView oScroll: Show(oScroll.Content, sIndent); break;
        case Layout oLayout: foreach (var oChild in oLayout.Children) Show(oChild, sIndent); break;
    }
}
