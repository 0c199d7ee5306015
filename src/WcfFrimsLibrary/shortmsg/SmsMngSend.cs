/*
 * Queues a new message through Process.AddSmsRecord, or marks an existing message unsent again so
 * polling phones pick it up once more.
 */
namespace WcfFrimsLibrary.shortmsg
{
    // 發送或重送簡訊
    public class SmsMngSend
    {
        // para: Send 將 code^tid^info 排入佇列；Resend 將簡訊 id data 改回未發送
        public Result Process(string data, string para)
        {
            return Db.Try(() =>
            {
                switch (para)
                {
                    case "Send":
                        // Send needs three caret fields such as dev^tel^text; len is passed as
                        // null, and a missing field throws IndexOutOfRangeException.
                        string[] f = data.Split('^');
                        return new WcfFrimsLibrary.Process().AddSmsRecord(f[0], f[1], f[2], null);
                    case "Resend":
                        return Db.Execute("update sms set sent = false where id = @p0", int.Parse(data)) == 0
                            ? Db.Fail("查無此簡訊 " + data) : new Result();
                    default:
                        return Db.Fail("不支援的 para " + para);
                }
            });
        }
    }
}
