/*
 * Tests the service end to end against the seeded database. They cover a hosted JSON round trip,
 * barcode writing and reading, image upload and listing, PDF page splitting, account checks, and
 * device-based option lists.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using System.Text;
using Xunit;

namespace WcfFrims.Tests
{
    // 啟動、條碼、影像、PDF、帳號及設備
    public class ServiceTests : DbTest
    {
        [Fact]
        public void StartedHostAnswersJson()
        {
            string address = ConfigurationManager.AppSettings["BaseAddress"];
            // Hosts the real service at BaseAddress, so the reply passes through the JSON
            // serializer. That fixes both the field order and the serialized null Message.
            WebServiceHost host = new WebServiceHost(typeof(Service1), new Uri(address));
            host.Open();
            try
            {
                string json = new WebClient().DownloadString(address + "GetDeviceInfo?Pin=P01");
                Assert.Equal("{\"Detail\":[\"C01^PDA one^Taipei\"],\"Message\":null,\"Status\":true}", json);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void BarcodesAreWrittenAndRead()
        {
            // Feeds GetBarCode's output straight back into GetCode, so the text has to survive a
            // full round trip.
            Ok(svc.GetCode(svc.GetBarCode("ABC-123")), "ABC-123");
            byte[] qr = Convert.FromBase64String(svc.GetBarcode("QR-9", "QR_CODE", "").Detail[0]);
            Ok(svc.GetCode(new MemoryStream(qr)), "QR-9");
            // An unknown format name such as "NOPE" fails instead of falling back to a default.
            Assert.False(svc.GetBarcode("X", "NOPE", "").Status);

            MemoryStream blank = new MemoryStream();
            // A blank 60×60 bitmap holds no code, so decoding it must fail.
            new Bitmap(60, 60).Save(blank, ImageFormat.Png);
            blank.Position = 0;
            Assert.False(svc.GetCode(blank).Status);
        }

        [Fact]
        public void ImagesAreSavedAndListedBehindTheAccount()
        {
            // A generated barcode image serves as the sample upload bytes.
            byte[] png = Convert.FromBase64String(svc.GetBarcode("IMG", "", "").Detail[0]);
            string saved = svc.UploadImage(Convert.ToBase64String(png)).Detail[0];
            Assert.Equal(png, File.ReadAllBytes(saved));
            Assert.False(svc.UploadImage("not*base64").Status);
            // Pauses briefly between the two saves before SendFile writes the same bytes again.
            System.Threading.Thread.Sleep(5);
            Assert.Equal(png, File.ReadAllBytes(svc.SendFile(new MemoryStream(png)).Detail[0]));

            // GetImageByte lists saved images only when the account and password are correct.
            Assert.Contains(Convert.ToBase64String(png), svc.GetImageByte("amy", "secret").Detail);
            Assert.False(svc.GetImageByte("amy", "wrong").Status);
        }

        [Fact]
        public void UploadFileSplitsPdfIntoPages()
        {
            // A minimal two-page PDF with 72-point pages; one PNG is expected per page. The names
            // are sorted so the test does not depend on the order they are returned in.
            string pdf = "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R 4 0 R]/Count 2>>endobj\n"
                + "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 72 72]>>endobj\n4 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 72 72]>>endobj\n"
                + "trailer<</Root 1 0 R>>\n%%EOF\n";
            Assert.Equal(new[] { "page-1.png", "page-2.png" }, svc.UploadFile(new MemoryStream(Encoding.ASCII.GetBytes(pdf))).Detail.OrderBy(n => n));
        }

        [Fact]
        public void AccountsAnswerMenusForTheRightPassword()
        {
            Ok(svc.User("0912", "amy", "secret"), "Scan^Weight");
            Assert.False(svc.User("0999", "amy", "wrong").Status);
            // Only one users row exists, and it still holds 0912, so the failed call with 0999 did
            // not store its phone.
            Assert.Equal("0912", Sql("select phone from users"));
            // CheckPermission takes "usr^pswd" in one string, and a value without ^ fails.
            Ok(svc.CheckPermission("amy^secret"), "Scan^Weight");
            Assert.False(svc.Login("amy", "secret", "amy^wrong").Status);
            Assert.False(svc.CheckPermission("amy").Status);
        }

        [Fact]
        public void DevicesAndOptionLists()
        {
            Ok(svc.GetDeviceInfo("P01"), "C01^PDA one^Taipei");
            Assert.False(svc.GetDeviceInfo("P09").Status);
            Ok(svc.GetOrdExtrSvcItem("P01"), "E1^Lift");
            Ok(svc.GetDailyLogType("P01"), "D1^Open");
            Ok(svc.GetOrdSubmitItem("P01"), "S1^Submit");
            Ok(svc.GetMockupExtrSvcItem("C01"), "M1^Mount");
            Ok(svc.GetInspectionItem("C01"), "I1^Seal");
            Ok(svc.GetParaItem("C01"), "X1^Wait");
            // C01 is a cellno, not a pin, so the pin-keyed list rejects it, and GetParaItem
            // rejects the pin P01.
            Assert.False(svc.GetOrdSubmitItem("C01").Status);
            Assert.False(svc.GetParaItem("P01").Status);
            // The second argument filters item names by text, and null returns every item of the
            // kind.
            Ok(svc.GetSelectItemData("Color", "wine"), "C1^Red wine");
            Ok(svc.GetSelectItemData("Color", null), "C1^Red wine", "C2^Beer");
        }
    }
}
