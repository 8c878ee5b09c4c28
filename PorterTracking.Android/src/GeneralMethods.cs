/*
 * Supplies the Android side of IGeneralMethods: the local database path, crash reporting, network
 * checks, reflection helpers that set or copy properties by name, WCF binding setup, salted
 * hashing and string encryption. Encryption derives a 256-bit key from a pass phrase with
 * PasswordDeriveBytes, runs Rijndael in CBC mode with a fixed init vector and returns Base64.
 * GetLicenseString chains two such encryptions around a random salt. The context-based
 * HasConnectivity reads AppContext, so that property must be set before calling it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Reflection;
using System.Security.Cryptography;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Net;

using PorterTracking.Android;
using PorterTracking.Core;
using System.Runtime;
using Plugin.Vibrate;
using System.Security;
using System.ServiceModel.Channels;
using Android.Provider;
using Android.Support.V7.App;
using Android;
using AndroidHUD;
using System.Diagnostics;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace PorterTracking.Android
{
	public class GeneralMethods : IGeneralMethods
	{
		const string initVector = "YOUR_INIT_VECTOR";
		/// <summary>
		/// Key length in bits; keysize / 8 asks the key derivation for 32 bytes.
		/// </summary>
		const int keysize = 256;
 
		public global::Android.Content.Context AppContext { get; set; }


		public string GetDatabasePath ()
		{
			// On Android, Personal resolves to the app's private files folder, so the database
			// file is kept there.
			string LocalFolder = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
			return Path.Combine (LocalFolder, AppConfig.DatabaseName);
		}

		public void ReportEvent (Exception e)
		{
			// Reports the exception to App Center Crashes as a handled error.
			Crashes.TrackError (e);
		}

		public bool HasConnectivity (object Android_context_obj)
		{
			var connectivityManager = (ConnectivityManager)AppContext.GetSystemService (global::Android.Content.Context.ConnectivityService);
			// Returns true on the first network whose info says IsConnected; with no networks the
			// loop is skipped and the result is false.
			global::Android.Net.Network [] networks = connectivityManager.GetAllNetworks ();
			foreach (var nt in networks) {
				NetworkInfo networkInfo = connectivityManager.GetNetworkInfo (nt);

				if (networkInfo.IsConnected)
					return true;
			}
			return false;
		}

		private const string _gEncryptionSalt = "YOUR_ENCRYPTION_SALT";

		public bool HasConnectivity ()
		{
			try {
				// Probes a fixed public host instead of reading local network state; any exception
				// ends in a false result.
				Reachability.Net.XamarinAndroid.Reachability reachability = new Reachability.Net.XamarinAndroid.Reachability ("http://www.google.com");
				bool resultFromHostName = reachability.IsHostReachable ("http://www.google.com");

				if (resultFromHostName) {
					return true;
				}
			} catch (Exception) {
				Debugger.Break ();
			}

			return false;

		}

		/// <summary>
		/// Creates a T and assigns each value to the public writable instance property of the same
		/// name, skipping unknown or read-only names; values are passed as strings, so each target
		/// property must accept a string.
		/// </summary>
		public T SetPropertiesValues<T> (Dictionary<string, string> Properties) where T : new ()
		{
			T tmpItem = new T ();

			foreach (KeyValuePair<string, string> keyVal in Properties) {
				string propertyName = keyVal.Key;
				string value = keyVal.Value;


				PropertyInfo prop = tmpItem.GetType ().GetProperty (propertyName, BindingFlags.Public | BindingFlags.Instance);
				if (null != prop && prop.CanWrite) {
					prop.SetValue (tmpItem, value, null);
				}
			}

			return tmpItem;
		}

		/// <summary>
		/// Returns the same instance so calls can be chained; a missing or read-only property
		/// leaves it unchanged.
		/// </summary>
		public T SetPropertyValue<T, TKey> (T tmpItem, string PropertyName, TKey Value)
		{

			PropertyInfo prop = tmpItem.GetType ().GetProperty (PropertyName, BindingFlags.Public | BindingFlags.Instance);
			if (null != prop && prop.CanWrite) {
				prop.SetValue (tmpItem, Value, null);
			}

			return tmpItem;
		}

		/// <summary>
		/// Copies every public property of src to the same-named property of dest when a setter
		/// exists and the value is not null. If dest lacks the property, GetProperty returns null
		/// and the call throws; the catch logs it and moves on, so one mismatch does not stop the
		/// copy.
		/// </summary>
		public void CopyProperties (object src, object dest)
		{
			Type destType = dest.GetType ();
			foreach (var p in src.GetType ().GetProperties ()) {
				try {
					var getMethod = p.GetGetMethod ();
					var setMethod = destType.GetProperty (p.Name).GetSetMethod ();
					var value = getMethod.Invoke (src, null);
					if (value != null && dest != null && setMethod != null)
						setMethod.Invoke (dest, new object [] { value });
				} catch (Exception ex) {
					LoggingHelper.Log (ex, LoggingHelper.Type.Exception);
					continue;
				}
			}
		}

		public bool HasProperty (object obj, string propertyName)
		{
			// Only public properties count, and the name must match exactly.
			return obj.GetType ().GetProperty (propertyName) != null;
		}

		private static byte [] GetSalt (int maximumSaltLength)
		{
			var salt = new byte [maximumSaltLength];
			var random = new RNGCryptoServiceProvider ();
			// Fills the array with random bytes, none of them zero.
			random.GetNonZeroBytes (salt);
			return salt;
		}

		public string EncodePassword (string pass, string salt)
		{
			// Hash input is the salt bytes followed by the UTF-16 password bytes; a 4-byte salt
			// and the password "ab" (4 bytes) give an 8-byte buffer, salt at 0..3 and password at
			// 4..7. A salt that is not valid Base64 makes FromBase64String throw.
			byte [] bytes = Encoding.Unicode.GetBytes (pass);
			byte [] saltBytes = Convert.FromBase64String (salt);
			byte [] saltedPassword = new byte [saltBytes.Length + bytes.Length];
			byte [] hash = null;

			Buffer.BlockCopy (saltBytes, 0, saltedPassword, 0, saltBytes.Length);

			Buffer.BlockCopy (bytes, 0, saltedPassword, saltBytes.Length, bytes.Length);

			SHA1Managed sha = new SHA1Managed ();

			// SHA-1 yields 20 bytes, which Base64 turns into a 28-character string.
			hash = sha.ComputeHash (saltedPassword);

			return Convert.ToBase64String (hash);
		}

		public BasicHttpBinding CreateBasicHttp (bool IsHTTPS)
		{
			// Int32.MaxValue lifts the default size limits so large responses are accepted.
			BasicHttpBinding basic = new BasicHttpBinding {
				Name = "basicHttpBinding",
				MaxBufferSize = Int32.MaxValue,
				MaxReceivedMessageSize = Int32.MaxValue
			};

			// Transport mode carries the call over HTTPS; the Basic credential type is set in
			// either case.
			if (IsHTTPS)
				basic.Security.Mode = BasicHttpSecurityMode.Transport;

			basic.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
			// HTTP_Timeout is read as minutes; a value of 2 gives 2-minute send, open and receive
			// timeouts.
			TimeSpan timeout = new TimeSpan (0, AppConfig.HTTP_Timeout, 0);
			basic.SendTimeout = timeout;
			basic.OpenTimeout = timeout;
			basic.ReceiveTimeout = timeout;

			return basic;
		}

		public string GetLicenseString (string URI_String)
		{
			// 32 random bytes give a 44-character Base64 salt, so each call returns different
			// output for the same URI; salt and first ciphertext are then encrypted again with the
			// fixed salt.
			string ss = Convert.ToBase64String (GetSalt (32));
			string strOne = EncryptString (URI_String, ss);
			return EncryptString (string.Format ("{0}{1}", ss, strOne), _gEncryptionSalt);
		}

		#region Class Encryption

		public static string EncryptString (string plainText, string passPhrase)
		{
			byte [] initVectorBytes = Encoding.UTF8.GetBytes (initVector);
			byte [] plainTextBytes = Encoding.UTF8.GetBytes (plainText);
			// With a null salt the key depends only on the pass phrase, so the same phrase always
			// yields the same key.
			PasswordDeriveBytes password = new PasswordDeriveBytes (passPhrase, null);

			byte [] keyBytes = password.GetBytes (keysize / 8);

			RijndaelManaged symmetricKey = new RijndaelManaged ();
			symmetricKey.Mode = CipherMode.CBC;

			ICryptoTransform encryptor = symmetricKey.CreateEncryptor (keyBytes, initVectorBytes);

			MemoryStream memoryStream = new MemoryStream ();
			CryptoStream cryptoStream = new CryptoStream (memoryStream, encryptor, CryptoStreamMode.Write);

			cryptoStream.Write (plainTextBytes, 0, plainTextBytes.Length);
			// Writes the padded last block; with Rijndael's default 16-byte block and PKCS7
			// padding, 10 bytes of text become 16 bytes and 16 become 32.
			cryptoStream.FlushFinalBlock ();

			byte [] cipherTextBytes = memoryStream.ToArray ();

			memoryStream.Close ();
			cryptoStream.Close ();

			return Convert.ToBase64String (cipherTextBytes);

		}

		public string DecryptString (string cipherText)
		{
			byte [] initVectorBytes = Encoding.ASCII.GetBytes (initVector);
			byte [] cipherTextBytes = Convert.FromBase64String (cipherText);
			// Always uses the class-level passPhrase rather than a caller value.
			PasswordDeriveBytes password = new PasswordDeriveBytes (passPhrase, null);

			byte [] keyBytes = password.GetBytes (keysize / 8);

			RijndaelManaged symmetricKey = new RijndaelManaged ();
			symmetricKey.Mode = CipherMode.CBC;

			ICryptoTransform decryptor = symmetricKey.CreateDecryptor (keyBytes, initVectorBytes);

			MemoryStream memoryStream = new MemoryStream (cipherTextBytes);
			CryptoStream cryptoStream = new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read);

			// Padding keeps the plain text no longer than the cipher text, so this buffer is big
			// enough; only decryptedByteCount bytes are decoded.
			byte [] plainTextBytes = new byte [cipherTextBytes.Length];

			int decryptedByteCount = cryptoStream.Read (plainTextBytes, 0, plainTextBytes.Length);

			memoryStream.Close ();
			cryptoStream.Close ();

			return Encoding.UTF8.GetString (plainTextBytes, 0, decryptedByteCount);
		}





		private const string passPhrase = "YOUR_PASSPHRASE";

		/// <summary>
		/// Computes the same salted SHA-1 Base64 hash as EncodePassword, so both return equal
		/// strings for equal input.
		/// </summary>
		public string DecodePassword (string pass, string salt)
		{
			byte [] bytes = Encoding.Unicode.GetBytes (pass);
			byte [] saltBytes = Convert.FromBase64String (salt);
			byte [] saltedPassword = new byte [saltBytes.Length + bytes.Length];
			byte [] hash = null;

			Buffer.BlockCopy (saltBytes, 0, saltedPassword, 0, saltBytes.Length);

			Buffer.BlockCopy (bytes, 0, saltedPassword, saltBytes.Length, bytes.Length);

			SHA1Managed sha = new SHA1Managed ();

			hash = sha.ComputeHash (saltedPassword);

			return Convert.ToBase64String (hash);
		}
		#endregion
	}
}
