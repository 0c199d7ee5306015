/*
 * Tests the SMS queue and the notices built on it, then the file upload list and its notices. All
 * of them depend on ids restarting at 1.
 */
using Xunit;

namespace WcfFrims.Tests
{
    // 簡訊佇列、簡訊通知及檔案上傳
    public class SmsFileTests : DbTest
    {
        [Fact]
        public void SmsQueueSendsOldestFirstOnce()
        {
            // Each added record answers its new id.
            Ok(svc.AddSmsRecord("C01", "0911", "one", ""), "1");
            Ok(svc.AddSmsRecord("C01", "0922", "two", ""), "2");
            Ok(svc.AddSmsRecord("C01", "0911", "three", ""), "3");
            Ok(svc.AddSmsRecord("C02", "0911", "other", ""), "4");
            // Sending with a count of 2 returns the two oldest unsent records for that cell and
            // marks them as sent. The next call gets the remaining record, and the one after that
            // gets none.
            Ok(svc.SendSmsRecord("C01", "2"), "1^0911^one", "2^0922^two");
            Ok(svc.SendSmsRecord("C01", "2"), "3^0911^three");
            Ok(svc.SendSmsRecord("C01", "2"));
            // GetSmsRecord lists newest first with a sent flag, and C02's record was never sent.
            Ok(svc.GetSmsRecord("C02", "5"), "4^0911^other^False");
            Ok(svc.GetSmsRecord("C01", "2"), "3^0911^three^True", "2^0922^two^True");
            // A count that is not a number fails.
            Assert.False(svc.SendSmsRecord("C01", "x").Status);
            Assert.False(svc.GetSmsRecord("C01", "two").Status);
        }

        [Fact]
        public void NoticesQueueResendAndFilterByDevice()
        {
            Ok(svc.SendNoticeSms("C01^0911^hello", "Send"), "1");
            Ok(svc.SendNoticeSms("C02^0911^notice", "Send"), "2");
            Ok(svc.SendSmsRecord("C01", "9"), "1^0911^hello");
            // Resend clears the sent flag of notice 1, so the listing below shows it as unsent
            // again.
            Ok(svc.SendNoticeSms("1", "Resend"));
            Ok(svc.GetNoticeSmsInfo("0911", null), "1^C01^hello^False", "2^C02^notice^False");
            Ok(svc.GetNoticeSmsInfo("0911", "C02"), "2^C02^notice^False");
            Assert.False(svc.SendNoticeSms("9", "Resend").Status);
            // An unknown id or action fails.
            Assert.False(svc.SendNoticeSms("1", "Drop").Status);
        }

        [Fact]
        public void FilesAreListedStoredAndNoticed()
        {
            Ok(svc.UploadFileList("C01", "log", "a.txt^b.txt^c.txt"), "a.txt", "b.txt", "c.txt");
            Ok(svc.UploadFileData("C01", "log", "a.txt", "AAA"));
            Ok(svc.UploadFileData("C01", "log", "b.txt", "BBB"));
            Ok(svc.UploadFileData("C01", "log", "a.txt", "AAA2"));
            // The list answers only the names not yet uploaded for that device and kind; "img" is
            // tracked separately from "log".
            Ok(svc.UploadFileList("C01", "log", "a.txt^b.txt^c.txt"), "c.txt");
            Ok(svc.UploadFileList("C01", "img", "a.txt"), "a.txt");
            // a.txt was uploaded twice but is listed once, and its data notice carries the latest
            // content, AAA2.
            Ok(svc.GetFileListNotcie("C01", "5"), "log^a.txt", "log^b.txt");
            Ok(svc.GetFileDataNotcie("C01", "1"), "log^a.txt^AAA2");
            Assert.False(svc.GetFileListNotcie("C01", "z").Status);
        }
    }
}
