/*
 * Serves barcode drawing and reading, png storage and listing, an account-checked phone update,
 * item lookups, scan uploads and a text-message queue that phones poll. Barcode methods share Png
 * and ReadAll, and image methods share ImagePath and SaveImage, so uploads and GetImageByte use
 * one configured folder. The scan uploads differ only in the arguments they pass to Db.Trace.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;
using ZXing.Common;

namespace WcfFrimsLibrary
{
    // 條碼、影像、帳號、設備、掃描上傳及簡訊
    public class Process
    {
        #region 條碼
        /// <summary>
        /// Draws code in the given format and returns the PNG bytes; ToArray copies them out before
        /// the bitmap and stream are disposed.
        /// </summary>
        static byte[] Png(string code, BarcodeFormat format)
        {
            BarcodeWriter writer = new BarcodeWriter { Format = format, Options = new EncodingOptions { Width = 300, Height = 150 } };
            using (Bitmap bmp = writer.Write(code))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        static byte[] ReadAll(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        // CODE_128 條碼的 png
        public Stream GetBarCode(string code)
        {
            return new MemoryStream(Png(code, BarcodeFormat.CODE_128));
        }

        // Detail[0] 為條碼 png 的 base64；type 為 ZXing 的條碼格式，空白時為 CODE_128
        public Result GetBarcode(string code, string type, string data)
        {
            return Db.Try(() =>
            {
                // Enum.Parse wants the exact member name, such as QR_CODE, and throws
                // ArgumentException for an unknown one.
                BarcodeFormat format = string.IsNullOrEmpty(type) ? BarcodeFormat.CODE_128 : (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), type);
                Result result = new Result();
                result.Detail.Add(Convert.ToBase64String(Png(code, format)));
                return result;
            });
        }

        // 影像中各條碼的字串
        public Result GetCode(Stream stream)
        {
            return Db.Try(() =>
            {
                // The Bitmap reads from an in-memory copy of the bytes, since GDI+ needs its
                // source stream to stay readable for the bitmap's lifetime.
                using (Bitmap bmp = new Bitmap(new MemoryStream(ReadAll(stream))))
                {
                    ZXing.Result[] codes = new BarcodeReader().DecodeMultiple(bmp);
                    // DecodeMultiple gives null rather than an empty array when it finds no
                    // barcode.
                    if (codes == null)
                        return Db.Fail("影像中沒有條碼");
                    Result result = new Result();
                    result.Detail.AddRange(codes.Select(c => c.Text));
                    return result;
                }
            });
        }
        #endregion

        #region 影像
        /// <summary>
        /// Resolves the configured image folder to an absolute path, creating it on each access;
        /// CreateDirectory leaves an existing folder as it is.
        /// </summary>
        static string ImagePath
        {
            get { return Directory.CreateDirectory(ConfigurationManager.AppSettings["ImagePath"]).FullName; }
        }

        // 存成以時間命名的 png，Detail[0] 為存檔路徑
        static Result SaveImage(byte[] bytes)
        {
            string path = Path.Combine(ImagePath, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png");
            File.WriteAllBytes(path, bytes);
            Result result = new Result();
            result.Detail.Add(path);
            return result;
        }

        /// <summary>
        /// Worked padding: a 10-character value becomes (10 + 3) / 4 * 4 = 12 characters, so two
        /// '=' are appended; a length already a multiple of four is unchanged.
        /// </summary>
        public Result UploadImage(string data)
        {
            // Mono 的 UriTemplate 會去掉查詢值中的 '='，補回 base64 的結尾
            return Db.Try(() => SaveImage(Convert.FromBase64String(data.PadRight((data.Length + 3) / 4 * 4, '='))));
        }

        public Result SendFile(Stream stream)
        {
            return Db.Try(() => SaveImage(ReadAll(stream)));
        }

        // 帳號檢查後，傳回各 png 的 base64
        public Result GetImageByte(string user, string pswd)
        {
            return Db.Try(() =>
            {
                // The account result doubles as the reply: on failure it is returned unchanged, on
                // success its Detail is cleared and replaced by the images.
                Result result = Db.Account(user, pswd);
                if (!result.Status)
                    return result;
                result.Detail.Clear();
                // Every png in the folder is read, in the order Directory.GetFiles returns them,
                // which is not guaranteed to be sorted.
                foreach (string file in Directory.GetFiles(ImagePath, "*.png"))
                    result.Detail.Add(Convert.ToBase64String(File.ReadAllBytes(file)));
                return result;
            });
        }
        #endregion

        #region 帳號及設備
        // 帳號檢查後，記錄使用者的電話
        public Result User(string phone, string user, string pswd)
        {
            return Db.Try(() =>
            {
                Result result = Db.Account(user, pswd);
                // The phone is stored only after a passed check; the reply is the account result
                // either way.
                if (result.Status)
                    Db.Execute("update users set phone = @p0 where usr = @p1", phone, user);
                return result;
            });
        }

        // cellno^name^branch
        public Result GetDeviceInfo(string Pin)
        {
            return Db.Lines("未登錄的設備 " + Pin, "select cellno, name, branch from device where pin = @p0", Pin);
        }

        public Result GetOrdExtrSvcItem(string Pin)
        {
            // The four item lookups differ only in the key column, its value and the item kind
            // passed to Db.Items.
            return Db.Items("pin", Pin, "OrdExtrSvc");
        }

        public Result GetDailyLogType(string Pin)
        {
            return Db.Items("pin", Pin, "DailyLog");
        }

        public Result GetMockupExtrSvcItem(string CellNo)
        {
            return Db.Items("cellno", CellNo, "MockupExtrSvc");
        }

        public Result GetInspectionItem(string CellNo)
        {
            return Db.Items("cellno", CellNo, "Inspection");
        }
        #endregion

        #region 掃描上傳
        // 非 Frims 手機：不需訂單
        public Result AndroidApps(string app, string para, string data)
        {
            return Db.Trace(app, para, null, data, false);
        }

        public Result FrimsApps(string app, string para, string data)
        {
            return Db.Trace(app, para, null, data, true);
        }

        /// <summary>
        /// These uploads pass no app, the cell number and a fixed para; UploadOrdExtrSvcData passes
        /// the caller's para and UploadDailyLog a false flag.
        /// </summary>
        public Result UploadOrdData(string CellNo, string data)
        {
            return Db.Trace(null, "Pickup", CellNo, data, true);
        }

        // data: 單號^附加服務代碼^...
        public Result UploadOrdExtrSvcData(string CellNo, string data, string para)
        {
            return Db.Trace(null, para, CellNo, data, true);
        }

        public Result UploadInspectionData(string CellNo, string data)
        {
            return Db.Trace(null, "Inspection", CellNo, data, true);
        }

        public Result UploadInspHx(string CellNo, string data)
        {
            return Db.Trace(null, "InspHx", CellNo, data, true);
        }

        public Result UploadDailyLog(string CellNo, string data)
        {
            return Db.Trace(null, "DailyLog", CellNo, data, false);
        }
        #endregion

        #region 簡訊 (由手機輪詢發送)
        // Detail[0] 為簡訊 id
        public Result AddSmsRecord(string code, string tid, string info, string len)
        {
            return Db.Lines(null, "insert into sms (code, tid, info) values (@p0, @p1, @p2) returning id", code, tid, info);
        }

        // 最多 len 筆未發送的簡訊 (舊的先) id^tid^info，並標為已發送
        public Result SendSmsRecord(string code, string len)
        {
            // The inner select picks the oldest len unsent rows for the code, the update marks
            // them sent and returns them, and the outer select puts them back in id order;
            // int.Parse throws FormatException on a non-numeric len.
            return Db.Try(() => Db.Lines(null, "with s as (update sms set sent = true where id in (select id from sms where code = @p0 and not sent order by id limit @p1) returning id, tid, info) select * from s order by id", code, int.Parse(len)));
        }

        // 最新 len 筆簡訊 id^tid^info^sent
        public Result GetSmsRecord(string code, string len)
        {
            // Rows come newest first, sent or not; with len 5 the five highest ids for the code
            // are returned.
            return Db.Try(() => Db.Lines(null, "select id, tid, info, sent from sms where code = @p0 order by id desc limit @p1", code, int.Parse(len)));
        }
        #endregion
    }
}
