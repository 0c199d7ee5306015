/*
 * Routes app uploads by para: OrderMain first inserts an order row, then each accepted para goes
 * to Db.Trace with the app name; any other para fails.
 */
namespace WcfFrimsLibrary.orderscan
{
    // 訂製 MS 訂單掃描建檔
    public class ScanDataPro
    {
        // para: OrderMain 以 單號^母單號 建檔；EWSRequest/Pickup/Delivery 記錄軌跡
        public Result UploadData(string app, string para, string data)
        {
            switch (para)
            {
                case "OrderMain":
                    return Db.Try(() =>
                    {
                        // data needs at least two caret fields, so P1^R1 stores order P1 under
                        // parent R1.
                        string[] f = data.Split('^');
                        Db.Execute("insert into pro (pro_no, reference, app) values (@p0, @p1, @p2)", f[0], f[1], app);
                        return Db.Trace(app, para, null, data, true);
                    });
                case "EWSRequest":
                case "Pickup":
                case "Delivery":
                    return Db.Trace(app, para, null, data, true);
                default:
                    return Db.Fail("不支援的 para " + para);
            }
        }
    }
}
