using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Ixlelin.UserPanel;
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

		/// <summary>A post from the page of zone Z1, as its buttons send it.</summary>
		protected static string Job(string values)
		{
			return Open("IsPostBack=Y&ZZPanel.UID02212J.XPN_WCZ_CODE=Z1&" + values);
		}

		/// <summary>The value of the page's input of that name.</summary>
		protected static string Field(string page, string name)
		{
			return HttpUtility.HtmlDecode(Regex.Match(page, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"").Groups[1].Value);
		}

		protected static string Sign(string page)
		{
			return Field(page, "Txt_PNSIGNM_PN_SIGN_CODE");
		}

		/// <summary>The PK_DATA of a sign record.</summary>
		protected static string Key(string zone, string sign)
		{
			UID02212LE objEntity = new UID02212LE();
			objEntity.PN_WCZ_CODE = zone;
			objEntity.PN_SIGN_CODE = sign;
			return objEntity.PK_DATA;
		}
	}
}
