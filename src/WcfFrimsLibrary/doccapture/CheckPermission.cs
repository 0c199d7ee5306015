/*
 * Splits usr^pswd and checks the pair with Db.Account; input without a caret throws
 * IndexOutOfRangeException at f[1].
 */
namespace WcfFrimsLibrary.doccapture
{
    // 驗證功能菜單
    public class CheckPermission
    {
        // data: usr^pswd
        public Result Check(string data)
        {
            return Db.Try(() =>
            {
                string[] f = data.Split('^');
                return Db.Account(f[0], f[1]);
            });
        }
    }
}
