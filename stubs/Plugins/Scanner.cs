// Stand-in for ZXing.Net.Mobile's scanner (not served here; ZXing.Result comes from the served ZXing.Net):
// the code it reads is the text of the environment variable SCANNER_CODE; without it the scan is cancelled.
using System;
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public Task<Result> Scan()
        {
            string sCode = Environment.GetEnvironmentVariable("SCANNER_CODE");
            return Task.FromResult(string.IsNullOrEmpty(sCode) ? null : new Result(sCode, null, null, BarcodeFormat.QR_CODE));
        }
    }
}
