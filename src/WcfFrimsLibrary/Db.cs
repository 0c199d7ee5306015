/*
 * Wraps PostgreSQL access through Npgsql and the service rules built on it. Each Query or Execute
 * opens its own connection from the "Frims" connection string, binds positional arguments as @p0,
 * @p1 and so on, and closes the connection when done. Lines and Try turn query rows into Result
 * objects, joining each row's columns with ^ and turning any thrown exception into a failed Result
 * carrying its message. Items, Account and Trace are built on these: a device check before an
 * option list, a password check against crypt hashes, and a scan record that may first update an
 * order's status. No connection or transaction is shared between calls, so Trace's update and
 * insert are committed separately.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace WcfFrimsLibrary
{
    // 資料庫存取及共用規則 (設備檢查、選項清單、帳號檢查、掃描軌跡)
    internal static class Db
    {
        #region 資料庫存取
        // 參數依序為 @p0, @p1 ...
        static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        static NpgsqlConnection Open()
        {
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Frims"].ConnectionString);
            conn.Open();
            return conn;
        }

        internal static List<object[]> Query(string sql, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            using (NpgsqlConnection conn = Open())
            using (NpgsqlDataReader reader = Command(conn, sql, args).ExecuteReader())
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    // GetValues copies every column of the current row, and database nulls arrive
                    // as DBNull. Convert.ToString later renders these as empty strings, which
                    // gives the runs of ^^ seen in the results.
                    reader.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }

        // 傳回異動筆數
        internal static int Execute(string sql, params object[] args)
        {
            using (NpgsqlConnection conn = Open())
                return Command(conn, sql, args).ExecuteNonQuery();
        }
        #endregion

        #region 結果
        internal static Result Fail(string message)
        {
            return new Result { Status = false, Message = message };
        }

        // 執行作業，例外 (資料庫、數字或格式錯誤) 轉為失敗結果
        internal static Result Try(Func<Result> body)
        {
            try
            {
                return body();
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
        }

        // 每列一行，各欄以 ^ 串接；none 不為 null 時，查無資料即失敗
        internal static Result Lines(string none, string sql, params object[] args)
        {
            return Try(() =>
            {
                Result result = new Result();
                foreach (object[] row in Query(sql, args))
                    result.Detail.Add(string.Join("^", row.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
                // With none null, for example in Items, an empty result still succeeds with an
                // empty Detail. With a message, for example in Account, zero rows become a failure
                // carrying that message.
                return none != null && result.Detail.Count == 0 ? Fail(none) : result;
            });
        }
        #endregion

        #region 共用規則
        // 設備檢查後，取得某類選項 code^name；column 為 pin 或 cellno
        internal static Result Items(string column, string value, string kind)
        {
            // Only value and kind are bound as parameters, while column is spliced into the SQL
            // text. The inner Lines call has its own Try, so its failures also come back as a
            // Result.
            return Try(() => Query("select 1 from device where " + column + " = @p0", value).Count == 0
                ? Fail("未登錄的設備 " + value)
                : Lines(null, "select code, name from item where kind = @p0 order by code", kind));
        }

        // 帳號檢查：Detail[0] 為該使用者可用的功能 (menus)；pswd 欄存 crypt 雜湊 (pgcrypto)
        internal static Result Account(string usr, string pswd)
        {
            // crypt(@p1, pswd) reuses the stored hash as its salt, so it reproduces the stored
            // value only for the right password. A wrong password or an unknown usr returns no row
            // and the failure message.
            return Lines("帳號或密碼錯誤", "select menus from users where usr = @p0 and pswd = crypt(@p1, pswd)", usr, pswd);
        }

        // 掃描軌跡：記錄 scan，單號為 data 的第一欄；有此單時其狀態改為 para，order 為 true 時必須有此單
        internal static Result Trace(string app, string para, string cellno, string data, bool order)
        {
            return Try(() =>
            {
                // Null data is treated as empty, which gives an empty order number; "W1^M1" gives
                // "W1".
                string proNo = (data ?? "").Split('^')[0];
                // The update runs before the insert. When no order row matches and order is true,
                // no scan is written; when order is false, the scan is recorded anyway.
                if (Execute("update pro set status = @p0 where pro_no = @p1", para, proNo) == 0 && order)
                    return Fail("查無此單號 " + proNo);
                Execute("insert into scan (app, para, cellno, pro_no, data) values (@p0, @p1, @p2, @p3, @p4)", app, para, cellno, proNo, data);
                return new Result();
            });
        }
        #endregion
    }
}
