using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GalleNia
{
	// Grants a control's licence only for a key signed by the vendor: found on the machine at design time, saved in the program at run time.
	public class SSLicenseProvider : LicenseProvider
	{
		public override unsafe License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			string key = null;
			// The native string is 4 bytes, the single pointer ATL keeps. It is released and
			// deleted on both paths before any return or throw.
			ATL.CString* str = (ATL.CString*)Module.@new(4);
			Module.ConstructString(str);
			if (context.UsageMode == LicenseUsageMode.Designtime)
			{
				Module.VerifyDesignTimeLicense(str);
				key = Marshal.PtrToStringUni((IntPtr)Module.GetStringPointer((ATL.CSimpleString*)str));
				// An empty key means none was found. Only a non-empty key is saved into the
				// program for use at run time.
				if (key.Length == 0)
					key = null;
				else
					context.SetSavedLicenseKey(type, key);
			}
			else
			{
				// At run time only the key saved in the program is checked; the machine is not
				// consulted.
				key = context.GetSavedLicenseKey(type, null);
				if (key != null)
				{
					IntPtr strPtr = Marshal.StringToCoTaskMemUni(key);
					Module.AssignString(str, (ushort*)strPtr.ToPointer());
					Marshal.FreeCoTaskMem(strPtr);
					if (!Module.VerifyRunTimeLicense(str))
						key = null;
				}
			}
			Module.ReleaseString(str);
			Module.delete(str);
			if (key != null)
				return new SSLicense(key);
			if (allowExceptions)
				throw new LicenseException(type, instance, "No valid GalleNia licence key was found for " + type.FullName + ".");
			return null;
		}
		// A licence granted for a verified key.
		private class SSLicense : License
		{
			private string key;
			public SSLicense(string key)
			{
				this.key = key;
			}
			public override string LicenseKey
			{
				get
				{
					return key;
				}
			}
			public override void Dispose()
			{
			}
		}
	}
}
