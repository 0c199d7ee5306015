/*
 * Base class for tests that use the database. Its constructor wipes and reseeds the tables before
 * each test, and its helpers run raw SQL and check successful Results. Parallel runs are turned
 * off because every test shares the one database.
 */
using System.Configuration;
using System.IO;
using Npgsql;
using WcfFrims;
using WcfFrimsLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WcfFrims.Tests
{
    // 每個測試前清空資料表，放入一個帳號、一台設備及各類選項
    public abstract class DbTest
    {
        protected readonly IService1 svc = new Service1();

        protected DbTest()
        {
            // RESTART IDENTITY resets the serial columns, so new ids start again at 1. The SMS
            // tests depend on this when they expect "1", "2", and so on.
            Sql(@"truncate users, device, item, pro, scan, sms, upfile restart identity;
                insert into users values ('amy', crypt('secret', gen_salt('bf')), null, 'Scan^Weight');
                insert into device values ('P01', 'C01', 'PDA one', 'Taipei');
                insert into item values ('OrdExtrSvc', 'E1', 'Lift'), ('DailyLog', 'D1', 'Open'), ('OrdSubmit', 'S1', 'Submit'),
                    ('MockupExtrSvc', 'M1', 'Mount'), ('Inspection', 'I1', 'Seal'), ('Para', 'X1', 'Wait'), ('Color', 'C1', 'Red wine'), ('Color', 'C2', 'Beer');");
            // Creates the upload folder before any test saves files into it.
            Directory.CreateDirectory(ConfigurationManager.AppSettings["UploadPath"]);
        }

        protected static object Sql(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Frims"].ConnectionString))
            {
                conn.Open();
                return new NpgsqlCommand(sql, conn).ExecuteScalar();
            }
        }

        protected static void Ok(Result result, params string[] detail)
        {
            Assert.True(result.Status, result.Message);
            // Detail must match exactly, order included. A call with no detail arguments expects
            // an empty Detail.
            Assert.Equal(detail, result.Detail);
        }
    }
}
