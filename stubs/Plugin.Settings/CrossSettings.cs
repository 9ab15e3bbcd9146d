// Stand-in for Xam.Plugins.Settings (not served here): the phone's preferences, kept as
// name=value lines in settings.txt of the data folder (DORVIVEX_DATA, else Sample/ beside the app).
using System;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
	{
	public interface ISettings
		{
		string GetValueOrDefault (string key, string defaultValue);
		bool AddOrUpdateValue (string key, string value);
		}
	}

namespace Plugin.Settings
	{
	public static class CrossSettings
		{
		public static ISettings Current { get; } = new FileSettings ();

		class FileSettings : ISettings
			{
			static string FileName => Path.Combine (Environment.GetEnvironmentVariable ("DORVIVEX_DATA")
				?? Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "Sample"), "settings.txt");

			static string[] Lines => File.Exists (FileName) ? File.ReadAllLines (FileName) : new string[0];

			public string GetValueOrDefault (string key, string defaultValue) =>
				Lines.Where (l => l.StartsWith (key + "=")).Select (l => l.Substring (key.Length + 1)).DefaultIfEmpty (defaultValue).Last ();

			public bool AddOrUpdateValue (string key, string value)
				{
				File.WriteAllLines (FileName, Lines.Where (l => !l.StartsWith (key + "=")).Concat (new[] { $"{key}={value}" }));
				return true;
				}
			}
		}
	}
