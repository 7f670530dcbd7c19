using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
	/// <summary>Serves requests in an ASP.NET application domain over this folder: web.config and bin/.</summary>
	public class Host : MarshalByRefObject
	{
		public string Get(string query)
		{
			var writer = new StringWriter();
			HttpRuntime.ProcessRequest(new SimpleWorkerRequest("UID02212L.aspx", query, writer));
			return writer.ToString();
		}
	}

	/// <summary>Runs the screen through its web host, on a new database made from db/*.sql.</summary>
	public abstract class Screen
	{
		protected static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
		protected static readonly string DbPath = Path.Combine(Folder, "UID02212L.db");
		private static readonly Host WebHost = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Folder);

		protected Screen()
		{
			File.Delete(DbPath);
			Sql(string.Concat(Directory.GetFiles(Path.Combine(Folder, "db"), "*.sql").OrderBy(f => f).Select(File.ReadAllText)));
		}

		protected static void Sql(string sql)
		{
			using (var connection = new SqliteConnection("Data Source=" + DbPath))
			{
				connection.Open();
				using (var command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
			}
		}

		protected static object Scalar(string sql)
		{
			using (var connection = new SqliteConnection("Data Source=" + DbPath))
			{
				connection.Open();
				using (var command = new SqliteCommand(sql, connection)) return command.ExecuteScalar();
			}
		}

		/// <summary>One request to UID02212L.aspx with these values, as the demo user; returns the page.</summary>
		protected static string Open(string values)
		{
			return WebHost.Get("ZZLiveBlock=DEMO&" + values);
		}
	}
}
