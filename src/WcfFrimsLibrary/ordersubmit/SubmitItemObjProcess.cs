/*
 * Answers the order-submission option list for a device looked up by pin.
 */
namespace WcfFrimsLibrary.ordersubmit
{
    // 業務訂做項目
    public class SubmitItemObjProcess
    {
        public Result GetOrdSubmitItem(string Pin)
        {
            return Db.Items("pin", Pin, "OrdSubmit");
        }
    }
}
