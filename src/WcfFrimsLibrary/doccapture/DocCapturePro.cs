/*
 * Records a document count or actual weight for an order number, then passes the upload to
 * Db.Trace with the type as para.
 */
using System.Globalization;

namespace WcfFrimsLibrary.doccapture
{
    // 中繼輸出單作業
    public class DocCapturePro
    {
        // type: numDoc 單據數量 / actualWeight 實際重量，值為 unit；data 為單號
        public Result UploadData(string cellno, string type, string unit, string note, string data)
        {
            return Db.Try(() =>
            {
                // Weight is parsed with invariant culture, so 12.5 reads with a dot whatever the
                // server locale; an unmatched order number still reaches Db.Trace because the row
                // count is ignored.
                if (type == "numDoc")
                    Db.Execute("update pro set num_doc = @p1, note = @p2 where pro_no = @p0", data, int.Parse(unit), note);
                else if (type == "actualWeight")
                    Db.Execute("update pro set weight = @p1, note = @p2 where pro_no = @p0", data, decimal.Parse(unit, CultureInfo.InvariantCulture), note);
                else
                    return Db.Fail("不支援的 type " + type);
                return Db.Trace(null, type, cellno, data, true);
            });
        }
    }
}
