/*
 * Wraps a ZXing camera scan in one awaitable call that returns either the decoded text or the
 * scanner's camera-unsupported message. ScanCode sets a resolution selector, requests autofocus
 * and awaits the scan. Any exception is logged and turns into a null return, so callers must check
 * for null as well as for an empty BarcodeValue.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Java.Interop;
using PorterTracking.Core;
using ZXing.Mobile;

namespace PorterTracking.Android.Helpers
{
    public class BarcodeScanner
    {
		public BarcodeScanner()
        {
			
		}

		public async Task<BarcodeScannerResult> ScanCode(Context Context)
		{
			try
			{
				MobileBarcodeScanningOptions Options = new MobileBarcodeScanningOptions
				{
					CameraResolutionSelector = HandleCameraResolutionSelectorDelegate
				};

				var scanner = new MobileBarcodeScanner();
				scanner.AutoFocus();

				var result = await scanner.Scan(Context, Options);

				// Without a scan result the barcode is empty and the scanner's
				// CameraUnsupportedMessage is passed on instead.
				if (result == null)
				{
					return new BarcodeScannerResult()
					{
						BarcodeValue = string.Empty,
						CameraUnsupportedMessage = scanner.CameraUnsupportedMessage
					};
				}

				return new BarcodeScannerResult()
				{
					BarcodeValue = result.Text,
					CameraUnsupportedMessage = string.Empty
				};
			}
			catch (Exception ex)
			{
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
			}
			return null;
		}



		private CameraResolution HandleCameraResolutionSelectorDelegate(List<CameraResolution> availableResolutions)
		{
			// Handled the resolution is null or empty
			if (availableResolutions is null || availableResolutions.Count < 1)
				return new CameraResolution { Width = 800, Height = 600 };

			// Takes the last resolution in the list the scanner supplies.
			return availableResolutions[availableResolutions.Count - 1];
		}


		public class BarcodeScannerResult
        {
			public string BarcodeValue { get; set; }
			public string CameraUnsupportedMessage { get; set; }
		}
    }//class
}
