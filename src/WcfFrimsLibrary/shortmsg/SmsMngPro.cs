/*
 * Lists messages for one phone in id order; a null or empty para matches every device code.
 */
namespace WcfFrimsLibrary.shortmsg
{
    // 簡訊查詢
    public class SmsMngPro
    {
        // 發給電話 data 的簡訊 id^code^info^sent；para 有值時只取該設備的
        public Result GetSmsMng(string data, string para)
        {
            return Db.Lines(null, "select id, code, info, sent from sms where tid = @p0 and (@p1 = '' or code = @p1) order by id", data, para ?? "");
        }
    }
}
