using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ForIT.Cloud.REST;

namespace DorviVex.Mobile
	{
	/// <summary>
	/// The session that every screen shares: the cloud client, the signed-in user, the station and
	/// database (kept on the client and saved in Settings, so a restart keeps them) and the report
	/// period, today unless SelectDateActivity picks another.
	/// </summary>
	public static class App
		{
		public static SyvaBexCloudClient Client { get; } = new SyvaBexCloudClient ();

		/// <summary>
		/// Empty until a sign-in succeeds.
		/// </summary>
		public static string UserName { get; private set; } = "";
		public static DateTime StartDate { get; private set; } = Utils.StartOfDay (DateTime.Now);
		public static DateTime EndDate { get; private set; } = Utils.EndOfDay (DateTime.Now);

		public static string CurrentDatePeriodStr => $"{StartDate:dd.MM.yyyy} - {EndDate:dd.MM.yyyy}";

		public static string CurrentStation
			{
			get { return Client.CurrentStation; }
			set
				{
				Client.CurrentStation = value;
				Settings.WriteString ("Station", value);
				}
			}

		public static string CurrentDatabase
			{
			get { return Client.CurrentDatabase; }
			set
				{
				Client.CurrentDatabase = value;
				Settings.WriteString ("Database", value);
				}
			}

		public static string CurrentStationDescr
			{
			get { return Settings.ReadString ("StationDescr", ""); }
			set { Settings.WriteString ("StationDescr", value); }
			}

		public static void SetPeriod (DateTime start, DateTime end)
			{
			StartDate = start;
			EndDate = end;
			}

		/// <summary>
		/// Restores the saved station and database and signs in with the pair that the last
		/// successful Login saved; without one, or with one the server refuses, nobody is signed in.
		/// </summary>
		public static void Auth ()
			{
			Client.CurrentStation = Settings.ReadString ("Station", "");
			Client.CurrentDatabase = Settings.ReadString ("Database", "");
			UserName = "";
			Login (Settings.ReadString ("User", ""), Settings.ReadString ("Password", ""));
			}

		/// <summary>
		/// Signs in through the client and saves the pair for Auth; a refused pair changes nothing.
		/// </summary>
		public static bool Login (string user, string password)
			{
			if (!Client.Login (user, password))
				return false;
			UserName = user;
			Settings.WriteString ("User", user);
			Settings.WriteString ("Password", password);
			return true;
			}

		public static bool ValidateDatabase (string station, string database) => Client.GetDatabases (station).Contains (database);

		public static string SelectFirstDatabase (string station) => Client.GetDatabases (station).FirstOrDefault () ?? "";

		public static CloudFunction[] GetVisibleFunctions () => Client.GetVisibleFunctions ();

		/// <summary>
		/// Calls a report function with the period as "start" and "end", plus paramName when one is given.
		/// </summary>
		public static Table CallFunction (string name, out string error, string paramName = "", string paramValue = "")
			{
			var parameters = new Dictionary<string, string> {
				["start"] = StartDate.ToString ("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
				["end"] = EndDate.ToString ("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
				};
			if (!string.IsNullOrEmpty (paramName))
				parameters[paramName] = paramValue;
			return Client.CallFunction (name, parameters, out error);
			}

		/// <summary>
		/// The rows of a report function for the period; a failed call throws with its error.
		/// </summary>
		static Row[] Rows (string functionName)
			{
			Table table = CallFunction (functionName, out string error);
			if (table == null || !table.IsValid)
				throw new InvalidOperationException (error);
			return table.Rows;
			}

		static decimal Total (IEnumerable<Row> rows, string column = "TotalDocument") => rows.Sum (r => Convert.ToDecimal (r[column].Value));

		static IEnumerable<Row> Where (IEnumerable<Row> rows, string column, string value) => rows.Where (r => (string)r[column].Value == value);

		public static string VanzariBonuriFiscale () => Total (Rows ("BonuriFiscale")).ToString ("N2");

		public static string VanzariFacturi () => Total (Rows ("Facturi")).ToString ("N2");

		public static string MeseDeschiseSum () => Total (Rows ("MeseDeschise")).ToString ("N2");

		public static string VanzariAsteptare () => Total (Rows ("BonuriAsteptare")).ToString ("N2");

		public static void VanzariModPlata (out string numerar, out string tichete, out string card)
			{
			Row[] rows = Rows ("VBF_ModPlata_Perioada");
			numerar = Total (Where (rows, "ModPlata", "Numerar"), "Total").ToString ("N2");
			tichete = Total (Where (rows, "ModPlata", "Tichete"), "Total").ToString ("N2");
			card = Total (Where (rows, "ModPlata", "Card"), "Total").ToString ("N2");
			}

		public static void Incasari (out string total, out string numerar, out string alta) =>
			CashAndOther ("Incasari_Perioada_Sumar", "TipIncasare", out total, out numerar, out alta);

		public static void Plati (out string total, out string numerar, out string alta) =>
			CashAndOther ("Plati_Perioada_Sumar", "TipPlata", out total, out numerar, out alta);

		/// <summary>
		/// The total of a payments report, its "Numerar" part and the rest.
		/// </summary>
		static void CashAndOther (string functionName, string typeColumn, out string total, out string numerar, out string alta)
			{
			Row[] rows = Rows (functionName);
			decimal all = Total (rows), cash = Total (Where (rows, typeColumn, "Numerar"));
			total = all.ToString ("N2");
			numerar = cash.ToString ("N2");
			alta = (all - cash).ToString ("N2");
			}
		}
	}
