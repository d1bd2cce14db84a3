using System;
using System.IO;
using Xunit;

namespace selroZo.Tests
{
    /// <summary>
    /// Each job's records go through Utility as the windows call it, into a fresh data folder.
    /// </summary>
    public class LogTests : IDisposable
    {
        private readonly DateTime now = DateTime.Now;

        public LogTests()
        {
            Utility.ezpPath = Path.Combine(Path.GetTempPath(), "ezp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Utility.ezpPath);
        }

        public void Dispose()
        {
            Directory.Delete(Utility.ezpPath, true);
        }

        [Fact]
        public void HotHoldTrayLogIsReadBackInsideTheRangeAndToday()
        {
            // The writer allows an empty log time; the readers pass over such a line.
            Utility.WriteHHLog(new FoodLog { Food = "No Time", TimeIn = now.ToString(), TimeLog = "" });
            Utility.WriteHHLog(new FoodLog { Food = "Old Soup", TimeIn = now.AddDays(-2).ToString(), TimeLog = now.AddDays(-2).ToString(), Temp = "68", Initial = "CD" });
            Utility.WriteHHLog(new FoodLog { Food = "Soup", TimeIn = now.AddMinutes(-30).ToString(), TimeLog = now.ToString(), Temp = "70", Comments = "New Tray", Initial = "AB" });

            FoodLog[] inRange = new FoodLog[5];
            Utility.ReadHHLogs(inRange, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Soup", "70", "New Tray", "AB" }, new[] { inRange[0].Food, inRange[0].Temp, inRange[0].Comments, inRange[0].Initial });
            Assert.Equal(now.AddMinutes(-30).ToString(), inRange[0].TimeIn);
            Assert.Null(inRange[1]);

            FoodLog[] today = new FoodLog[5];
            Utility.ReadTodaysHHLogs(today);
            Assert.Equal("Soup", today[0].Food);
            Assert.Null(today[1]);
        }

        [Fact]
        public void FridgeCheckIsLoggedAndReadBackInItsRange()
        {
            Utility.WriteFFLog(new FridgeLog { Desc = "Freezer 2", Time = "" });
            Utility.WriteFFLog(new FridgeLog { Desc = "Freezer 1", Time = now.ToString(), LastTime = "", Temp = "-18", LastTemp = "-19", Comments = "Door Left Open", Initial = "AB" });

            FridgeLog[] log = new FridgeLog[5];
            Utility.ReadFFLogs(log, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Freezer 1", "-18", "-19", "Door Left Open", "AB", "" }, new[] { log[0].Desc, log[0].Temp, log[0].LastTemp, log[0].Comments, log[0].Initial, log[0].LastTime });

            FridgeLog[] before = new FridgeLog[5];
            Utility.ReadFFLogs(before, now.AddDays(-2), now.AddDays(-1));
            Assert.Null(before[0]);
        }

        [Fact]
        public void RecievedGoodsAreLoggedAndTheDemoStatusKeepsThreeRows()
        {
            Utility.WriteFRLog(new FoodRecieved { Date = "", Food = "No Date" });
            Utility.WriteFRLog(new FoodRecieved { Date = now.ToString(), Food = "Roast Beef", Batch = "B7", Supplied = "Supplier 1", UseBy = "20/12/2026", Temp = "4", Vehicle = "OK", Comments = "Satisfactory", Initial = "AB" });
            FoodRecieved[] log = new FoodRecieved[5];
            Utility.ReadFRLogs(log, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Roast Beef", "B7", "Supplier 1", "20/12/2026", "4", "OK", "Satisfactory", "AB" },
                new[] { log[0].Food, log[0].Batch, log[0].Supplied, log[0].UseBy, log[0].Temp, log[0].Vehicle, log[0].Comments, log[0].Initial });

            FoodRecieved[] rows = new FoodRecieved[12];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = new FoodRecieved { Food = "Food " + i, Supplied = "Supplier 1", Initial = "AB" };
            Utility.WriteFRStatus(rows);

            FoodRecieved[] status = new FoodRecieved[12];
            Utility.ReadFRStatus(status);
            Assert.Equal(new[] { "Food 0", "Food 1", "Food 2" }, new[] { status[0].Food, status[1].Food, status[2].Food });
            Assert.Equal("Supplier 1", status[2].Supplied);
            Assert.Equal("", status[3].Food);
            Assert.Equal("", status[11].Food);
        }

        [Fact]
        public void DeliveryIsLoggedAndItsStatusReadBack()
        {
            Utility.WriteDFLog(new FoodDelivery { Date = "", Food = "No Date" });
            Utility.WriteDFLog(new FoodDelivery { Date = now.ToString(), Food = "Cooked Turkey", Batch = "T1", Customer = "Cafe", UseBy = "18/12/2026", Temp = "3", Separation = "Yes", Comments = "", Initial = "AB" });
            FoodDelivery[] log = new FoodDelivery[5];
            Utility.ReadDFLogs(log, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Cooked Turkey", "T1", "Cafe", "18/12/2026", "3", "Yes", "", "AB" },
                new[] { log[0].Food, log[0].Batch, log[0].Customer, log[0].UseBy, log[0].Temp, log[0].Separation, log[0].Comments, log[0].Initial });

            Utility.InitDFStatus();
            FoodDelivery[] status = new FoodDelivery[12];
            Utility.ReadDFStatus(status);
            status[0] = new FoodDelivery { Food = "Cooked Turkey", Customer = "Cafe", Initial = "AB" };
            Utility.WriteDFStatus(status);
            Utility.ReadDFStatus(status);
            Assert.Equal(new[] { "Cooked Turkey", "Cafe", "AB", "" }, new[] { status[0].Food, status[0].Customer, status[0].Initial, status[1].Food });
        }

        [Fact]
        public void CookingStepsAreLoggedAndTheStatusReadBack()
        {
            Utility.WriteCookingLog(new CookRecord { Date = "", Food = "No Date" });
            Utility.WriteCookingLog(new CookRecord { Date = now.ToString(), Food = "Turkey", CoolTime = "14:00", CoolSign = "AB", Comments = "Covered" });
            CookRecord[] log = new CookRecord[5];
            Utility.ReadCookLogs(log, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Turkey", "", "", "", "14:00", "AB", "", "", "Covered" },
                new[] { log[0].Food, log[0].CookTime, log[0].CookTemp, log[0].CookSign, log[0].CoolTime, log[0].CoolSign, log[0].ReheatTemp, log[0].ReheatSign, log[0].Comments });

            Utility.InitCookStatus();
            CookRecord[] status = new CookRecord[12];
            Utility.ReadCookStatus(status);
            status[1] = new CookRecord { Food = "Chicken", CookTime = "12:00", CookTemp = "75" };
            Utility.WriteCookStatus(status);
            Utility.ReadCookStatus(status);
            Assert.Equal(new[] { "", "Chicken", "12:00", "75" }, new[] { status[0].Food, status[1].Food, status[1].CookTime, status[1].CookTemp });
        }

        [Fact]
        public void WeeklyTaskIsLoggedAndItsStatusReadBack()
        {
            Utility.WriteWeeklyLog(new TaskRecord { Task = "Clean Fridge", Date = now.ToString(), Comment = "Need Supplies", Initial = "AB" });
            TaskRecord[] log = new TaskRecord[5];
            Utility.ReadWeeklyLogs(log, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Clean Fridge", "Need Supplies", "AB" }, new[] { log[0].Task, log[0].Comment, log[0].Initial });

            Utility.InitWeeklyStatus();
            TaskRecord[] status = new TaskRecord[28];
            Utility.ReadWeeklyStatus(status);
            status[0] = new TaskRecord { Task = "Clean Fridge", Date = now.ToString(), Initial = "AB" };
            Utility.WriteWeeklyStatus(status);
            Utility.ReadWeeklyStatus(status);
            Assert.Equal(new[] { "Clean Fridge", now.ToString(), "AB", "" }, new[] { status[0].Task, status[0].Date, status[0].Initial, status[1].Task });
        }

        [Fact]
        public void DailyTaskIsLoggedAndItsStatusReadBack()
        {
            Utility.WriteDailyLog(new TaskRecord { Task = "Mop Floor", Date = now.ToString(), Comment = "Customer Spill", Initial = "AB" });
            TaskRecord[] log = new TaskRecord[5];
            Utility.ReadDailyLogs(log, now.AddMinutes(-1), now.AddMinutes(1));
            Assert.Equal(new[] { "Mop Floor", "Customer Spill", "AB" }, new[] { log[0].Task, log[0].Comment, log[0].Initial });

            Utility.InitDailyStatus();
            TaskRecord[] status = new TaskRecord[28];
            Utility.ReadDailyStatus(status);
            status[2] = new TaskRecord { Task = "Sweep Floor" };
            Utility.WriteDailyStatus(status);
            Utility.ReadDailyStatus(status);
            Assert.Equal(new[] { "", "Sweep Floor", "" }, new[] { status[0].Task, status[2].Task, status[2].Date });
        }

        [Fact]
        public void BlankStatusRowReadsBackAsEmptyFields()
        {
            Utility.WriteFRStatus(new[] { new FoodRecieved() });
            FoodRecieved[] status = new FoodRecieved[1];
            Utility.ReadFRStatus(status);
            Assert.Equal(new[] { "", "", "", "", "", "", "", "", "" },
                new[] { status[0].Date, status[0].Food, status[0].Batch, status[0].Supplied, status[0].UseBy, status[0].Temp, status[0].Vehicle, status[0].Comments, status[0].Initial });
        }
    }
}
