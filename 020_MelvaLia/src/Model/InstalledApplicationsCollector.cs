 using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MelvaLia.Model
{
	/// <summary>
	/// Lists MSI products that are installed locally, with name, publisher, version and package, as
	/// a fixed-width table.
	/// </summary>
	internal class InstalledApplicationsCollector : IInfoCollector<string>
	{

		#region Constants

		private const string INSTALLPROPERTY_PRODUCTNAME = "ProductName";
		/// <summary>
		/// Buffer sizes in characters passed to MsiGetProductInfo; a longer value makes the call
		/// fail and the column shows "N/A".
		/// </summary>
		private const int INSTALLPROPERTY_PRODUCTNAMELEN = 512;
		private const string INSTALLPROPERTY_PUBLISHER = "Publisher";
		private const int INSTALLPROPERTY_PUBLISHERLEN = 256;
		private const string INSTALLPROPERTY_VERSIONSTRING = "VersionString";
		private const int INSTALLPROPERTY_VERSIONSTRINGLEN = 32;
		private const string INSTALLPROPERTY_PACKAGENAME = "PackageName";
		private const int INSTALLPROPERTY_PACKAGENAMELEN = 256;
	
		#endregion

		#region Functions

		[DllImport("msi.dll", EntryPoint = "MsiGetProductInfo", CharSet = CharSet.Unicode)]
		private static extern int MsiGetProductInfo(string product, string property, [Out] StringBuilder valueBuf, ref int len);


		[DllImport("msi.dll", EntryPoint = "MsiQueryProductState")]
		private static extern int MsiQueryProductState(string product);


		[DllImport("msi.dll", SetLastError = true)]
		private static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);

		#endregion

		#region Enums

		private enum INSTALL_STATE
		{
			NOTUSED = -7,  // component disabled
			BADCONFIG = -6,  // configuration data corrupt
			INCOMPLETE = -5,  // installation suspended or in progress
			SOURCEABSENT = -4,  // run from source, source is unavailable
			MOREDATA = -3,  // return buffer overflow
			INVALIDARG = -2,  // invalid function argument
			UNKNOWN = -1,  // unrecognized product or feature
			BROKEN = 0,  // broken
			ADVERTISED = 1,  // advertised feature
			/// <summary>
			/// REMOVED shares the value 1 with ADVERTISED, so the two cannot be told apart by
			/// value.
			/// </summary>
			REMOVED = 1,  // component being removed (action state, not settable)
			ABSENT = 2,  // uninstalled (or action state absent but clients remain)
			LOCAL = 3,  // installed on local drive
			SOURCE = 4,  // run from source, CD or net
			DEFAULT = 5,  // use default, local or source
		}


		 
		 

		#endregion

		public string CollectInfo()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append("Installed Products");
			builder.Append(Environment.NewLine);
			builder.Append("------------------");
			builder.Append(Environment.NewLine);


			// Column widths of 65, 21, 14 and 20 characters; longer values are not cut and push
			// later columns right.
			string lineFormat = "{0,-65} | {1,-21} | {2,-14} | {3,-20}";

			builder.AppendFormat(lineFormat, "Product Name", INSTALLPROPERTY_PUBLISHER, "Version", "Package");
			builder.Append(Environment.NewLine);


			// 39 characters holds a product code GUID of 38 characters plus the terminating null.
			StringBuilder sb = new StringBuilder(39);
			int i = 0;
			// Enumeration stops at the first nonzero return, which covers both "no more items" and
			// any error. msi.dll exists only on Windows; elsewhere the table stays empty.
			while (Environment.OSVersion.Platform == PlatformID.Win32NT && MsiEnumProducts(i++, sb) == 0)
			{
				string productCode = sb.ToString();

				// 5 is INSTALL_STATE.DEFAULT; products in any other state are left out.
				if (MsiQueryProductState(productCode) == 5)
				{
					string productName = GetProductInfo(productCode, INSTALLPROPERTY_PRODUCTNAME, INSTALLPROPERTY_PRODUCTNAMELEN);
					string publisher = GetProductInfo(productCode, INSTALLPROPERTY_PUBLISHER, INSTALLPROPERTY_PUBLISHERLEN);
					string version = GetProductInfo(productCode, INSTALLPROPERTY_VERSIONSTRING, INSTALLPROPERTY_VERSIONSTRINGLEN);
					string package = GetProductInfo(productCode, INSTALLPROPERTY_PACKAGENAME, INSTALLPROPERTY_PACKAGENAMELEN);

					builder.AppendFormat(lineFormat, productName, publisher, version, package);
					builder.Append(Environment.NewLine);
				}
			}


			return builder.ToString();
		}

		/// <summary>
		/// Never throws; any failure or nonzero result yields "N/A".
		/// </summary>
		private string GetProductInfo(string productCode, string installProperty, int installPropertyLen)
		{
			try
			{
				StringBuilder sb = new StringBuilder(installPropertyLen);
				int result = MsiGetProductInfo(productCode, installProperty, sb, ref installPropertyLen);

				if (result == 0 && sb != null)
					return sb.ToString();
			}
			catch
			{
			}

			return "N/A";
		}

	}
}
