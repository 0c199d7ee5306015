/*
 * Tests the order (waybill) records and the scan trail. Both W1 and W2 are created under reference
 * M1 before each test, and the scan table is counted to check which calls record a trace.
 */
using System;
using System.Linq;
using WcfFrimsLibrary;
using Xunit;

namespace WcfFrims.Tests
{
    // 單號、掃描上傳及軌跡
    public class WaybillTests : DbTest
    {
        public WaybillTests()
        {
            // Creates W1 and W2, both under reference M1 with app CT and status OrderMain.
            Ok(svc.UploadScanData("CT", "OrderMain", "W1^M1"));
            Ok(svc.UploadScanData("CT", "OrderMain", "W2^M1"));
        }

        static long Scans()
        {
            // count(*) comes back as a bigint, so it is cast to long.
            return (long)Sql("select count(*) from scan");
        }

        [Fact]
        public void UploadScanDataCreatesAndTraces()
        {
            // OrderMain on an existing number fails.
            Assert.False(svc.UploadScanData("CT", "OrderMain", "W1^M9").Status);
            Ok(svc.UploadScanData("CT", "Pickup", "W1"));
            Ok(svc.UploadScanData("NS", "Delivery", "W2"));
            Assert.Equal("W1^M1^CT^Pickup^^^^", svc.GetProInfo("MailNo", "W1").Detail.Single());
            // EWSRequest needs an existing order, and "Other" is not a known status.
            Assert.False(svc.UploadScanData("CT", "EWSRequest", "W9").Status);
            Assert.False(svc.UploadScanData("CT", "Other", "W1").Status);
        }

        [Fact]
        public void UploadOrderDataAddsUpdatesDeletes()
        {
            Ok(svc.UploadOrderData("CN", "New", "Add", "W3", "M3"));
            // Adding the same number twice fails, and an update replaces both the status and the
            // reference.
            Assert.False(svc.UploadOrderData("CN", "New", "Add", "W3", "M3").Status);
            Ok(svc.UploadOrderData("CN", "Moved", "Update", "W3", "M1"));
            Ok(svc.GetProInfo("MailNo", "W3"), "W3^M1^CN^Moved^^^^");
            Ok(svc.UploadOrderData("CN", "", "Delete", "W3", ""));
            Assert.False(svc.UploadOrderData("CN", "", "Delete", "W3", "").Status);
            // Updating a missing order fails, and so does the unknown action "Patch".
            Assert.False(svc.UploadOrderData("CN", "x", "Update", "W9", "M1").Status);
            Assert.False(svc.UploadOrderData("CN", "x", "Patch", "W1", "").Status);
        }

        [Fact]
        public void GetProInfoByMailNoOrReference()
        {
            Ok(svc.UploadtWeight("C01", "W2^7.25^2^Over"));
            // Reference lists every order sharing M1, W1 before W2, with the weight fields filled
            // for W2 only.
            Ok(svc.GetProInfo("Reference", "M1"), "W1^M1^CT^OrderMain^^^^", "W2^M1^CT^Weight^7.25^2^Over^");
            Assert.False(svc.GetProInfo("MailNo", "W9").Status);
            Assert.False(svc.GetProInfo("Other", "W1").Status);
        }

        [Fact]
        public void TraceNeedsTheOrderOnlyWhereTheCallDoes()
        {
            long before = Scans();
            // These three calls record a scan even for W9 or non-order data, so the count grows by
            // exactly 3.
            Ok(svc.NoFrimsApps("CT", "Ship", "W9^box"));
            Ok(svc.UploadDailyLog("C01", "D1^open"));
            Ok(svc.UploadDeviceData("C01", "battery"));
            Assert.Equal(before + 3, Scans());

            Func<string, Result>[] calls =
            {
                d => svc.FrimsApps("CT", "Ship", d), d => svc.UploadOrdPickupScanData("C01", d), d => svc.UploadGetOrderData("C01", d),
                d => svc.UploadOrdExtrSvcData("C01", d + "^E1", "OrdExtrSvc"), d => svc.UploadMockupExtrSvcData("C01", d),
                d => svc.UploadInspectionData("C01", d), d => svc.UploadInspHx("C01", d),
            };
            // Each of these calls needs the order, so W9 fails and leaves the scan count
            // unchanged.
            Assert.All(calls, call => Assert.False(call("W9").Status));
            Assert.Equal(before + 3, Scans());
            Assert.All(calls, call => Ok(call("W1")));
            // GetCfTnt lists W1's scans oldest first with the status in the second field, starting
            // with the constructor's OrderMain. UploadOrdExtrSvcData takes its status from its
            // third argument.
            Assert.Equal(new[] { "OrderMain", "Ship", "Pickup", "GetOrder", "OrdExtrSvc", "MockupExtrSvc", "Inspection", "InspHx" },
                svc.GetCfTnt("C01", "W1").Detail.Select(line => line.Split('^')[1]));
        }

        [Fact]
        public void MockupCreatesAndDeleteOrderRemoves()
        {
            Ok(svc.UploadMockup("C01", "K1", "wall"));
            Assert.False(svc.UploadMockup("C01", "K1", "wall").Status);
            Ok(svc.GetProInfo("MailNo", "K1"), "K1^^^Mockup^^^^wall");
            Ok(svc.UploadDeleteOrder("C01", "K1"));
            Assert.False(svc.UploadDeleteOrder("C01", "K1").Status);
            Assert.False(svc.GetProInfo("MailNo", "K1").Status);
            // Deleting removes the order row but keeps its scans, which leaves the Mockup record
            // and the delete record.
            Assert.Equal(2, svc.GetCfTnt("C01", "K1").Detail.Count);
        }

        [Fact]
        public void DocCaptureSetsCountOrWeight()
        {
            Ok(svc.UploadDocCapture("C01", "numDoc", "3", "three", "W1"));
            Ok(svc.SendDocCapture("C01", "actualWeight", "12.5", "heavy", "W2"));
            Ok(svc.GetProInfo("Reference", "M1"), "W1^M1^CT^numDoc^^3^^three", "W2^M1^CT^actualWeight^12.5^^^heavy");
            // A count that is not a number, an unknown field and a missing order all fail, and the
            // check after them shows that W1 was left as set above.
            Assert.False(svc.SendDocCapture("C01", "numDoc", "x", "", "W1").Status);
            Assert.False(svc.SendDocCapture("C01", "size", "1", "", "W1").Status);
            Assert.False(svc.SendDocCapture("C01", "numDoc", "1", "", "W9").Status);
            Assert.Equal("W1^M1^CT^numDoc^^3^^three", svc.GetProInfo("MailNo", "W1").Detail[0]);
        }

        [Fact]
        public void WeightRefusesFieldsThatAreNoNumber()
        {
            // A weight or count that is not a number, or a missing order, fails without changing
            // W1.
            Assert.False(svc.UploadtWeight("C01", "W1^heavy^2^Over").Status);
            Assert.False(svc.UploadtWeight("C01", "W1^1.5^two^Over").Status);
            Assert.False(svc.UploadtWeight("C01", "W9^1.5^2^Over").Status);
            Ok(svc.GetProInfo("MailNo", "W1"), "W1^M1^CT^OrderMain^^^^");
        }

        [Fact]
        public void GetCfTntListsScansOldestFirst()
        {
            Ok(svc.UploadOrdPickupScanData("C01", "W1"));
            Result tnt = svc.GetCfTnt("C01", "W1");
            // Each line is time^status^cellno^number^reference, and the constructor's scan has an
            // empty cellno.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\^OrderMain\^\^W1\^M1$", tnt.Detail[0]);
            Assert.EndsWith("^Pickup^C01^W1", tnt.Detail[1]);
            Assert.False(svc.GetCfTnt("C01", "W9").Status);
        }
    }
}
