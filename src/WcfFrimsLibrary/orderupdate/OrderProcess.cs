/*
 * Adds, updates or deletes one order row chosen by method, and reports failure when no row was
 * affected.
 */
namespace WcfFrimsLibrary.orderupdate
{
    // 訂單資料維護
    public class OrderProcess
    {
        // method: Add 新增單號 data1 (母單號 data2，狀態 para)、Update 更新母單號及狀態、Delete 刪除
        public Result UploadData(string app, string para, string method, string data1, string data2)
        {
            return Db.Try(() =>
            {
                int count;
                switch (method)
                {
                    case "Add":
                        // For Add the parent number comes from data2 and the status from para.
                        count = Db.Execute("insert into pro (pro_no, reference, app, status) values (@p0, @p1, @p2, @p3)", data1, data2, app, para);
                        break;
                    case "Update":
                        count = Db.Execute("update pro set reference = @p1, status = @p2 where pro_no = @p0", data1, data2, para);
                        break;
                    case "Delete":
                        count = Db.Execute("delete from pro where pro_no = @p0", data1);
                        break;
                    default:
                        return Db.Fail("不支援的 method " + method);
                }
                // The count from Execute is compared with zero, so an Update or Delete of a
                // missing order number fails with that number in the message.
                return count == 0 ? Db.Fail("查無此單號 " + data1) : new Result();
            });
        }
    }
}
