/*
 * Serializable data contract holding one bool and one string, each exposed through a plain
 * property marked as a data member.
 */
using System.Runtime.Serialization;

namespace WcfFrims
{
    #region 自訂類型範例

    // 使用資料合約，根據下列範例將自訂類型新增至服務作業。
    [DataContract]
    public class CompositeType
    {
        /// <summary>
        /// These defaults apply only when built with new; DataContractSerializer skips
        /// constructors, so missing members deserialize as false or null.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
    #endregion
}
