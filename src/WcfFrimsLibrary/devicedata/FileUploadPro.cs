/*
 * Lets devices sync files per cell number and type: a device sends its file names and gets back
 * those not yet stored, then uploads each file, which is inserted or overwrites the stored data.
 * The two notice methods list the newest stored files for a cell number, with or without data,
 * through the shared Files helper.
 */
using System.Linq;

namespace WcfFrimsLibrary.devicedata
{
    // 檔案上傳
    public class FileUploadPro
    {
        // data: fname^fname^...；傳回尚未存檔的檔名
        public Result UploadFileList(string cellno, string type, string data)
        {
            return Db.Try(() =>
            {
                Result result = new Result();
                // Except also drops duplicate names, so a^b^a with b already stored returns just
                // a.
                result.Detail.AddRange(data.Split('^').Except(
                    Db.Query("select fname from upfile where cellno = @p0 and type = @p1", cellno, type).Select(r => (string)r[0])));
                return result;
            });
        }

        // 存檔 (已有則取代)
        public Result UploadFileData(string cellno, string type, string fname, string data)
        {
            return Db.Try(() =>
            {
                Db.Execute("insert into upfile (cellno, type, fname, data) values (@p0, @p1, @p2, @p3)"
                    + " on conflict (cellno, type, fname) do update set data = excluded.data, created = now()", cellno, type, fname, data);
                return new Result();
            });
        }

        // 最新 len 筆檔案 type^fname
        public Result GetFileListNotcie(string code, string len)
        {
            return Files("type, fname", code, len);
        }

        // 最新 len 筆檔案 type^fname^data
        public Result GetFileDataNotcie(string code, string len)
        {
            return Files("type, fname, data", code, len);
        }

        static Result Files(string columns, string code, string len)
        {
            // Ties on created fall back to file name order; int.Parse throws on a non-numeric len.
            return Db.Try(() => Db.Lines(null, "select " + columns + " from upfile where cellno = @p0 order by created desc, fname limit @p1", code, int.Parse(len)));
        }
    }
}
