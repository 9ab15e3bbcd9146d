// Stand-in for ZXing.Net.Mobile (not served here), which reads a barcode with the phone's camera,
// a device: the scan waits for the code that the person gives the console host ("scan CODE").
using System.Threading.Tasks;

namespace ZXing
	{
	public class Result
		{
		public string Text { get; internal set; }
		}
	}

namespace ZXing.Mobile
	{
	public class MobileBarcodeScanner
		{
		static TaskCompletionSource<Result> waiting;

		public static void Initialize (Android.App.Application application)
			{
			}

		public Task<Result> Scan ()
			{
			waiting = new TaskCompletionSource<Result> ();
			return waiting.Task;
			}

		/// <summary>
		/// Ends the open scan with the code; false when no scan is open.
		/// </summary>
		internal static bool Give (string code)
			{
			TaskCompletionSource<Result> scan = waiting;
			waiting = null;
			scan?.SetResult (new Result { Text = code });
			return scan != null;
			}
		}
	}
