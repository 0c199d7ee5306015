/*
 * Looks up orders by child or parent number, creates mockup orders, and passes mockup, get-order
 * and delete uploads to Db.Trace. Inserts and deletes on pro run before the trace call, and a
 * delete is traced only when a row was removed.
 */
namespace WcfFrimsLibrary.podinfo
{
    // 單號資料、模擬訂單及物流上傳
    public class ProInfoProcess
    {
        // para: MailNo (子單號) 或 Reference (母單號)；pro_no^reference^app^status^weight^num_doc^flag^note
        public Result GetProInfo(string para, string data)
        {
            // The para check comes first because para picks the column name spliced into the SQL
            // text; only these two values reach it.
            if (para != "MailNo" && para != "Reference")
                return Db.Fail("不支援的 para " + para);
            return Db.Lines("查無資料 " + data, "select pro_no, reference, app, status, weight, num_doc, flag, note from pro where "
                + (para == "MailNo" ? "pro_no" : "reference") + " = @p0 order by pro_no", data);
        }

        // 模擬訂單建檔：狀態 Mockup，備註 extra
        public Result UploadMockup(string CellNo, string data, string extra)
        {
            return Db.Try(() =>
            {
                // Only pro_no and note are given; the insert runs before the trace call.
                Db.Execute("insert into pro (pro_no, note) values (@p0, @p1)", data, extra);
                return Db.Trace(null, "Mockup", CellNo, data, true);
            });
        }

        public Result UploadMockupExtrSvcData(string CellNo, string data)
        {
            return Db.Trace(null, "MockupExtrSvc", CellNo, data, true);
        }

        public Result UploadGetOrderData(string CellNo, string data)
        {
            return Db.Trace(null, "GetOrder", CellNo, data, true);
        }

        // 物流刪單
        public Result UploadDeleteOrder(string CellNo, string data)
        {
            return Db.Try(() => Db.Execute("delete from pro where pro_no = @p0", data) == 0
                ? Db.Fail("查無此單號 " + data)
                : Db.Trace(null, "Delete", CellNo, data, false));
        }
    }
}
