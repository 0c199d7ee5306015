/*
 * Declares the HTTP contract for a WCF service that hand-held devices and other clients call to
 * upload scans, orders, images, files, logs and SMS records, and to fetch lookup lists, device
 * data and barcodes. Most operations are WebGet, and WCF binds each query-string placeholder in
 * the UriTemplate to the method parameter of the same name as a string. Every operation except
 * GetBarCode returns a Result, which Bare style writes as JSON with no wrapper element. A few
 * WebInvoke POST operations take the raw request body as a Stream (GetCode, SendFile, UploadFile),
 * while UploadImage and UploadDocCapture still read their inputs from the query string. The
 * interface holds no state and requires no call order, so each request stands alone.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using WcfFrimsLibrary;

namespace WcfFrims
{
    /// <summary>
    /// API的定义
    /// </summary>
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// 上传无拉单来的扫描资料
        /// </summary>
        /// <param name="app">CT/NS/CN</param>
        /// <param name="para">OrderMain/EWSRequest/Pickup/Delivery</param>
        /// <param name="data">扫描的内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadScanData?app={app}&para={para}&data={data}")]
        Result UploadScanData(string app, string para, string data);

        /// <summary>
        /// GetBarCode takes code from a path segment, not from a query key, so a request looks like
        /// GetBarCode/12345. Because it returns a Stream, WCF writes the stream's bytes to the
        /// response as they are and does not serialize them, so the Xml request and response
        /// formats do not shape the payload. It is a separate operation from GetBarcode further
        /// down, whose C# name differs only by letter case. GetBarcode reads code, type and data
        /// from the query string and returns a Result instead of a stream.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Xml, ResponseFormat = WebMessageFormat.Xml, UriTemplate = "GetBarCode/{code}")]
        Stream GetBarCode(string code);

        /// <summary>
        /// 根据快递单号取得相应信息
        /// </summary>
        /// <param name="para">MailNo(子单号)或Reference(母单号)</param>
        /// <param name="data">快递号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetProInfo?para={para}&data={data}")]
        Result GetProInfo(string para, string data);

        /// <summary>
        /// UploadOrderData reads five query values, app, para, method, data1 and data2, and each
        /// binds by name to the matching string parameter. WCF treats query variables in a
        /// UriTemplate as optional, so a missing key reaches the method as null instead of causing
        /// the request to be rejected. For example, a request that sends only app and para arrives
        /// with method, data1 and data2 all null. The payloads travel inside the URL, so clients
        /// must URL-encode them, and their size is limited by the host's URL length limits. On the
        /// response side, Bare style writes the Result as a single JSON object.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadOrderData?app={app}&para={para}&method={method}&data1={data1}&data2={data2}")]
        Result UploadOrderData(string app, string para, string method, string data1, string data2);

        /// <summary>
        /// 出货类资料的上传
        /// </summary>
        /// <param name="app">CT/NS/CN</param>
        /// <param name="para">Ship出货</param>
        /// <param name="data">具体出货码内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/NoFrimsApps?app={app}&para={para}&data={data}")]
        Result NoFrimsApps(string app, string para, string data);

        /// <summary>
        /// 拉单后来的出货类资料上传
        /// </summary>
        /// <param name="app">CT/NS/CN</param>
        /// <param name="para">Ship出货</param>
        /// <param name="data">具体出货码内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/FrimsApps?app={app}&para={para}&data={data}")]
        Result FrimsApps(string app, string para, string data);

        /// <summary>
        /// 上传每日操作记录
        /// </summary>
        /// <param name="CellNo">编号</param>
        /// <param name="data">记录</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadDailyLog?CellNo={CellNo}&data={data}")]
        Result UploadDailyLog(string CellNo, string data);

        /// <summary>
        /// 上传公里件资料
        /// </summary>
        /// <param name="CellNo">PDA的标签</param>
        /// <param name="data">提货单号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadOrdPickupScanData?CellNo={CellNo}&data={data}")]
        Result UploadOrdPickupScanData(string CellNo, string data);

        /// <summary>
        /// 公里件扫描上传
        /// </summary>
        /// <param name="CellNo">PDA的标签</param>
        /// <param name="data">提货单号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadOrdExtrSvcData?CellNo={CellNo}&data={data}&para={para}")]
        Result UploadOrdExtrSvcData(string CellNo, string data, string para);

        /// <summary>
        /// 获取服务器设备信息
        /// </summary>
        /// <param name="Pin">设备号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetDeviceInfo?Pin={Pin}")]
        Result GetDeviceInfo(string Pin);

        /// <summary>
        /// 获取服务器公里件
        /// </summary>
        /// <param name="Pin">设备号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetOrdExtrSvcItem?Pin={Pin}")]
        Result GetOrdExtrSvcItem(string Pin);

        /// <summary>
        /// 获取上传每日操作记录的编号
        /// </summary>
        /// <param name="Pin">设备号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetDailyLogType?Pin={Pin}")]
        Result GetDailyLogType(string Pin);

        /// <summary>
        /// 取得barcode图片
        /// </summary>
        /// <param name="code">barcode id</param>
        /// <param name="type">barcode type</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetBarcode?code={code}&type={type}&data={data}")]
        Result GetBarcode(string code, string type, string data);

        /// <summary>
        /// 获取影像中的条码字串
        /// </summary>
        /// <param name="stream">影像数据</param>
        [DataContractFormat]
        [OperationContract(Name = "GetCode")]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCode", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        Result GetCode(Stream stream);

        /// <summary>
        /// 图片上传保存
        /// </summary>
        /// <param name="data">图片数据</param>
        /// <returns>取得服务器保存路径url</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadImage?data={data}")]
        Result UploadImage(string data);

        /// <summary>
        /// 图片上传保存
        /// </summary>
        /// <param name="stream">图片数据</param>
        /// <returns>取得服务器保存路径url</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/SendFile", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        Result SendFile(Stream stream);

        /// <summary>
        /// login user
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="pswd">password</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/User?phone={phone}&user={user}&pswd={pswd}")]
        Result User(string phone, string user, string pswd);

        /// <summary>
        /// 卫星拍摄后上传信息
        /// </summary>
        /// <param name="CellNo">PDA上的编号</param>
        /// <param name="data">验货单号</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadMockup?CellNo={CellNo}&data={data}&extra={extra}")]
        Result UploadMockup(string CellNo, string data, string extra);

        /// <summary>
        /// 取得远程照片URL
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="pswd">password</param>
        /// <returns>动态url</returns>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetImageByte?user={user}&pswd={pswd}")]
        Result GetImageByte(string user, string pswd);

        /// <summary>
        /// 接收从客户端传来的文件
        /// </summary>
        /// <param name="stream">文件数据</param>
        [WebInvoke(Method = "POST", UriTemplate = "UploadFile")]
        [OperationContract]
        Result UploadFile(Stream stream);

        /// <summary>
        /// GetOrdSubmitItem reads a single Pin value from the query string, just as GetDeviceInfo,
        /// GetOrdExtrSvcItem and GetDailyLogType do. The operations around it identify the device
        /// by CellNo instead. Because the template names the key Pin, a client that sends the
        /// device identifier under a different key, such as CellNo, does not bind to this
        /// parameter, and the method receives null. Like the other WebGet operations here, it
        /// accepts no request body; RequestFormat has no effect on a GET, and only the Json
        /// ResponseFormat shapes what the client receives.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetOrdSubmitItem?Pin={Pin}")]
        Result GetOrdSubmitItem(string Pin);

        /// <summary>
        /// 获取网点安调项目信息
        /// </summary>
        /// <param name="CellNo">pda上的cellno</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetMockupExtrSvcItem?CellNo={CellNo}")]
        Result GetMockupExtrSvcItem(string CellNo);

        /// <summary>
        /// 上传 Mockup 的安调项目资料
        /// </summary>
        /// <param name="CellNo">pda上的cellno</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadMockupExtrSvcData?CellNo={CellNo}&data={data}")]
        Result UploadMockupExtrSvcData(string CellNo, string data);

        /// <summary>
        /// 获取看货扫描的cftnt
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetCfTnt?CellNo={CellNo}&ProNo={ProNo}")]
        Result GetCfTnt(string CellNo, string ProNo);

        /// <summary>
        /// 获取网点的检验类型
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetParaItem?CellNo={CellNo}")]
        Result GetParaItem(string CellNo);

        /// <summary>
        /// 物流实际组件上传
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadGetOrderData?CellNo={CellNo}&data={data}")]
        Result UploadGetOrderData(string CellNo, string data);

        /// <summary>
        /// 删除外发的订单号
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadDeleteOrder?CellNo={CellNo}&data={data}")]
        Result UploadDeleteOrder(string CellNo, string data);

        /// <summary>
        /// 上传设备异常
        /// </summary>
        /// <param name="CellNo">pda上的cellno</param>
        /// <param name="data">上传内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadDeviceData?CellNo={CellNo}&data={data}")]
        Result UploadDeviceData(string CellNo, string data);

        /// <summary>
        /// 获取相应选项数据
        /// </summary>
        /// <param name="data">相应选项内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetSelectItemData?data={data}&para={para}")]
        Result GetSelectItemData(string data,string para);

        /// <summary>
        /// 获取相应通知类信息
        /// </summary>
        /// <param name="data">相应选项内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetNoticeSmsInfo?data={data}&para={para}")]
        Result GetNoticeSmsInfo(string data, string para);

        /// <summary>
        /// 发送相应的短信或恢复短信
        /// </summary>
        /// <param name="data">相应选项内容</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/SendNoticeSms?data={data}&para={para}")]
        Result SendNoticeSms(string data, string para);

        /// <summary>
        /// 上传验单信息
        /// </summary>
        /// <param name="cellno">编号</param>
        /// <param name="type">类型,numDoc 单据数量/actualWeight 实际重量</param>
        /// <param name="unit">单位</param>
        /// <param name="note">备注</param>
        /// <param name="data">1.单据数量验单条型,2.实际重量验单条型</param>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadDocCapture?cellno={cellno}&type={type}&unit={unit}&note={note}&data={data}")]
        Result UploadDocCapture(string cellno, string type, string unit, string note, string data);

        /// <summary>
        /// 上传验单信息
        /// </summary>
        /// <param name="cellno">编号</param>
        /// <param name="type">类型,numDoc 单据数量/actualWeight 实际重量</param>
        /// <param name="unit">单位</param>
        /// <param name="note">备注</param>
        /// <param name="data">1.单据数量验单条型,2.实际重量验单条型</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/SendDocCapture?cellno={cellno}&type={type}&unit={unit}&note={note}&data={data}")]
        Result SendDocCapture(string cellno, string type, string unit, string note, string data);

        /// <summary>
        /// 验证功能菜单
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/CheckPermission?data={data}")]
        Result CheckPermission(string data);

        /// <summary>
        /// login user
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="pswd">password</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/Login?user={user}&pswd={pswd}&data={data}")]
        Result Login(string user, string pswd, string data);

        /// <summary>
        /// 上传计重下的反馈
        /// </summary>
        /// <param name="cellno">编号</param>
        /// <param name="data">提货单号^重量^单据数量^超重/超大件标志</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadtWeight?cellno={cellno}&data={data}")]
        Result UploadtWeight(string cellno, string data);

        /// <summary>
        /// 验单拍摄项目
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetInspectionItem?CellNo={CellNo}")]
        Result GetInspectionItem(string CellNo);

        /// <summary>
        /// 上传验单拍摄记录
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadInspectionData?CellNo={CellNo}&data={data}")]
        Result UploadInspectionData(string CellNo, string data);

        /// <summary>
        /// 上传验单记录
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadInspHx?CellNo={CellNo}&data={data}")]
        Result UploadInspHx(string CellNo, string data);

        /// <summary>
        /// 接收短信数据
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/AddSmsRecord?code={code}&tid={tid}&info={info}&len={len}")]
        Result AddSmsRecord(string code, string tid, string info, string len);

        /// <summary>
        /// 发送短信数据
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/SendSmsRecord?code={code}&len={len}")]
        Result SendSmsRecord(string code, string len);

        /// <summary>
        /// 获取短信数据
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetSmsRecord?code={code}&len={len}")]
        Result GetSmsRecord(string code, string len);

        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="cellno">文档id</param>
        /// <param name="type">文档类型</param>
        /// <param name="data">数据</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadFileList?cellno={cellno}&type={type}&data={data}")]
        Result UploadFileList(string cellno, string type, string data);

        /// <summary>
        /// 上传文件数据
        /// </summary>
        /// <param name="cellno">文档id</param>
        /// <param name="type">文档类型</param>
        /// <param name="fname">文件名</param>
        /// <param name="data">数据</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UploadFileData?cellno={cellno}&type={type}&fname={fname}&data={data}")]
        Result UploadFileData(string cellno, string type, string fname, string data);

        /// <summary>
        /// 获取短信通知文件列表
        /// </summary>
        /// <param name="code">id</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetFileListNotcie?code={code}&len={len}")]
        Result GetFileListNotcie(string code, string len);

        /// <summary>
        /// 获取短信通知文件
        /// </summary>
        /// <param name="code">id</param>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetFileDataNotcie?code={code}&len={len}")]
        Result GetFileDataNotcie(string code, string len);
    }
}
