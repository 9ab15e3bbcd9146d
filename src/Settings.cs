using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DorviVex.Mobile
	{
	/// <summary>
	/// This is the Settings static class that can be used in your Core solution or in any
	/// of your client applications. All settings are laid out the same exact way with getters
	/// and setters. 
	/// </summary>
	public static class Settings
		{
		/// <summary>
		/// Read on every access, so each call goes to the platform settings store of
		/// CrossSettings.Current.
		/// </summary>
		public static ISettings AppSettings {
			get {
				return CrossSettings.Current;
				}
			}

		// METHODS:
		public static string ReadString(string name, string defVal)
			{
			// defVal is returned when no value has been stored under name.
			return AppSettings.GetValueOrDefault (name, defVal);
			}

		public static void WriteString(string name, string value)
			{
			AppSettings.AddOrUpdateValue (name, value);
			}
		}
	}
