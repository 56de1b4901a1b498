using System;
using System.Text.RegularExpressions;

namespace GraphicControls.Utils
{
	/// <summary>
	/// Checks of the addresses typed into the setup pages and dialogs.
	/// </summary>
	public static class StringValidator
	{
		private const string OCTET = @"(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])";
		private const string MASK_OCTET = @"(255|254|252|248|240|224|192|128|0)";

		private static readonly Regex m_ipAddress = new Regex(
			@"^" + OCTET + @"\." + OCTET + @"\." + OCTET + @"\." + OCTET + @"$");

		private static readonly Regex m_subnetMask = new Regex(
			@"^" + MASK_OCTET + @"\." + MASK_OCTET + @"\." + MASK_OCTET + @"\." + MASK_OCTET + @"$");

		private static readonly Regex m_eMailAddress = new Regex(
			@"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)*\.[A-Za-z]{2,}$");

		private static readonly Regex m_urlAddress = new Regex(
			@"^([A-Za-z][A-Za-z0-9+.\-]*://)?[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)+(:[0-9]{1,5})?(/\S*)?$");

		/// <summary>A dotted IPv4 address, each part 0 to 255.</summary>
		public static bool IsValidIpAddressRegEx(string _text)
		{
			return m_ipAddress.IsMatch(_text);
		}

		/// <summary>
		/// A dotted IPv4 subnet mask: its one bits come first, so 255.255.0.0 is valid and
		/// 255.0.255.0 is not.
		/// </summary>
		public static bool IsValidSubnetMaskRegEx(string _text)
		{
			if (!m_subnetMask.IsMatch(_text))
				return false;

			uint mask = 0;
			foreach (string part in _text.Split('.'))
				mask = (mask << 8) | uint.Parse(part);
			// Inverted, a valid mask is a run of low one bits: adding one leaves no common bit.
			uint host = ~mask;
			return (host & (host + 1)) == 0;
		}

		public static bool IsValidEMailAddressRegEx(string _text)
		{
			return m_eMailAddress.IsMatch(_text);
		}

		/// <summary>A host name with at least one dot, optionally with a scheme, port and path.</summary>
		public static bool IsValidURLAddressRegEx(string _text)
		{
			return m_urlAddress.IsMatch(_text);
		}
	}
}
