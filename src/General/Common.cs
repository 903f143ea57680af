using Xamarin.Forms;

namespace GallaTix.General
{
    public class Common : Application
    {
        #region AppDetails

        public static string sApplicationName = "Garrato Link";

#if DEBUG
        public static string gZENNETRA_URl = "http://ifmmobile.rynaifm.example/";
#else
        public static string gZENNETRA_URl = "https://ifmmobile.rynaifm.example/";
#endif

        #endregion

        #region ServiceResquest/HHD

        public static Model.ContractDetails[] colContractDetails = null;
        public static string EmployeeName = "";
        public static string MobileNo = "";
        public static string Email = "";
        public static string jobCode = "";
        public static string TaskId = "";
        public static int UserId;

        #endregion

        #region AskForQuote

        public static Model.R_HD_Itemquote[] colR_HD_Itemquote;

        #endregion
    }
}
