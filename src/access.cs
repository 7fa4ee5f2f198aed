/*
 * Runs SQL on the SQLite database of the shop connection string: GreatDs returns rows as a DataSet
 * and DoSql runs statements that return no rows, each call opening and disposing its own
 * connection.
 */
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

/// <summary>
/// 数据访问类：原为 Access 数据库，这里打开 web.config 里 shop 连接串所指的 SQLite 数据库。
/// </summary>
public class access
{
    /// <summary>
    /// Read once, on first use of the class, and shared by every call.
    /// </summary>
    private static readonly string connstr = ConfigurationManager.ConnectionStrings["shop"].ConnectionString;

    public static DataSet GreatDs(string sql)
    {
        // Access 的 select top N ... 在 SQLite 里是 select ... limit N
        Match top = Regex.Match(sql, @"^select top (\d+) ", RegexOptions.IgnoreCase);
        if (top.Success)
        {
            // Example: "select top 5 * from T order by id" becomes "select * from T order by id
            // limit 5"; only a match at the very start is rewritten.
            sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
        }
        DataSet ds = new DataSet();
        using (SqliteConnection conn = new SqliteConnection(connstr))
        using (SqliteCommand cmd = new SqliteCommand(sql, conn))
        {
            SqliteDataAdapter da = new SqliteDataAdapter(cmd);
            // integer 列按 Access 的自动编号交给调用者 Int32
            da.FillSchema(ds, SchemaType.Source);
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                if (col.DataType == typeof(long))
                {
                    // A column's type can be changed only while the table has no rows, so this
                    // loop must run after FillSchema and before Fill.
                    col.DataType = typeof(int);
                }
            }
            da.Fill(ds);
        }
        return ds;
    }

    public static void DoSql(string sql)
    {
        using (SqliteConnection conn = new SqliteConnection(connstr))
        {
            conn.Open();
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
