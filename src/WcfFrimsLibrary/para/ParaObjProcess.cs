/*
 * Returns Para items for a cell number through Db.Items.
 */
namespace WcfFrimsLibrary.para
{
    // 網點的參數項目
    public class ParaObjProcess
    {
        public Result GetParaData(string CellNo)
        {
            return Db.Items("cellno", CellNo, "Para");
        }
    }
}
