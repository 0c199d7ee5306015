/*
 * Lists every scan row for one order number in id order, with the creation time formatted to the
 * second.
 */
namespace WcfFrimsLibrary.cfpod
{
    // 單號的掃描軌跡
    public class CfTntPro
    {
        // 舊的先：yyyy-MM-dd HH:mm:ss^para^cellno^data
        public Result GetTnt(string CellNo, string ProNo)
        {
            return Db.Lines("查無軌跡 " + ProNo, "select to_char(created, 'YYYY-MM-DD HH24:MI:SS'), para, cellno, data from scan where pro_no = @p0 order by id", ProNo);
        }
    }
}
