/*
 * A content page whose code only loads its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GallaTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmBusy : ContentPage
    {
        public frmBusy()
        {
            InitializeComponent();
        }
    }
}
