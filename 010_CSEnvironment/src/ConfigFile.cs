using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace CSEnvironment
{
	/// <summary>
	/// The client's own settings, kept in the program's folder: named values in Config.xml, and
	/// the password that guards starting the remote client in RemotePassword.dat (kept as a
	/// salted SHA-256 hash, never as the password itself).
	/// </summary>
	public static class ConfigFile
	{
		private const string CONFIG_FILE_NAME = "Config.xml";
		private const string PASSWORD_FILE_NAME = "RemotePassword.dat";
		private const int SALT_LENGTH = 16;

		private static readonly object m_lock = new object();

		private static string ConfigFilePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CONFIG_FILE_NAME); }
		}

		private static string PasswordFilePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PASSWORD_FILE_NAME); }
		}

		#region Settings

		/// <summary>
		/// The value stored under _key, or String.Empty when there is none.
		/// </summary>
		public static string GetConfigValue(string _key)
		{
			lock (m_lock)
			{
				XmlDocument doc = Load();
				XmlElement item = Find(doc, _key);
				return item == null ? String.Empty : item.GetAttribute("value");
			}
		}

		/// <summary>
		/// Stores _value under _key, replacing what was there, and saves the file.
		/// </summary>
		public static void SetConfigValue(string _key, string _value)
		{
			lock (m_lock)
			{
				XmlDocument doc = Load();
				XmlElement item = Find(doc, _key);
				if (item == null)
				{
					item = doc.CreateElement("add");
					item.SetAttribute("key", _key);
					doc.DocumentElement.AppendChild(item);
				}
				item.SetAttribute("value", _value);
				doc.Save(ConfigFilePath);
			}
		}

		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(ConfigFilePath))
				doc.Load(ConfigFilePath);
			else
				doc.AppendChild(doc.CreateElement("appSettings"));
			return doc;
		}

		private static XmlElement Find(XmlDocument _doc, string _key)
		{
			foreach (XmlNode node in _doc.DocumentElement.ChildNodes)
			{
				XmlElement item = node as XmlElement;
				if (item != null && item.Name == "add" && item.GetAttribute("key") == _key)
					return item;
			}
			return null;
		}

		#endregion

		#region Remote password

		public static bool IsExistPasswordFile()
		{
			return File.Exists(PasswordFilePath);
		}

		/// <summary>
		/// Replaces the remote password with _password.
		/// </summary>
		public static void WriteRemotePasswordFile(string _password)
		{
			byte[] salt = new byte[SALT_LENGTH];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
				rng.GetBytes(salt);

			File.WriteAllText(PasswordFilePath, Convert.ToBase64String(salt) + "\n" + Hash(salt, _password));
		}

		/// <summary>
		/// True when _password is the stored remote password; false when it differs or when no
		/// password has been set.
		/// </summary>
		public static bool CheckPassword(string _password)
		{
			if (!IsExistPasswordFile())
				return false;

			string[] lines = File.ReadAllText(PasswordFilePath).Split('\n');
			if (lines.Length < 2)
				return false;

			byte[] salt = Convert.FromBase64String(lines[0].Trim());
			return Hash(salt, _password) == lines[1].Trim();
		}

		private static string Hash(byte[] _salt, string _password)
		{
			byte[] text = Encoding.UTF8.GetBytes(_password);
			byte[] data = new byte[_salt.Length + text.Length];
			Buffer.BlockCopy(_salt, 0, data, 0, _salt.Length);
			Buffer.BlockCopy(text, 0, data, _salt.Length, text.Length);

			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(data));
		}

		#endregion
	}
}
