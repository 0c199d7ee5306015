/*
 * Passes iPad uploads to Db.Trace under para Device with a false flag.
 */
namespace WcfFrimsLibrary.devicedata
{
    // iPad 回檔
    public class DataProcess
    {
        public Result UploadData(string CellNo, string data)
        {
            return Db.Trace(null, "Device", CellNo, data, false);
        }
    }
}
