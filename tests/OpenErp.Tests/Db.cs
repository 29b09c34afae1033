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
    }
}
