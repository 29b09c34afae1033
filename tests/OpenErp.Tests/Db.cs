using System.Data.Odbc;

namespace OpenErp.Tests
{
    /// <summary>Loads test rows into the database stand-in through the ERP DSN.</summary>
    public static class Db
    {
        public static void Exec(params string[] statements)
        {
            using (var conn = new OdbcConnection(Common.ConfigManage.GetErpDsn()))
            {
                conn.Open();
                foreach (string sql in statements)
                {
                    using (var cmd = new OdbcCommand(sql, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>The number the count query returns, read through the CRM DSN.</summary>
        public static int Count(string sql)
        {
            using (var conn = new OdbcConnection(Common.ConfigManage.GetCrmDsn()))
            using (var cmd = new OdbcCommand(sql, conn))
            {
                conn.Open();
                return System.Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }
}

namespace OpenErp.Tests
{
    /// <summary>Switches an application setting for the length of a test, then puts it and the config file back.</summary>
    public static class Settings
    {
        public static void With(string key, string value, System.Action body)
        {
            string file = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            string saved = System.IO.File.ReadAllText(file);
            string old = Common.ConfigManage.GetWebSiteConfigByAppKey(key);
            Common.ConfigManage.SetWebSiteConfigByAppKey(key, value);
            try
            {
                body();
            }
            finally
            {
                Common.ConfigManage.SetWebSiteConfigByAppKey(key, old);
                System.IO.File.WriteAllText(file, saved);
            }
        }
    }
}
