/*
 * Updates weight, document count and oversize flag of one order from the caret fields, then passes
 * the upload to Db.Trace under para Weight.
 */
using System.Globalization;

namespace WcfFrimsLibrary.weight
{
    // 客戶碼讀取重量
    public class WtPro
    {
        // data: 提貨單號^重量^單據數量^超重/超大件標志
        public Result UploadWtData(string cellno, string data)
        {
            return Db.Try(() =>
            {
                string[] f = data.Split('^');
                // Invariant parsing reads 3.5 as three and a half whatever the locale; fewer than
                // four fields throws IndexOutOfRangeException.
                Db.Execute("update pro set weight = @p1, num_doc = @p2, flag = @p3 where pro_no = @p0",
                    f[0], decimal.Parse(f[1], CultureInfo.InvariantCulture), int.Parse(f[2]), f[3]);
                return Db.Trace(null, "Weight", cellno, data, true);
            });
        }
    }
}
