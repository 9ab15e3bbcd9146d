// Stand-in for the maker's cloud client library and its server (neither can be had here): it does
// the server's work in-process on SQLite. The data folder (DORVIVEX_DATA, else Sample/ beside the
// app) holds cloud.sql (users, stations, the extra reports) and a folder a station with one SQL
// file a database, all of them INSERTs into the tables of Schema/. Functions/ holds one SQL file a
// report function, run on a fresh in-memory copy of the chosen database with the call's parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace ForIT.Cloud.REST
	{
	public class CloudStation
		{
		public string Station { get; set; }
		public string Description { get; set; }
		}

	public class CloudFunction
		{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		}

	public class SyvaBexCloudClient
		{
		static string Folder => AppDomain.CurrentDomain.BaseDirectory;
		static string DataFolder => Environment.GetEnvironmentVariable ("DORVIVEX_DATA") ?? Path.Combine (Folder, "Sample");
		string user;

		public string CurrentStation { get; set; } = "";
		public string CurrentDatabase { get; set; } = "";

		static Table Query (string sql, Dictionary<string, string> parameters, params string[] scripts)
			{
			using (var connection = new SqliteConnection ("Data Source=:memory:"))
				{
				connection.Open ();
				SqliteCommand command = connection.CreateCommand ();
				command.CommandText = string.Join (";\n", scripts.Select (File.ReadAllText));
				command.ExecuteNonQuery ();
				command.CommandText = sql;
				foreach (var parameter in parameters ?? new Dictionary<string, string> ())
					command.Parameters.AddWithValue ("@" + parameter.Key, parameter.Value);
				using (SqliteDataReader reader = command.ExecuteReader ())
					return new Table (reader);
				}
			}

		static Row[] Server (string sql, Dictionary<string, string> parameters = null) =>
			Query (sql, parameters, Path.Combine (Folder, "Schema", "server.sql"), Path.Combine (DataFolder, "cloud.sql")).Rows;

		void CheckSignedIn ()
			{
			if (user == null)
				throw new InvalidOperationException ("Utilizatorul nu este autentificat");
			}

		public bool Login (string user, string password)
			{
			bool valid = Server ("SELECT 1 FROM Users WHERE Name = @user AND Password = @password",
				new Dictionary<string, string> { ["user"] = user, ["password"] = password }).Length > 0;
			if (valid)
				this.user = user;
			return valid;
			}

		public CloudStation[] GetStations ()
			{
			CheckSignedIn ();
			return Server ("SELECT Station, Description FROM Stations ORDER BY Station").Select (r =>
				new CloudStation { Station = (string)r["Station"].Value, Description = (string)r["Description"].Value }).ToArray ();
			}

		public bool IsStationOnline (string station) =>
			Server ("SELECT 1 FROM Stations WHERE Station = @station AND Online", new Dictionary<string, string> { ["station"] = station }).Length > 0;

		/// <summary>
		/// The databases of a station: the SQL files in its folder, by name.
		/// </summary>
		public string[] GetDatabases (string station)
			{
			CheckSignedIn ();
			string folder = Path.Combine (DataFolder, station);
			return Directory.Exists (folder) ? Directory.GetFiles (folder, "*.sql").Select (Path.GetFileNameWithoutExtension).OrderBy (n => n).ToArray () : new string[0];
			}

		public CloudFunction[] GetVisibleFunctions ()
			{
			CheckSignedIn ();
			return Server ("SELECT Name, DisplayName FROM Functions ORDER BY DisplayName").Select (r =>
				new CloudFunction { Name = (string)r["Name"].Value, DisplayName = (string)r["DisplayName"].Value }).ToArray ();
			}

		/// <summary>
		/// Runs a report function on the current station's current database. On any failure it
		/// returns a table that is not valid, with the reason in error.
		/// </summary>
		public Table CallFunction (string name, Dictionary<string, string> parameters, out string error)
			{
			try
				{
				CheckSignedIn ();
				if (!IsStationOnline (CurrentStation))
					throw new InvalidOperationException ($"Statia {CurrentStation} nu este online");
				error = "";
				return Query (File.ReadAllText (Path.Combine (Folder, "Functions", name + ".sql")), parameters,
					Path.Combine (Folder, "Schema", "station.sql"), Path.Combine (DataFolder, CurrentStation, CurrentDatabase + ".sql"));
				}
			catch (Exception e)
				{
				error = e.Message;
				return new Table ();
				}
			}
		}

	public class Column
		{
		public string Name { get; internal set; }

		/// <summary>
		/// "int", "decimal", "datetime", "bool", or "text" for anything else.
		/// </summary>
		public string Type { get; internal set; }
		}

	public class Cell
		{
		public object Value { get; internal set; }

		public object GetValue () => Value;

		public string FormatValue (string format) =>
			Value is IFormattable value && !string.IsNullOrEmpty (format) ? value.ToString (format, null) : Value?.ToString () ?? "";
		}

	public class Row
		{
		internal readonly Dictionary<string, Cell> Cells = new Dictionary<string, Cell> ();

		public Cell this[string columnName] => Cells[columnName];
		}

	/// <summary>
	/// A function's result. A column's type comes from its declared SQL type, or for a computed
	/// column from its first value (INTEGER, REAL, TEXT); with no rows it is text. Every value is
	/// converted to its column's type.
	/// </summary>
	public class Table
		{
		public bool IsValid { get; }
		public Column[] Columns { get; } = new Column[0];
		public string[] ColumnNames => Columns.Select (c => c.Name).ToArray ();
		public Row[] Rows { get; } = new Row[0];

		public Table ()
			{
			}

		internal Table (SqliteDataReader reader)
			{
			string[] types = null;
			var values = new List<object[]> ();
			while (reader.Read ())
				{
				types = types ?? Enumerable.Range (0, reader.FieldCount).Select (i => TypeOf (reader.GetDataTypeName (i))).ToArray ();
				var row = new object[reader.FieldCount];
				reader.GetValues (row);
				values.Add (row);
				}
			Columns = Enumerable.Range (0, reader.FieldCount).Select (i => new Column { Name = reader.GetName (i), Type = types?[i] ?? "text" }).ToArray ();
			Rows = values.Select (v => {
				var row = new Row ();
				for (int i = 0; i < v.Length; i++)
					row.Cells[Columns[i].Name] = new Cell { Value = Convert (v[i], Columns[i].Type) };
				return row;
				}).ToArray ();
			IsValid = true;
			}

		static string TypeOf (string sqlType)
			{
			sqlType = sqlType.ToUpperInvariant ();
			return sqlType.Contains ("BOOL") ? "bool" : sqlType.Contains ("DATE") ? "datetime" : sqlType.Contains ("INT") ? "int"
				: sqlType.Contains ("DEC") || sqlType.Contains ("NUM") || sqlType == "REAL" ? "decimal" : "text";
			}

		static object Convert (object value, string type)
			{
			if (value is DBNull)
				return null;
			switch (type)
				{
				case "int": return System.Convert.ToInt32 (value);
				case "decimal": return System.Convert.ToDecimal (value, CultureInfo.InvariantCulture);
				case "datetime": return System.Convert.ToDateTime (value, CultureInfo.InvariantCulture);
				case "bool": return System.Convert.ToBoolean (value);
				default: return System.Convert.ToString (value, CultureInfo.InvariantCulture);
				}
			}

		public Column GetColumnByName (string name) => Columns.FirstOrDefault (c => c.Name == name);
		}
	}
