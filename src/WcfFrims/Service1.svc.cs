/*
 * Implements the service contract mostly by delegation: nearly every operation builds a new
 * processor object from WcfFrimsLibrary, passes its string or stream arguments through in the same
 * order, and returns that object's Result unchanged. Service1 stores nothing in fields, so calls
 * share no state here and need no particular order; any state lives in the library. No operation
 * catches exceptions, so anything a processor throws reaches WCF as is. UploadFile is the one
 * operation with its own logic: it saves the posted stream as a timestamped PDF, runs a configured
 * external program on it, and returns the names of files found in a folder named after the same
 * timestamp.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using WcfFrimsLibrary;

namespace WcfFrims
{
    // 注意: 使用"重構"功能表上的 [重新命名] 命令，即可同時變更程式碼、svc 與組態檔中的類別名稱 "Service1"。
    // 注意: 若要啟動 WCF 測試用戶端以便測試此服務，請在 [方案總管] 中選取 Service1.svc 或 Service1.svc.cs，然後開始偵錯。
    public class Service1 : IService1
    {
        // 呼叫 MS 訂單掃描建檔 20140702

        #region "訂製 MS 訂單掃描建檔"
        public Result UploadScanData(string app, string para, string data)
        {
            // Scan uploads go to ScanDataPro rather than the general Process class, with app, para
            // and data forwarded unchanged.
            WcfFrimsLibrary.orderscan.ScanDataPro sq = new WcfFrimsLibrary.orderscan.ScanDataPro();
            Result result = sq.UploadData(app, para, data);
            return result;
        }
        #endregion

        #region "條碼"
        /// <summary>
        /// Returns the library's Stream directly rather than a Result, so the caller gets raw
        /// content; GetBarcode further down differs only in letter case and wraps its output in a
        /// Result instead.
        /// </summary>
        public Stream GetBarCode(string code)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            return sq.GetBarCode(code);
        }

        #endregion

        /// <summary>
        /// Product info lookups use ProInfoProcess, the same class behind UploadMockup,
        /// UploadMockupExtrSvcData, UploadGetOrderData and UploadDeleteOrder.
        /// </summary>
        public Result GetProInfo(string para, string data) 
        {
            WcfFrimsLibrary.podinfo.ProInfoProcess sq = new WcfFrimsLibrary.podinfo.ProInfoProcess();
            Result result = sq.GetProInfo(para, data);
            return result;
        }

        /// <summary>
        /// The only operation with a method argument; data1 and data2 reach OrderProcess.UploadData
        /// in that order, and since all five are strings a swapped argument would still compile.
        /// </summary>
        public Result UploadOrderData(string app, string para, string method, string data1, string data2)
        {
            WcfFrimsLibrary.orderupdate.OrderProcess sq = new WcfFrimsLibrary.orderupdate.OrderProcess();
            Result result = sq.UploadData(app, para, method, data1, data2);
            return result;
        }

        #region 非 Frims 手機應用程式 Android OS
        /// <summary>
        /// NoFrimsApps and FrimsApps share the Process class and the same app, para, data signature
        /// but call different methods, AndroidApps and FrimsApps respectively.
        /// </summary>
        public Result NoFrimsApps(string app, string para, string data)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.AndroidApps(app, para, data);
            return result;
        }
        #endregion
        
        #region 絲網手機應用程式 Android OS
        public Result FrimsApps(string app, string para, string data)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.FrimsApps(app, para, data);
            return result;
        }
        #endregion
        #region iPhone iPad

        /// <summary>
        /// Pin is forwarded as is; any lookup or validation of it happens inside
        /// Process.GetDeviceInfo.
        /// </summary>
        public Result GetDeviceInfo(string Pin)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetDeviceInfo(Pin); 
            return result;
        }

        #endregion
        #region iPhone iPad 業務得附加服務資料
        public Result GetOrdExtrSvcItem(string Pin)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetOrdExtrSvcItem(Pin);
            return result;
        }
        #endregion
        #region iPhone iPad 上傳銷售附加服務資料
        /// <summary>
        /// CellNo, data and para map one to one onto the library call; because all three are
        /// strings, reordering them here would silently change their meaning.
        /// </summary>
        public Result UploadOrdExtrSvcData(string CellNo, string data, string para)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.UploadOrdExtrSvcData(CellNo, data, para);
            return result;
        }
        #endregion
        #region iPhone iPad 取得理貨日誌型態的資料
        public Result GetDailyLogType(string Pin)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetDailyLogType(Pin);
            return result;
        }
        #endregion        
        #region iPhone iPad 理貨日誌掃描資料上傳
        /// <summary>
        /// The daily log upload takes only CellNo and data, with no para argument, unlike the
        /// extra-service upload above.
        /// </summary>
        public Result UploadDailyLog(string CellNo, string data)
        {            
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.UploadDailyLog(CellNo, data);
            return result;
        }
        #endregion
        #region iPhone iPad 業務提單頁面掃描資料上傳
        public Result UploadOrdPickupScanData(string CellNo, string data)
        {            
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            // The pickup scan upload is routed to a library method with a different name,
            // Process.UploadOrdData.
            Result result = sq.UploadOrdData(CellNo, data);
            return result;
        }
        #endregion
        #region iPhone iPad 替代處理傳遞掃描後的條碼字串將條碼個的條碼影像傳回客端
        public Result GetBarcode(string code, string type, string data)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetBarcode(code, type, data);
            return result;
        }
        #endregion
        #region iPhone iPad 傳遞掃描後影像中取得的條碼字串
        /// <summary>
        /// The request body stream is handed over unread, so Process.GetCode does all the reading
        /// of it.
        /// </summary>
        public Result GetCode(Stream stream)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetCode(stream);
            return result;
        
        }
        #endregion
        #region 傳送檔案
        /// <summary>
        /// As with GetCode, the incoming stream goes to Process.SendFile without being read here.
        /// </summary>
        public Result SendFile(Stream stream)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.SendFile(stream);
            return result;
        }
        #endregion
        #region 上傳影像資料
        public Result UploadImage(string data)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.UploadImage(data);
            return result;        
        }
        #endregion
        #region 傳遞廠商登入帳號及密碼 
        /// <summary>
        /// phone, user and pswd go to Process.User in that order.
        /// </summary>
        public Result User(string phone, string user, string pswd)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.User(phone, user, pswd);            
            return result;
        }
        #endregion
        #region CTI 模擬訂單建檔 20130816
        public Result UploadMockup(string CellNo, string data, string extra)
        {
            WcfFrimsLibrary.podinfo.ProInfoProcess sq = new WcfFrimsLibrary.podinfo.ProInfoProcess();
            Result result = sq.UploadMockup(CellNo, data, extra);
            return result;
        }
        #endregion 
        #region android 取得多筆 png 檔 資料
        /// <summary>
        /// Unlike most Process calls here, this one is keyed by user and pswd rather than a cell
        /// number or Pin.
        /// </summary>
        public Result GetImageByte(string user, string pswd) 
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetImageByte(user, pswd);
            return result;        
        }        
        #endregion 

        #region 絲網上傳檔案 /20181107/ 
        public Result UploadFile(Stream stream)
        {
            // Result starts empty; its Detail list is filled only by the folder listing at the
            // end, so an empty folder yields an empty Detail.
            Result _res = new Result();
            // The name holds year, abbreviated month name, day, hours, minutes, seconds and
            // milliseconds; MMM follows the current culture, so the month text depends on server
            // locale. Two uploads in the same millisecond get the same name, and FileMode.Create
            // below then truncates the earlier PDF.
            string _fname = DateTime.Now.ToString("yyyyMMMddHHmmssfff");
            string FileName = _fname + ".pdf";
            // UploadPath comes from appSettings; if the key is absent, Path.Combine receives null
            // and throws ArgumentNullException before anything is written.
            string PathToSave = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["UploadPath"], FileName);
            //目錄
            string FoldPath = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["UploadPath"], _fname);
            int length = 0;
            // The using block flushes and closes the PDF before Process.Start runs, so the
            // external program opens a complete, unlocked file; starting it inside the block would
            // break that.
            using (FileStream writer = new FileStream(PathToSave, FileMode.Create))
            {
                int readCount;
                var buffer = new byte[8192];
                // Read returns 0 only at end of stream and may return fewer than 8192 bytes, so
                // each pass writes exactly readCount bytes; a 20000-byte body read in full chunks
                // goes out as 8192, 8192 and 3616.
                while ((readCount = stream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    writer.Write(buffer, 0, readCount);
                    length += readCount;
                }
            }
            // The PdfToImage appSetting names the executable, which is started with the saved
            // PDF's full path as its only argument.
            string exepath = System.Configuration.ConfigurationManager.AppSettings["PdfToImage"];
            System.Diagnostics.Process pro = System.Diagnostics.Process.Start(exepath, PathToSave);
            // WaitForExit(60000) waits at most 60 seconds and its bool result is ignored, so after
            // a timeout the listing below sees whatever files exist at that moment while the
            // program keeps running.
            pro.WaitForExit(60000);
            //讀檔目錄目錄下的檔名 /20181107/
            DirectoryInfo _rd = new DirectoryInfo(FoldPath);
            // The folder is the PDF path without its extension; GetFiles throws
            // DirectoryNotFoundException if nothing has created it, and only bare file names, not
            // paths, are added to Detail.
            foreach (FileInfo file in _rd.GetFiles())
            {
                _res.Detail.Add(file.Name);
            }
            return _res;
        }
        #endregion 

        #region iPhone iPad 業務訂做資料
        public Result GetOrdSubmitItem(string Pin)
        {
            // Order submission items come from SubmitItemObjProcess rather than Process.
            WcfFrimsLibrary.ordersubmit.SubmitItemObjProcess sq = new WcfFrimsLibrary.ordersubmit.SubmitItemObjProcess();
            Result result = sq.GetOrdSubmitItem(Pin);
            return result;
        }
        #endregion
        #region iPhone iPad 取得 Mockup 附加服務資料
        /// <summary>
        /// Mockup extra-service data is read through Process here but written through
        /// ProInfoProcess in UploadMockupExtrSvcData below.
        /// </summary>
        public Result GetMockupExtrSvcItem(string CellNo)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetMockupExtrSvcItem(CellNo);
            return result;
        }
        #endregion
        #region iPhone iPad 上傳 Mockup 附加服務資料
        public Result UploadMockupExtrSvcData(string CellNo, string data)
        {
            WcfFrimsLibrary.podinfo.ProInfoProcess sq = new WcfFrimsLibrary.podinfo.ProInfoProcess();
            Result result = sq.UploadMockupExtrSvcData(CellNo, data);
            return result;
        }
        #endregion
        #region 物流上傳 20140129
        #region 物流通用上傳 20140129
        /// <summary>
        /// Maps onto CfTntPro.GetTnt, with CellNo and ProNo forwarded in order.
        /// </summary>
        public Result GetCfTnt(string CellNo, string ProNo)
        {
            WcfFrimsLibrary.cfpod.CfTntPro sq = new WcfFrimsLibrary.cfpod.CfTntPro();
            Result result = sq.GetTnt(CellNo, ProNo);
            return result;
        
        }
        #endregion
        #region 取得等待上傳資料
        public Result GetParaItem(string CellNo)
        {
            // Pending upload parameters come from ParaObjProcess.GetParaData, keyed by CellNo
            // alone.
            WcfFrimsLibrary.para.ParaObjProcess sq = new WcfFrimsLibrary.para.ParaObjProcess();
            Result result = sq.GetParaData(CellNo);
            return result;
        }
        #endregion
        #region 物流實際組件
        public Result UploadGetOrderData(string CellNo, string data)
        {
            // Order data and order deletions both go through ProInfoProcess, each with CellNo
            // first and the data string second.
            WcfFrimsLibrary.podinfo.ProInfoProcess sq = new WcfFrimsLibrary.podinfo.ProInfoProcess();
            Result result = sq.UploadGetOrderData(CellNo, data);
            return result;
        }
        #endregion
        #region 物流刪單 20140207
        public Result UploadDeleteOrder(string CellNo, string data)
        {
            WcfFrimsLibrary.podinfo.ProInfoProcess sq = new WcfFrimsLibrary.podinfo.ProInfoProcess();
            Result result = sq.UploadDeleteOrder(CellNo, data);
            return result;        
        }
        #endregion
        #endregion
        #region 20140221 iPad 回檔
        public Result UploadDeviceData(string CellNo, string data)
        {
            // Device data uploads use DataProcess.UploadData with CellNo and data.
            WcfFrimsLibrary.devicedata.DataProcess sq = new WcfFrimsLibrary.devicedata.DataProcess();
            Result result = sq.UploadData(CellNo, data);
            return result;
        }
        #endregion 
        #region 產品加入客戶模組清單15163
        public Result GetSelectItemData(string data, string para)
        {
            // Select-item data goes to SelectItemPro with data before para.
            WcfFrimsLibrary.selectitem.SelectItemPro sq = new WcfFrimsLibrary.selectitem.SelectItemPro();
            Result result = sq.GetSelectItemData(data, para);
            return result;        
        }        
        #endregion 
        #region 簡訊服務 2014-09-10 /20160127
        public Result GetNoticeSmsInfo(string data, string para)
        {
            // SMS info is read through SmsMngPro.GetSmsMng, while sending below uses a separate
            // SmsMngSend class whose entry point is Process(data, para); both keep
            // data-before-para order.
            WcfFrimsLibrary.shortmsg.SmsMngPro sq = new WcfFrimsLibrary.shortmsg.SmsMngPro();
            Result result = sq.GetSmsMng(data, para);
            return result;
        }
        public Result SendNoticeSms(string data, string para)
        {
            WcfFrimsLibrary.shortmsg.SmsMngSend sq = new WcfFrimsLibrary.shortmsg.SmsMngSend();
            Result result = sq.Process(data,para);
            return result;
        }
        #endregion 

        //中繼輸出 20160127 
        #region 中繼輸出單作業/20151226
        public Result UploadDocCapture(string cellno, string type, string unit, string note, string data)
        {
            // DocCapturePro.UploadData takes five strings in the order cellno, type, unit, note,
            // data, so these must line up by position.
            WcfFrimsLibrary.doccapture.DocCapturePro sq = new WcfFrimsLibrary.doccapture.DocCapturePro();
            Result result = sq.UploadData(cellno, type, unit, note, data);
            return result;
        }
        #endregion 

        #region 中繼輸出
        public Result SendDocCapture(string cellno, string type, string unit, string note, string data) 
        {
            WcfFrimsLibrary.doccapture.DocCapturePro sq = new WcfFrimsLibrary.doccapture.DocCapturePro();
            Result result = sq.UploadData(cellno, type, unit,note, data);
            return result;
        }
        #endregion

        #region 拍攝葡萄酒 /20160108
        public Result CheckPermission(string data)
        {
             // CheckPermission.Check receives only the data string.
             WcfFrimsLibrary.doccapture.CheckPermission sq = new WcfFrimsLibrary.doccapture.CheckPermission();
             Result result = sq.Check(data);
            return result;
        }

        public Result Login(string user, string pswd, string data)
        {
            WcfFrimsLibrary.doccapture.CheckPermission sq = new WcfFrimsLibrary.doccapture.CheckPermission();
            Result result = sq.Check(data);
            return result;

        }
        #endregion 

         #region 客戶碼讀取重量
        public Result UploadtWeight(string cellno, string data)
        {
            // Weight uploads go to WtPro.UploadWtData with cellno first.
            WcfFrimsLibrary.weight.WtPro sq = new WcfFrimsLibrary.weight.WtPro();
            Result result = sq.UploadWtData(cellno, data);
            return result;
        }
        #endregion 

         #region iPhone iPad 取得領用物醫檢項目
        public Result GetInspectionItem(string CellNo)
        {
            // Inspection items are read and written through Process, keyed by CellNo; the upload
            // and binding calls below add a data string.
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetInspectionItem(CellNo);
            return result;
        }
        #endregion
        #region iPhone iPad 上傳領用物醫檢項目資料
        public Result UploadInspectionData(string CellNo, string data)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.UploadInspectionData(CellNo, data);
            return result;
        }
        #endregion

        #region 上傳領用物醫檢點收單挷定 201611213
        public Result UploadInspHx(string CellNo, string data)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.UploadInspHx(CellNo, data);
            return result;
        }
        #endregion

         #region sms/ 簡訊主動通知 2017-10-22 / 畫面編輯基本資料
        public Result AddSmsRecord(string code, string tid, string info, string len)
        {
            // The three SMS record operations all forward code and len to Process; only
            // AddSmsRecord also carries tid and info, which sit between code and len.
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.AddSmsRecord(code, tid, info, len);
            return result;
        }
        #endregion 
        #region sms/ 簡訊主動通知 2017-10-22 / 計時通知
        public Result SendSmsRecord(string code, string len)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.SendSmsRecord(code, len);
            return result;
        }
        #endregion 
        #region sms/ 簡訊主動通知 2017-10-22
        public Result GetSmsRecord(string code, string len)
        {
            WcfFrimsLibrary.Process sq = new WcfFrimsLibrary.Process();
            Result result = sq.GetSmsRecord(code, len);
            return result;
        }
        #endregion 

        #region 檔案上傳
        public Result UploadFileList(string cellno, string type, string data)
        {
            // FileUploadPro serves both the list upload and the per-file upload, which adds fname
            // between type and data.
            WcfFrimsLibrary.devicedata.FileUploadPro sq = new WcfFrimsLibrary.devicedata.FileUploadPro();
            Result result = sq.UploadFileList(cellno, type, data);
            return result;
        }
        #endregion

        #region 檔案上傳
        public Result UploadFileData(string cellno, string type, string fname, string data)
        {
            WcfFrimsLibrary.devicedata.FileUploadPro sq = new WcfFrimsLibrary.devicedata.FileUploadPro();
            Result result = sq.UploadFileData(cellno, type, fname, data);
            return result;
        }
        #endregion

        #region 檔案上傳通知
        public Result GetFileListNotcie(string code,string len)
        {
            // The library method names are spelled Notcie, so these calls must keep that spelling
            // to bind.
            WcfFrimsLibrary.devicedata.FileUploadPro sq = new WcfFrimsLibrary.devicedata.FileUploadPro();
            Result result = sq.GetFileListNotcie(code, len);
            return result;
        }
        #endregion

        #region 檔案上傳
        public Result GetFileDataNotcie(string code, string len)
        {
            WcfFrimsLibrary.devicedata.FileUploadPro sq = new WcfFrimsLibrary.devicedata.FileUploadPro();
            Result result = sq.GetFileDataNotcie(code, len);
            return result;
        }
        #endregion
    }
}
