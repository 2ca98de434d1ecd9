/*
 * Works out a machine fingerprint and decides whether the program runs as registered, trial or
 * expired. CheckLicense must run first, since it fills the static fields that every other member
 * reads. It hashes processor IDs with MD5, then looks for a stored registration code in the
 * registry. Without one, it keeps a trial counter, DES-encrypted under a key derived from that
 * hash, in an HKLM subkey. It lowers the counter by one per run and then opens the activation
 * dialog. TryActivate checks a typed code against the fingerprint digits and saves it on success.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;

public static class LicenseGuard
{
	/// <summary>
	/// GUID-style text made from the hash, which names the HKLM subkey holding the trial counter.
	/// </summary>
	private static String s_szLicenseRegistrationCode = null;
	private static byte[] s_HardwareID = null;
	private static String s_HardwareIDString = null;		
	private static int s_trialsCounter = 10;
	/// <summary>
	/// DES key, also used as the IV; it is only set once CheckLicense reaches the trial branch.
	/// </summary>
	private static byte[] s_k = null;
	private static LicenseMode s_lt = LicenseMode.LICT_TRIAL;
	
	public static void CheckLicense()
	{
		String szCPU = null;
		
		ManagementClass List_To_Retrieve_CPU = new ManagementClass("Win32_Processor");		
		ManagementObjectCollection collection = List_To_Retrieve_CPU.GetInstances();
		
		try
		{
			// Appends the ProcessorID of every processor. If none were found, or reading them
			// threw, the machine name is used instead.
			foreach (ManagementObject obj in collection)
			{
				szCPU += obj["ProcessorID"].ToString();		
			}
			
			if(szCPU == null)
				szCPU = System.Environment.MachineName;
		}
		catch
		{
			if(szCPU == null)
				szCPU = System.Environment.MachineName;
		}
		
		MD5 md5 = new MD5CryptoServiceProvider();
		ASCIIEncoding enc = new ASCIIEncoding();
		
		// This is always 16 bytes, so the indexing below up to byte 15 stays in range.
		s_HardwareID =  md5.ComputeHash( enc.GetBytes( szCPU ) );
		
		s_HardwareIDString = FromHardwareIDToStringLicense(s_HardwareID);
		
		// check registry
		//
		
		String szLIC=null;
		try
		{
			szLIC = System.Convert.ToString(Microsoft.Win32.Registry.GetValue(LocalizedResources.LoadStringResource07(), "rs", null));
		}
		catch{}
		
		// A valid stored code skips the trial logic and the activation dialog entirely.
		if(szLIC != null && szLIC != String.Empty && IsHardwareIDLicenseValid(szLIC))
		{
			s_lt = LicenseMode.LICT_REGISTERED;
			return;
		}		
		
		AppContext.MainForm.Ok.Visible = (s_lt != LicenseMode.LICT_REGISTERED ? true : false);
		
		s_szLicenseRegistrationCode = String.Empty;
		int i;
		for(i=0; i<s_HardwareID.Length; i++)
		{
			// Each byte becomes two hex digits, with a dash after bytes 3, 5, 7 and 9, which gives
			// an 8-4-4-4-12 layout.
			s_szLicenseRegistrationCode += String.Format("{0:X2}",s_HardwareID[i]);
			
			switch(i)
			{
				case 3:
				case 5:
				case 7:
				case 9:
					s_szLicenseRegistrationCode += '-';
					break;
			}			
		}
		
		// calcola la stringa che deve andare nelle chiavi registro HKLM
		//
		String szRegKey;
		szRegKey = String.Format("SOFTWARE\\Classes\\{0}",s_szLicenseRegistrationCode);
		
		RegistryKey key = null;
		try
		{
			key = Registry.LocalMachine.OpenSubKey(szRegKey,true);
		}
		catch(Exception e)
		{
			if(e is System.UnauthorizedAccessException)
			{
				Application.Exit();
			}
		}
	
		
		String szLicensePath;
		szLicensePath = AppContext.s_szApplicationPath + StringResources.Lookup(-53493097);
		
		s_k = new byte[8];
		for(i=0; i<8; i++)
		{			
			// Key byte i combines hash bytes i and 2i+1. For example, 200 plus 100 gives 300 % 256
			// = 44.
			s_k[i] = (byte) ((s_HardwareID[i] + s_HardwareID[2*i+1]) % 256);			
		}		
		
		// cicli di prova di default?
		//
		bool bFirst;		
		// This counts as a first run only when the subkey is absent and the file is present. The
		// file is deleted straight after, so the fresh 10 trials are granted once.
		bFirst = ((key == null) && File.Exists(szLicensePath));
				
		try
		{
			File.Delete(szLicensePath);
		}
		catch(Exception e)
		{
			if(e is System.UnauthorizedAccessException)
			{
				Application.Exit();
			}
		}
		
		String szCyclesString = null;
		
		if(bFirst)
		{
			try
			{
				key = Registry.LocalMachine.CreateSubKey(szRegKey);
			}
			catch(Exception e)
			{
				if(e is System.UnauthorizedAccessException)
				{
					Application.Exit();
				}
			}			
		}			
		else
		{
			try
			{
				// A missing key gives a null reference here, and an undecryptable value gives an
				// empty string that ToInt32 rejects. Both land in the catch and expire the trial.
				szCyclesString = System.Convert.ToString(key.GetValue(null, null));		
				s_trialsCounter = System.Convert.ToInt32(DecryptString(szCyclesString));
			}
			catch
			{
				s_trialsCounter = 0;
				s_lt = LicenseMode.LICT_EXPIRED;
			}
		}
		
		// rsati
		//
		s_trialsCounter--;		
		// On a first run the counter goes from 10 down to 9. Once it drops below zero it is pinned
		// at 0, and nothing more is written.
		if(s_trialsCounter < 0)
		{
			s_trialsCounter = 0;
			s_lt = LicenseMode.LICT_EXPIRED;
		}			
		else
		{
			szCyclesString = EncryptString(s_trialsCounter.ToString());
			key.SetValue(null, szCyclesString);
		}			
		
		ShowActivationForm();
	}	
	
	public static String GetMachineDigits()
	{
		return s_HardwareIDString;
	}
	
	public static LicenseMode GetLicenseState()
	{
		return s_lt;
	}
	
	public static int GetRemainingTrials()
	{
		return s_trialsCounter;
	}
	
	/// <summary>
	/// Relies on CheckLicense having set the fingerprint digits. A valid code is saved to the same
	/// "rs" value that CheckLicense reads first.
	/// </summary>
	public static bool TryActivate(String szRegCode)
	{
		bool bOk = IsHardwareIDLicenseValid(szRegCode);
		
		// salva nel registro la chiave valida
		//
		if(bOk)
		{
			try
			{
				Microsoft.Win32.Registry.SetValue(LocalizedResources.LoadStringResource07(), "rs", szRegCode);
			
				s_lt = LicenseMode.LICT_REGISTERED;
			}
			catch{}
		}			
		
		return bOk;
	}
	public static void ShowActivationForm()
	{
		ActivationForm registerCodeDiog = new ActivationForm();
		registerCodeDiog.ShowDialog();
	}
	
	// private stuff from here
	//
	
	static String FromHardwareIDToStringLicense(byte[] IDARR)
	{
		int i1 = 0;
		String sz = String.Empty;
		for(int i=0; i<8; i++)
		{
			// Each output digit is the sum of a byte pair mod 10. For example, 0x12 + 0x34 = 70
			// gives 0, so the result is always 8 digits.
			i1 = IDARR[2*i] + IDARR[2*i+1];
			sz += (i1 % 10).ToString();
		}
		return sz;
	}
	
	static String EncryptString(String szSource)
	{
		try
		{
			if((szSource==null) || (szSource == String.Empty))
				return String.Empty;		


			DESCryptoServiceProvider des = new DESCryptoServiceProvider();

			MemoryStream msOut = new MemoryStream();
			CryptoStream csOut = new CryptoStream(msOut, des.CreateEncryptor(s_k,s_k), CryptoStreamMode.Write);
			StreamWriter swOut = new StreamWriter(csOut);
				
			// Write out Encrypted text, and flush
			swOut.Write(szSource);
			// The writer must flush into the CryptoStream before FlushFinalBlock pads the last
			// block, or the final text would be lost.
			swOut.Flush();
			csOut.FlushFinalBlock();
			swOut.Flush();

			// Convert to Base64 string for storing and transport.
			return Convert.ToBase64String(msOut.GetBuffer(), 0, (int) msOut.Length);
		}
		catch
		{
			return String.Empty;	
		}		
		
	}
	
	static String DecryptString(String szSource)
	{			
		try
		{
			if((szSource==null) || (szSource == String.Empty))
				return String.Empty;		
			
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			MemoryStream msIn = new MemoryStream(Convert.FromBase64String(szSource));
			CryptoStream csIn = new CryptoStream(msIn, des.CreateDecryptor(s_k,s_k), CryptoStreamMode.Read);
			StreamReader srIn = new StreamReader(csIn);
			
			return srIn.ReadToEnd();
		}
		catch
		{
			return String.Empty;
		}
		
	}
	
	static bool IsHardwareIDLicenseValid(String szLIC)
	{
		bool b = true;
		
		b &= (szLIC.Length == 8);
		b &= (s_HardwareIDString.Length == 8);
		
		String szReconstructedID = String.Empty;
		
		for(int i=0; i<s_HardwareIDString.Length; i++)
		{
			// Digit i is the 4th fingerprint digit, plus the fingerprint digit read from the end
			// (position 7-i), plus a per-position table digit, all mod 10. Length failures still
			// run this loop but keep b false.
			szReconstructedID += FromPairToNumber(Convert.ToInt32(s_HardwareIDString.Substring(3,1)),Convert.ToInt32(s_HardwareIDString.Substring(7 - i,1)),i);
		}
		
		b &= (szLIC.CompareTo(szReconstructedID) == 0);

		return b;
	}
	
	static int FromPairToNumber(int i1, int i2, int po)
	{
		return ((i1 + i2 + FromPositionToNumber(po)) % 10);
	}
	
	static int FromPositionToNumber(int p)
	{
		return Convert.ToInt32("73258169".Substring(p,1));
	}	
	
	static string FromIntValuesToStringLicense(int[] ar)
	{
		String szRes=String.Empty;
		foreach(int i in ar)
		{
			szRes += i.ToString();
		}
		return szRes;
	}
}
