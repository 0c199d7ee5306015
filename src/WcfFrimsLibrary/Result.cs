/*
 * Carries each operation's reply through the data contract; a new Result starts with Status true
 * and an empty Detail list, so a success needs no further setup.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WcfFrimsLibrary
{
    #region 回傳結果

    // 每個作業回傳的結果：Status 失敗時為 false，Message 說明原因，Detail 為各行資料 (多欄以 ^ 串接)
    [DataContract]
    public class Result
    {
        public Result()
        {
            Status = true;
            Detail = new List<string>();
        }

        [DataMember]
        public bool Status { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public List<string> Detail { get; set; }
    }
    #endregion
}
