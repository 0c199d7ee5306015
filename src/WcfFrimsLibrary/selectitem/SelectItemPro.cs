/*
 * Lists code and name of one item kind; a null para becomes empty, and strpos with an empty needle
 * returns 1, so every item matches.
 */
namespace WcfFrimsLibrary.selectitem
{
    // 選項清單
    public class SelectItemPro
    {
        // data 為選項類別；para 有值時只取名稱含 para 者
        public Result GetSelectItemData(string data, string para)
        {
            return Db.Lines(null, "select code, name from item where kind = @p0 and strpos(name, @p1) > 0 order by code", data, para ?? "");
        }
    }
}
