/*
 * Starts the app by showing the user-type choice page as MainPage.
 */
using Xamarin.Forms;

namespace GallaTix
{
    public class App : Application
    {
        public App()
        {
            MainPage = new frmUserTypeOption();
        }
    }
}
