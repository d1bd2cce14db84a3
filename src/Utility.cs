/*
 * Stores and retrieves the program's records as text files in a single data folder, and loads its
 * settings and user list. GetezpPath must run first to build the folder names. LoadEZPPath then
 * confirms, follows or creates the data folder, because every Get*Path method combines a file name
 * with the shared static ezpPath. Each record kind (fridge, hot holding, received, delivered,
 * cooking, weekly and daily tasks) has an append-only history file, filtered by date when read,
 * and a status file rewritten whole; both hold one tab-separated tag line per record, parsed by a
 * matching Parse method. Settings and the text user list pass through EncryptionHelper, users can
 * also come from a fixed-layout binary time clock file, and results land in static fields of
 * MainWindow.
 */
using System;
using System.IO;
using System.Windows;


namespace selroZo
{
    /// <summary>
    /// Holds only static members, so the path fields below are one process-wide state shared by
    /// every caller. Any method that reads or writes a record file depends on ezpPath having been
    /// settled first.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Root folder of the installation under the shared documents folder. Only GetezpPath sets
        /// it. LoadEZPPath checks whether it exists to tell a first run from a later one, and names
        /// it in its prompts.
        /// </summary>
        public static string DR14Path;
        /// <summary>
        /// Data folder that every Get*Path method passes to Path.Combine. GetezpPath gives it a
        /// default inside DR14Path, and LoadEZPPath may overwrite it with the first line of
        /// ezpPathFile, moving every record file at once. Until GetezpPath runs it is null, and
        /// Path.Combine rejects a null argument.
        /// </summary>
        public static string ezpPath;
        /// <summary>
        /// Text file whose first line, when present, replaces ezpPath. It sits beside the data
        /// folder rather than inside it, so it can be found before the data folder is known.
        /// </summary>
        public static string ezpPathFile;
        /// <summary>
        /// Initialized once, when the class is first used, from the documents folder shared by all
        /// users of the machine rather than the current user's own.
        /// </summary>
        public static string documentsPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);

        /// <summary>
        /// Builds the three path fields from documentsPath without touching the disk. The demo
        /// folders are chosen only by an exact, case-sensitive match of constant.DEMO with "YES";
        /// any other value selects the regular folders. The two folder paths end in a backslash,
        /// which Path.Combine accepts as it is.
        /// </summary>
        public static void GetezpPath()
        {
            bool Demo = constant.DEMO.Equals("YES") ? true : false;

            if (Demo == true)
            {
                DR14Path = documentsPath + "\\RS DEMO 14\\";
                ezpPath = documentsPath + "\\RS DEMO 14\\ezp\\";
                ezpPathFile = documentsPath + "\\RS DEMO 14\\ezpPath.txt";
            }
            else
            {
                DR14Path = documentsPath + "\\DR14\\";
                ezpPath = documentsPath + "\\DR14\\ezp\\";
                ezpPathFile = documentsPath + "\\DR14\\ezpPath.txt";
            }
        }
        /// <summary>
        /// Turns the stored business text into displayable lines: each "&lt;cr&gt;" token becomes a
        /// carriage return and each "&lt;cn&gt;" a line feed, so the pair "&lt;cr&gt;&lt;cn&gt;"
        /// yields a Windows line break.
        /// </summary>
        public static string GetBizName()
        {
            return constant.BIZADR.Replace("<cr>", "\r").Replace("<cn>", "\n");
        }
        /// <summary>
        /// Plain-text user list written by WriteTC and read by ReadTC when the binary time clock
        /// file is not used. Like every getter here, it is only as right as ezpPath at the moment
        /// of the call.
        /// </summary>
        public static string GetUserNamesPath()
        {
            return Path.Combine(ezpPath, "LogUserNames.txt");
        }
        public static string GetSettingsPath()
        {
            return Path.Combine(ezpPath, "LogSettings.txt");
        }
        /// <summary>
        /// Binary time clock file that ReadTC reads with a fixed record layout; nothing in this
        /// class writes it.
        /// </summary>
        public static string GetTimeClockPath()
        {
            return Path.Combine(ezpPath, "TCDB.drt");
        }
        /// <summary>
        /// Settles ezpPath and returns false when the program should stop. If DR14Path exists: data
        /// folder and redirect file both present means follow the file; the data folder alone means
        /// keep the default; the redirect file alone means follow it; neither means offer to create
        /// the data folder, with network installs first asked whether this machine is the server.
        /// If DR14Path is absent, it offers to create everything. Each refusal, and each redirect
        /// to a missing folder, shows a message box and returns false.
        /// </summary>
        public static bool LoadEZPPath()
        {
            if (Directory.Exists(DR14Path))
            {
                if (Directory.Exists(ezpPath))
                {
                    if (File.Exists(ezpPathFile))
                    {
                        // Only the first line is used, and it replaces ezpPath outright, so every
                        // later Get*Path call points into that folder. An empty file makes
                        // ReadLine return null, and Directory.Exists reports null as missing, so
                        // that case ends in the message below.
                        try
                        {
                            using (StreamReader fs = new StreamReader(ezpPathFile))
                            {
                                ezpPath = fs.ReadLine();
                                fs.Close();
                            }
                            // The redirected folder has to exist already; unlike the default
                            // folder, nothing here creates it.
                            if (!Directory.Exists(ezpPath))
                            {
                                MessageBox.Show("Error: did not find database at:\n" + ezpPath, "Alert", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                return false;
                            }
                        }
                        catch (Exception e)
                        {
                            // Reached when the redirect file cannot be opened or read. The message
                            // shows ezpPath, which still holds the default unless the read had
                            // already replaced it.
                            MessageBox.Show("Error: reading database path file\n" + ezpPath + "\n" + e.Message, "Alert", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return false;
                        }
                    }
                }
                else if (File.Exists(ezpPathFile))
                {
                    try
                    {
                        using (StreamReader fs = new StreamReader(ezpPathFile))
                        {
                            ezpPath = fs.ReadLine();
                            fs.Close();
                        }
                        if (!Directory.Exists(ezpPath))
                        {
                            MessageBox.Show("Error: did not find database at:\n" + ezpPath, "Alert", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Error: reading database path file\n" + ezpPath + "\n" + e.Message, "Alert", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return false;
                    }
                }
                else
                {
                    // Network installs ask two questions: whether this machine is the server, then
                    // whether to create the database here. A No to either returns false after a
                    // message that points the user to the POS.
                    if (constant.PRODUCT == constant.NETWORK)
                    {
                        if (MessageBox.Show("There seems to be no database on this computer.\nIs this computer the server?\n" + DR14Path, "Alert", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            if (MessageBox.Show("Create a new database on this computer and make this the server?\n" + DR14Path, "Alert", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                            {
                                // Creates the default data folder inside the existing DR14Path.
                                // ezpPath keeps its default value and the method goes on to return
                                // true.
                                Directory.CreateDirectory(ezpPath);
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Run this program from the POS to create a path to the network. After the first time you can run the program directly.\nClosing program.");
                                return false;
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("If you are using the Network POS then run this program from the POS. That should create the network path.\nClosing program.");
                            return false;
                        }
                    }
                    else
                    {
                        // Single-machine installs get one question, and a No returns false with no
                        // further message.
                        if (MessageBox.Show("There seems to be no database on this computer.\nCreate a new database on this computer?\n" + DR14Path, "Alert", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            Directory.CreateDirectory(ezpPath);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // DR14Path itself is missing, so this branch never looks for a redirect file.
                // Directory.CreateDirectory on ezpPath also creates the missing DR14Path above it.
                if (MessageBox.Show("There seems to be no database.\nCreate a new database on this computer and make this the server?\n" + DR14Path, "Alert", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    Directory.CreateDirectory(ezpPath);
                }
                else
                {
                    MessageBox.Show("If you are using the Network POS then run this program from the POS. That should create the network path.\nClosing program.");
                    return false;
                }
            }
            // True also covers the case where both folders exist without a redirect file, leaving
            // ezpPath at the default set by GetezpPath.
            return true;
        }
        /// <summary>
        /// Sets the shared MainWindow.Now and returns it as text. With UseNetTime on, the time
        /// comes from the Date header of an HTTP response. Otherwise, or when the request fails
        /// with a WebException, the local clock is used. While UseNetTime is on, each call makes a
        /// blocking network request.
        /// </summary>
        public static string GetNetTime()
        {
            if (MainWindow.UseNetTime)
                try
                {
                    // Only the response headers are used, and the response is disposed when the
                    // using block ends.
                    using (var netTime = System.Net.WebRequest.Create("http://www.google.com").GetResponse())
                    {
                        // HTTP Date headers follow the RFC 1123 pattern with a literal GMT suffix,
                        // so the value is parsed with the invariant culture as universal time and
                        // then converted to the machine's local zone. Only WebException is caught,
                        // so a header that does not fit the pattern raises a FormatException to
                        // the caller.
                        MainWindow.Now = DateTime.ParseExact(netTime.Headers["date"], "ddd, dd MMM yyyy HH:mm:ss 'GMT'", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AssumeUniversal).ToLocalTime();
                    }
                }
                catch (System.Net.WebException)
                {
                    MainWindow.Now = DateTime.Now;
                }
            else
                MainWindow.Now = DateTime.Now;

            // Returns the moment now stored in MainWindow.Now, formatted with the current culture.
            return MainWindow.Now.ToString();
        }
        /// <summary>
        /// Appends one fridge record as a single line to the history file, creating the file if
        /// needed. Time and LastTime are parsed and reformatted in the current culture, so every
        /// stored time has the shape ReadFFLogs expects. An empty string stays empty, while a
        /// non-empty value that does not parse throws before the line is written.
        /// </summary>
        public static void WriteFFLog(FridgeLog log)
        {
            string sTag;
            string sTime;
            string sLastTime;

            using (StreamWriter sr = new StreamWriter(GetFFLogPath(), true))
            {
                if (log.Time == "")
                    sTime = "";
                else
                    sTime = DateTime.Parse(log.Time).ToString();
                if (log.LastTime == "")
                    sLastTime = "";
                else
                    sLastTime = DateTime.Parse(log.LastTime).ToString();
                // Each field is written as opening tag, tab, value, tab, closing tag in the form
                // <Name/>, and ParseFFString relies on exactly that single tab on each side. A
                // value must therefore not contain its own closing tag text. The <Time> tag has no
                // leading tab, which does not matter because the parser finds every tag by its own
                // text.
                sTag = "<Fridge>" +
                    "\t<Desc>" +
                    "\t" + log.Desc +
                    "\t<Desc/>" +
                    "<Time>" +
                    "\t" + sTime +
                    "\t<Time/>" +
                    "\t<LastTime>" +
                    "\t" + sLastTime +
                    "\t<LastTime/>" +
                    "\t<Temp>" +
                    "\t" + log.Temp +
                    "\t<Temp/>" +
                     "\t<LastTemp>" +
                    "\t" + log.LastTemp +
                    "\t<LastTemp/>" +
                    "\t<Comments>" +
                    "\t" + log.Comments +
                    "\t<Comments/>" +
                    "\t<Initial>" +
                    "\t" + log.Initial +
                    "\t<Initial/>" +
                    "\t<Fridge/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }
        /// <summary>
        /// Copies into the caller's array, from index 0 and in file order, each history record
        /// whose Time falls between dtStart and dtEnd, both ends included. Reading stops when the
        /// file ends or the array is full, and slots past the last match keep whatever the caller
        /// put there. Example: with bounds 08:00 and 17:00 on one day, records at 07:59, 08:00 and
        /// 17:00 fill slots 0 and 1 with the last two. A missing file leaves the array untouched.
        /// </summary>
        public static void ReadFFLogs(FridgeLog[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetFFLogPath()))
            {
                DateTime dt;
                FridgeLog rec;
                using (StreamReader sr = new StreamReader(GetFFLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseFFString(sr.ReadLine());
                        // Records with an empty or unparseable Time fail TryParse and are skipped
                        // without using a slot.
                        if (DateTime.TryParse(rec.Time, out dt) && dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Creates the status file from 12 new records, but only when the file is absent; an
        /// existing file is left as it is.
        /// </summary>
        public static void InitFFStatus()
        {
            if (!File.Exists(GetFFStatusPath()))
            {
                // The defaults of a new FridgeLog are what get written, and string concatenation
                // writes a null field as nothing. In demo builds, WriteFFStatus keeps only the
                // first three records.
                FridgeLog[] log = new FridgeLog[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new FridgeLog();
                WriteFFStatus(log);
            }
        }
        /// <summary>
        /// Rewrites the whole status file, one line per array slot in order, so line n becomes slot
        /// n when ReadFFStatus reads it back. In demo builds the loop breaks at index 3, so at most
        /// three lines are written. Fields go out as stored, without the reformatting WriteFFLog
        /// applies. Each line also gets a CheckTime field that ParseFFString does not read back.
        /// </summary>
        public static void WriteFFStatus(FridgeLog[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetFFStatusPath()))
            {
                string sTag, sTime;
                for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    // CheckTime is LastTime moved forward by MainWindow.FFTempReminder hours: a
                    // LastTime of 08:00 with a reminder of 4 gives 12:00 the same day. A LastTime
                    // that does not parse, or one that is null rather than empty, lands in the
                    // catch and yields an empty CheckTime.
                    if (log[i].LastTime != "")
                        try
                        {
                            DateTime dt = DateTime.Parse(log[i].LastTime);
                            dt = dt.AddHours(MainWindow.FFTempReminder);
                            sTime = dt.ToString();
                        }
                        catch
                        {
                            sTime = "";
                        }
                    else
                        sTime = "";
                    sTag = "<Fridge>" +
                        "\t<Desc>" +
                        "\t" + log[i].Desc +
                        "\t<Desc/>" +
                        "\t<Time>" +
                        "\t" + log[i].Time +
                        "\t<Time/>" +
                        "\t<LastTime>" +
                        "\t" + log[i].LastTime +
                        "\t<LastTime/>" +
                        "\t<Temp>" +
                        "\t" + log[i].Temp +
                        "\t<Temp/>" +
                         "\t<LastTemp>" +
                        "\t" + log[i].LastTemp +
                        "\t<LastTemp/>" +
                        "\t<Comments>" +
                        "\t" + log[i].Comments +
                        "\t<Comments/>" +
                        "\t<Initial>" +
                        "\t" + log[i].Initial +
                        "\t<Initial/>" +
                        "\t<CheckTime>" +
                        "\t" + sTime +
                        "\t<CheckTime/>" +
                        "\t<Fridge/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Loads the status file into the caller's array, line n into slot n, up to the array's
        /// length. Every slot is first set to one new default record, so when the file is missing
        /// or shorter than the array, the remaining slots hold that default instead of the caller's
        /// old values. Lines are parsed without checking their wrapper tag, and a blank line
        /// becomes a record with every field empty.
        /// </summary>
        public static void ReadFFStatus(FridgeLog[] log)
        {
            FridgeLog rec = new FridgeLog();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetFFStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetFFStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseFFString(sRec);
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Extracts each field by finding its opening tag, skipping the tag plus one tab, and
        /// stopping one character before the closing tag, which drops the tab in front of it. Every
        /// field starts as an empty string and is overwritten only when the computed length is
        /// positive, so a field with no value, or with neither tag present, stays empty. Each tag
        /// is searched from the start of the line, so field order in the line does not matter.
        /// </summary>
        public static FridgeLog ParseFFString(string sRec)
        {
            int iStart;
            int iLen;
            FridgeLog rec = new FridgeLog();

            rec.Desc = "";
            rec.Time = "";
            rec.LastTime = "";
            rec.Temp = "";
            rec.LastTemp = "";
            rec.Comments = "";
            rec.Initial = "";

            // Worked example: in "<Fridge>\t<Desc>\tA\t<Desc/>", "<Desc>" is found at 9, so iStart
            // is 9 + 7 = 16. "<Desc/>" is at 18, so iLen is 18 - 16 - 1 = 1 and Desc becomes "A".
            // With an empty value the closing tag sits at 17, giving iLen 0, so Desc stays empty.
            iStart = sRec.IndexOf("<Desc>") + ("<Desc>\t").Length;
            iLen = sRec.IndexOf("<Desc/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Desc = sRec.Substring(iStart, iLen);

            // Because the search text includes the angle bracket, "<Time>" does not match inside
            // "<LastTime>", and "<Temp>" does not match inside "<LastTemp>", so each pair is read
            // separately.
            iStart = sRec.IndexOf("<Time>") + ("<Time>\t").Length;
            iLen = sRec.IndexOf("<Time/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Time = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<LastTime>") + ("<LastTime>\t").Length;
            iLen = sRec.IndexOf("<LastTime/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.LastTime = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Temp>") + ("<Temp>\t").Length;
            iLen = sRec.IndexOf("<Temp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Temp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<LastTemp>") + ("<LastTemp>\t").Length;
            iLen = sRec.IndexOf("<LastTemp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.LastTemp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comments>") + ("<Comments>\t").Length;
            iLen = sRec.IndexOf("<Comments/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comments = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Initial>") + ("<Initial>\t").Length;
            iLen = sRec.IndexOf("<Initial/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Initial = sRec.Substring(iStart, iLen);

            return rec;
        }

        /// <summary>
        /// The fridge comment and description lists are only named here; this class neither reads
        /// nor writes those files.
        /// </summary>
        public static string GetFFCommentsPath()
        {
            return Path.Combine(ezpPath, "LogFFComments.txt");
        }
        public static string GetFFDescriptionsPath()
        {
            return Path.Combine(ezpPath, "LogFFDescriptions.txt");
        }
        /// <summary>
        /// History file that WriteFFLog appends to and ReadFFLogs filters by date.
        /// </summary>
        public static string GetFFLogPath()
        {
            return Path.Combine(ezpPath, "LogFFRecords.txt");
        }
        /// <summary>
        /// Status file that WriteFFStatus overwrites in full and ReadFFStatus loads slot by slot.
        /// </summary>
        public static string GetFFStatusPath()
        {
            return Path.Combine(ezpPath, "LogFFStatus.txt");
        }
        /// <summary>
        /// Appends one hot holding record to the history file. TimeLog may be empty and is
        /// otherwise reformatted in the current culture. TimeIn has no empty check, so it must hold
        /// a parseable time, or DateTime.Parse throws and the line is not written.
        /// </summary>
        public static void WriteHHLog(FoodLog log)
        {
            string sTag;
            string sTimeLog;
            using (StreamWriter sr = new StreamWriter(GetHHLogPath(), true))
            {
                if (log.TimeLog == "")
                    sTimeLog = "";
                else
                    sTimeLog = DateTime.Parse(log.TimeLog).ToString();
                sTag = "<HotFood>" +
                    "\t<TimeLog>" +
                    "\t" + sTimeLog +
                    "\t<TimeLog/>" +
                    "\t<Food>" +
                    "\t" + log.Food +
                    "\t<Food/>" +
                    "\t<TimeIn>" +
                    "\t" + DateTime.Parse(log.TimeIn).ToString() +
                    "\t<TimeIn/>" +
                    "\t<Temp>" +
                    "\t" + log.Temp +
                    "\t<Temp/>" +
                    "\t<Comments>" +
                    "\t" + log.Comments +
                    "\t<Comments/>" +
                    "\t<Initial>" +
                    "\t" + log.Initial +
                    "\t<Initial/>" +
                    "\t<HotFood/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }
        /// <summary>
        /// Same date-range copy as ReadFFLogs, filtering on TimeLog. Matches fill the caller's
        /// array from index 0, bounds are inclusive, unparseable TimeLog values are skipped, and
        /// unmatched slots keep their old contents.
        /// </summary>
        public static void ReadHHLogs(FoodLog[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetHHLogPath()))
            {
                DateTime dt;
                FoodLog rec;
                using (StreamReader sr = new StreamReader(GetHHLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseHHString(sr.ReadLine());
                        if (DateTime.TryParse(rec.TimeLog, out dt) && dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Collects the history records logged on today's calendar date by the local clock,
        /// DateTime.Now, not MainWindow.Now. Only lines containing the closing "&lt;HotFood/&gt;"
        /// tag are considered, so a line cut off before its end is skipped. Unlike the range
        /// readers, there is no bound on the time of day.
        /// </summary>
        public static void ReadTodaysHHLogs(FoodLog[] log)
        {
            if (File.Exists(GetHHLogPath()))
            {
                string sRec;
                string sYear = DateTime.Now.Year.ToString();
                string sMonth = DateTime.Now.Month.ToString();
                string sDay = DateTime.Now.Day.ToString();
                DateTime dt;
                FoodLog rec;
                using (StreamReader sr = new StreamReader(GetHHLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();

                        if (sRec.Contains("<HotFood/>"))
                        {
                            rec = ParseHHString(sRec);
                            // Year, month and day are compared as decimal strings, which gives the
                            // same result as comparing the numbers. All three must match, so a
                            // record from the same day of another month fails the month check.
                            if (DateTime.TryParse(rec.TimeLog, out dt) && dt.Year.ToString() == sYear)
                                if (dt.Month.ToString() == sMonth)
                                    if (dt.Day.ToString() == sDay)
                                        log[i++] = rec;
                        }
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Creates the hot holding status file from 12 new records, but only when it does not exist
        /// yet; demo builds keep three of them.
        /// </summary>
        public static void InitHHStatus()
        {
            if (!File.Exists(GetHHStatusPath()))
            {
                FoodLog[] log = new FoodLog[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new FoodLog();
                WriteHHStatus(log);
            }
        }
        /// <summary>
        /// Rewrites the whole status file, line n from slot n, stopping at index 3 in demo builds.
        /// Besides the fields ParseHHString reads, each line gets a CheckTime of TimeLog plus
        /// MainWindow.HHTempReminder minutes and an EmptyTime of TimeIn plus
        /// MainWindow.HHOutReminder minutes. Example: TimeLog 12:00 with a reminder of 60 gives
        /// CheckTime 13:00, and TimeIn 12:00 with 90 gives EmptyTime 13:30.
        /// </summary>
        public static void WriteHHStatus(FoodLog[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetHHStatusPath()))
            {
                string sTag, sTimeLog, sTimeCheck, sTimeIn;
                for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    DateTime dt;
                    // An empty TimeIn gives an empty EmptyTime, and a TimeIn that does not parse
                    // also ends up empty through the catch. TimeIn itself is still written
                    // unchanged.
                    if (log[i].TimeIn == "")
                        sTimeIn = "";
                    else
                    {
                        try
                        {
                            dt = DateTime.Parse(log[i].TimeIn);
                            dt = dt.AddMinutes(MainWindow.HHOutReminder);
                            sTimeIn = dt.ToString();
                        }
                        catch
                        {
                            sTimeIn = "";
                        }
                    }
                    // TimeLog is written reformatted in the current culture. When it is empty or
                    // does not parse, both TimeLog and CheckTime are written empty, so an
                    // unreadable TimeLog does not survive into the status line.
                    if (log[i].TimeLog == "")
                    {
                        sTimeLog = "";
                        sTimeCheck = "";
                    }
                    else
                    {

                        try
                        {
                            dt = DateTime.Parse(log[i].TimeLog);
                            sTimeLog = dt.ToString();
                            dt = DateTime.Parse(log[i].TimeLog);
                            dt = dt.AddMinutes(MainWindow.HHTempReminder);
                            sTimeCheck = dt.ToString();
                        }
                        catch
                        {
                            sTimeLog = "";
                            sTimeCheck = "";
                        }
                    }
                    sTag = "<HotFood>" +
                        "\t<TimeLog>" +
                        "\t" + sTimeLog +
                        "\t<TimeLog/>" +
                        "\t<Food>" +
                        "\t" + log[i].Food +
                        "\t<Food/>" +
                        "\t<TimeIn>" +
                        "\t" + log[i].TimeIn +
                        "\t<TimeIn/>" +
                        "\t<Temp>" +
                        "\t" + log[i].Temp +
                        "\t<Temp/>" +
                        "\t<Comments>" +
                        "\t" + log[i].Comments +
                        "\t<Comments/>" +
                        "\t<Initial>" +
                        "\t" + log[i].Initial +
                        "\t<Initial/>" +
                        "\t<CheckTime>" +
                        "\t" + sTimeCheck +
                        "\t<CheckTime/>" +
                        "\t<EmptyTime>" +
                        "\t" + sTimeIn +
                        "\t<EmptyTime/>" +
                        "\t<HotFood/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Pre-fills every slot with one default record, then loads status lines into consecutive
        /// slots up to the array length, so a missing or short file leaves defaults rather than
        /// stale values in the rest. The CheckTime and EmptyTime fields in the lines are not
        /// extracted.
        /// </summary>
        public static void ReadHHStatus(FoodLog[] log)
        {
            FoodLog rec = new FoodLog();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetHHStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetHHStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseHHString(sRec);
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Reads the six hot holding fields with the same tag arithmetic as ParseFFString: skip the
        /// opening tag and one tab, stop one character before the closing tag, and keep the empty
        /// default when the length is not positive. The CheckTime and EmptyTime fields that
        /// WriteHHStatus adds are ignored.
        /// </summary>
        public static FoodLog ParseHHString(string sRec)
        {
            int iStart;
            int iLen;
            FoodLog rec = new FoodLog();

            rec.Comments = "";
            rec.Food = "";
            rec.Initial = "";
            rec.Temp = "";
            rec.TimeLog = "";
            rec.TimeIn = "";

            iStart = sRec.IndexOf("<TimeLog>") + ("<TimeLog>\t").Length;
            iLen = sRec.IndexOf("<TimeLog/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.TimeLog = sRec.Substring(iStart, iLen);

            iStart= sRec.IndexOf("<Food>") + ("<Food>\t").Length;
            iLen = sRec.IndexOf("<Food/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Food = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<TimeIn>") + ("<TimeIn>\t").Length;
            iLen = sRec.IndexOf("<TimeIn/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.TimeIn = sRec.Substring(iStart, iLen);
            
            iStart= sRec.IndexOf("<Temp>") + ("<Temp>\t").Length;
            iLen = sRec.IndexOf("<Temp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Temp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comments>") + ("<Comments>\t").Length;
            iLen = sRec.IndexOf("<Comments/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comments = sRec.Substring(iStart, iLen);

            iStart= sRec.IndexOf("<Initial>") + ("<Initial>\t").Length;
            iLen = sRec.IndexOf("<Initial/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Initial = sRec.Substring(iStart, iLen);

            return rec;
        }
        public static void RecordError(string str)
        {
        }
        /// <summary>
        /// History file for hot holding records, appended by WriteHHLog and read by ReadHHLogs and
        /// ReadTodaysHHLogs.
        /// </summary>
        public static string GetHHLogPath()
        {
            return Path.Combine(ezpPath, "LogHHRecords.txt");
        }
        public static string GetHHFoodPath()
        {
            return Path.Combine(ezpPath, "LogHHFood.txt");
        }
        public static string GetHHStatusPath()
        {
            return Path.Combine(ezpPath, "LogHHStatus.txt");
        }
        public static string GetHHCommentsPath()
        {
            return Path.Combine(ezpPath, "LogHHComments.txt");
        }

        /// <summary>
        /// Appends one received-food record to the history file. Date may be empty and is otherwise
        /// reformatted in the current culture; a non-empty Date that does not parse throws. Every
        /// other field is written as given. The wrapper tag is spelled "&lt;Recieved&gt;", and
        /// ParseFRString ignores wrapper tags, so only the field tags must stay as they are.
        /// </summary>
        public static void WriteFRLog(FoodRecieved log)
        {
            string sTag;
            string sDate;
            using (StreamWriter sr = new StreamWriter(GetFRLogPath(), true))
            {
                if (log.Date == "")
                    sDate = "";
                else
                    sDate = DateTime.Parse(log.Date).ToString();
                sTag = "<Recieved>" +
                    "\t<Date>" +
                    "\t" + sDate +
                    "\t<Date/>" +
                    "\t<Food>" +
                    "\t" + log.Food +
                    "\t<Food/>" +
                    "\t<Batch>" +
                    "\t" + log.Batch +
                    "\t<Batch/>" +
                    "\t<Supplied>" +
                    "\t" + log.Supplied +
                    "\t<Supplied/>" +
                    "\t<UseBy>" +
                    "\t" + log.UseBy +
                    "\t<UseBy/>" +
                    "\t<Temp>" +
                    "\t" + log.Temp +
                    "\t<Temp/>" +
                    "\t<Vehicle>" +
                    "\t" + log.Vehicle +
                    "\t<Vehicle/>" +
                    "\t<Comments>" +
                    "\t" + log.Comments +
                    "\t<Comments/>" +
                    "\t<Initial>" +
                    "\t" + log.Initial +
                    "\t<Initial/>" +
                    "\t<Recieved/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }
        /// <summary>
        /// Copies received records whose Date lies within dtStart and dtEnd, inclusive, into the
        /// caller's array from index 0 in file order. Unparseable dates are skipped, reading stops
        /// when the array is full, and unmatched slots keep their previous contents.
        /// </summary>
        public static void ReadFRLogs(FoodRecieved[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetFRLogPath()))
            {
                DateTime dt;
                FoodRecieved rec;
                using (StreamReader sr = new StreamReader(GetFRLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseFRString(sr.ReadLine());
                        if (DateTime.TryParse(rec.Date, out dt) && dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// History file for received food, appended one record at a time; GetFRStatusPath names the
        /// status file that is rewritten whole.
        /// </summary>
        public static string GetFRLogPath()
        {
            return Path.Combine(ezpPath, "LogFRRecords.txt");
        }
        public static string GetRecievedCommentsPath()
        {
            return Path.Combine(ezpPath, "LogFRComments.txt");
        }
        public static string GetFRStatusPath()
        {
            return Path.Combine(ezpPath, "LogFRStatus.txt");
        }
        /// <summary>
        /// Writes an initial received-food status file of 12 new records (three in demo builds),
        /// only when none exists.
        /// </summary>
        public static void InitFRStatus()
        {
            if (!File.Exists(GetFRStatusPath()))
            {
                FoodRecieved[] log = new FoodRecieved[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new FoodRecieved();
                WriteFRStatus(log);
            }
        }
        /// <summary>
        /// Rewrites the received-food status file, one line per slot and at most three in demo
        /// builds. Unlike WriteFRLog, it writes Date exactly as stored, without parsing, so any
        /// text survives the round trip through ParseFRString.
        /// </summary>
        public static void WriteFRStatus(FoodRecieved[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetFRStatusPath()))
            {
                string sTag;
                for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    sTag = "<Recieved>" +
                        "\t<Date>" +
                        "\t" + log[i].Date +
                        "\t<Date/>" +
                        "\t<Food>" +
                        "\t" + log[i].Food +
                        "\t<Food/>" +
                        "\t<Batch>" +
                        "\t" + log[i].Batch +
                        "\t<Batch/>" +
                        "\t<Supplied>" +
                        "\t" + log[i].Supplied +
                        "\t<Supplied/>" +
                        "\t<UseBy>" +
                        "\t" + log[i].UseBy +
                        "\t<UseBy/>" +
                        "\t<Temp>" +
                        "\t" + log[i].Temp +
                        "\t<Temp/>" +
                        "\t<Vehicle>" +
                        "\t" + log[i].Vehicle +
                        "\t<Vehicle/>" +
                        "\t<Comments>" +
                        "\t" + log[i].Comments +
                        "\t<Comments/>" +
                        "\t<Initial>" +
                        "\t" + log[i].Initial +
                        "\t<Initial/>" +
                        "\t<Recieved/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Pre-fills every slot with one default record, then reads status lines into consecutive
        /// slots up to the array's length, so extra slots keep the default when the file is missing
        /// or short.
        /// </summary>
        public static void ReadFRStatus(FoodRecieved[] log)
        {
            FoodRecieved rec = new FoodRecieved();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetFRStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetFRStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseFRString(sRec);
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Extracts the nine received-food fields with the opening-tag-plus-tab,
        /// closing-tag-minus-one arithmetic shared by the other parsers. Date is read last, but
        /// each tag is searched from the start of the line, so the order of reads has no effect. A
        /// field whose value is empty, or whose tags are both missing, stays an empty string.
        /// </summary>
        public static FoodRecieved ParseFRString(string sRec)
        {
            int iStart;
            int iLen;
            FoodRecieved rec = new FoodRecieved();

            rec.Food = "";
            rec.Batch = "";
            rec.Supplied = "";
            rec.UseBy = "";
            rec.Temp = "";
            rec.Vehicle = "";
            rec.Comments = "";
            rec.Initial = "";
            rec.Date = "";


            iStart = sRec.IndexOf("<Food>") + ("<Food>\t").Length;
            iLen = sRec.IndexOf("<Food/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Food = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Batch>") + ("<Batch>\t").Length;
            iLen = sRec.IndexOf("<Batch/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Batch = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Supplied>") + ("<Supplied>\t").Length;
            iLen = sRec.IndexOf("<Supplied/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Supplied = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<UseBy>") + ("<UseBy>\t").Length;
            iLen = sRec.IndexOf("<UseBy/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.UseBy = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Temp>") + ("<Temp>\t").Length;
            iLen = sRec.IndexOf("<Temp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Temp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Vehicle>") + ("<Vehicle>\t").Length;
            iLen = sRec.IndexOf("<Vehicle/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Vehicle = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comments>") + ("<Comments>\t").Length;
            iLen = sRec.IndexOf("<Comments/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comments = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Initial>") + ("<Initial>\t").Length;
            iLen = sRec.IndexOf("<Initial/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Initial = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Date>") + ("<Date>\t").Length;
            iLen = sRec.IndexOf("<Date/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Date = sRec.Substring(iStart, iLen);

            return rec;
        }
        /// <summary>
        /// Food list file for received records. GetDFFoodPath returns the same file name, so
        /// received and delivered records draw on one shared list.
        /// </summary>
        public static string GetFRFoodPath()
        {
            return Path.Combine(ezpPath, "LogFRFood.txt");
        }
        public static string GetVehiclePath()
        {
            return Path.Combine(ezpPath, "LogFRVehicle.txt");
        }
        public static string GetSuppliedPath()
        {
            return Path.Combine(ezpPath, "LogFRSupplied.txt");
        }

        /// <summary>
        /// Appends one delivery record with the wrapper tag "&lt;Delevery&gt;" as spelled. Date is
        /// reformatted in the current culture unless empty, and a non-empty Date that does not
        /// parse throws before the line is written.
        /// </summary>
        public static void WriteDFLog(FoodDelivery log)
        {
            string sTag;
            string sDate;
            using (StreamWriter sr = new StreamWriter(GetDFLogPath(), true))
            {
                if (log.Date == "")
                    sDate = "";
                else
                    sDate = DateTime.Parse(log.Date).ToString();
                sTag = "<Delevery>" +
                    "\t<Date>" +
                    "\t" + sDate +
                    "\t<Date/>" +
                    "\t<Food>" +
                    "\t" + log.Food +
                    "\t<Food/>" +
                    "\t<Batch>" +
                    "\t" + log.Batch +
                    "\t<Batch/>" +
                    "\t<Customer>" +
                    "\t" + log.Customer +
                    "\t<Customer/>" +
                    "\t<UseBy>" +
                    "\t" + log.UseBy +
                    "\t<UseBy/>" +
                    "\t<Temp>" +
                    "\t" + log.Temp +
                    "\t<Temp/>" +
                    "\t<Separation>" +
                    "\t" + log.Separation +
                    "\t<Separation/>" +
                    "\t<Comments>" +
                    "\t" + log.Comments +
                    "\t<Comments/>" +
                    "\t<Initial>" +
                    "\t" + log.Initial +
                    "\t<Initial/>" +
                    "\t<Delevery/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }
        /// <summary>
        /// Date-range copy for delivery history: inclusive bounds, unparseable dates skipped, and
        /// matches placed from index 0 in file order until the array is full. Remaining slots are
        /// left untouched.
        /// </summary>
        public static void ReadDFLogs(FoodDelivery[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetDFLogPath()))
            {
                DateTime dt;
                FoodDelivery rec;
                using (StreamReader sr = new StreamReader(GetDFLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseDFString(sr.ReadLine());
                        if (DateTime.TryParse(rec.Date, out dt) && dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }
        public static string GetDFLogPath()
        {
            return Path.Combine(ezpPath, "LogDFRecords.txt");
        }
        public static string GetDeliveryCommentsPath()
        {
            return Path.Combine(ezpPath, "LogDFComments.txt");
        }
        public static string GetDFStatusPath()
        {
            return Path.Combine(ezpPath, "LogDFStatus.txt");
        }
        /// <summary>
        /// Creates the delivery status file from 12 new records, only if it is missing; demo builds
        /// write three.
        /// </summary>
        public static void InitDFStatus()
        {
            if (!File.Exists(GetDFStatusPath()))
            {
                FoodDelivery[] log = new FoodDelivery[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new FoodDelivery();
                WriteDFStatus(log);
            }
        }
        /// <summary>
        /// Overwrites the delivery status file with one line per slot, breaking at index 3 in demo
        /// builds. All fields, Date included, are written as stored with no conversion.
        /// </summary>
        public static void WriteDFStatus(FoodDelivery[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetDFStatusPath()))
            {
                string sTag;
                for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    sTag = "<Delevery>" +
                        "\t<Date>" +
                        "\t" + log[i].Date +
                        "\t<Date/>" +
                        "\t<Food>" +
                        "\t" + log[i].Food +
                        "\t<Food/>" +
                        "\t<Batch>" +
                        "\t" + log[i].Batch +
                        "\t<Batch/>" +
                        "\t<Customer>" +
                        "\t" + log[i].Customer +
                        "\t<Customer/>" +
                        "\t<UseBy>" +
                        "\t" + log[i].UseBy +
                        "\t<UseBy/>" +
                        "\t<Temp>" +
                        "\t" + log[i].Temp +
                        "\t<Temp/>" +
                        "\t<Separation>" +
                        "\t" + log[i].Separation +
                        "\t<Separation/>" +
                        "\t<Comments>" +
                        "\t" + log[i].Comments +
                        "\t<Comments/>" +
                        "\t<Initial>" +
                        "\t" + log[i].Initial +
                        "\t<Initial/>" +
                        "\t<Delevery/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Resets every slot to one default record, then loads status lines into slots from 0
        /// onward, so slots beyond the file's line count hold the default.
        /// </summary>
        public static void ReadDFStatus(FoodDelivery[] log)
        {
            FoodDelivery rec = new FoodDelivery();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetDFStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetDFStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseDFString(sRec);
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Extracts the nine delivery fields the same way ParseFRString does, with Customer and
        /// Separation in place of Supplied and Vehicle. Each field stays empty when its value is
        /// empty or its tags are absent.
        /// </summary>
        public static FoodDelivery ParseDFString(string sRec)
        {
            int iStart;
            int iLen;
            FoodDelivery rec = new FoodDelivery();

            rec.Food = "";
            rec.Batch = "";
            rec.Customer = "";
            rec.UseBy = "";
            rec.Temp = "";
            rec.Separation = "";
            rec.Comments = "";
            rec.Initial = "";
            rec.Date = "";


            iStart = sRec.IndexOf("<Food>") + ("<Food>\t").Length;
            iLen = sRec.IndexOf("<Food/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Food = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Batch>") + ("<Batch>\t").Length;
            iLen = sRec.IndexOf("<Batch/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Batch = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Customer>") + ("<Customer>\t").Length;
            iLen = sRec.IndexOf("<Customer/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Customer = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<UseBy>") + ("<UseBy>\t").Length;
            iLen = sRec.IndexOf("<UseBy/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.UseBy = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Temp>") + ("<Temp>\t").Length;
            iLen = sRec.IndexOf("<Temp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Temp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Separation>") + ("<Separation>\t").Length;
            iLen = sRec.IndexOf("<Separation/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Separation = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comments>") + ("<Comments>\t").Length;
            iLen = sRec.IndexOf("<Comments/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comments = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Initial>") + ("<Initial>\t").Length;
            iLen = sRec.IndexOf("<Initial/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Initial = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Date>") + ("<Date>\t").Length;
            iLen = sRec.IndexOf("<Date/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Date = sRec.Substring(iStart, iLen);

            return rec;
        }
        /// <summary>
        /// Returns the received-food list file, not a separate delivery list, so edits to that list
        /// show in both received and delivery records.
        /// </summary>
        public static string GetDFFoodPath()
        {
            return Path.Combine(ezpPath, "LogFRFood.txt");
        }
        public static string GetSeparationPath()
        {
            return Path.Combine(ezpPath, "LogSeparation.txt");
        }
        public static string GetCustomersPath()
        {
            return Path.Combine(ezpPath, "LogCustomers.txt");
        }

        /// <summary>
        /// Appends one cooking record. Date is reformatted in the current culture unless empty, and
        /// otherwise must parse. The cooking, cooling and reheating values and their sign-offs are
        /// written as given; cooking records carry no Initial field.
        /// </summary>
        public static void WriteCookingLog(CookRecord log)
        {
            string sTag;
            string sDate;
            using (StreamWriter sr = new StreamWriter(GetCookLogPath(), true))
            {
                if (log.Date == "")
                    sDate = "";
                else
                    sDate = DateTime.Parse(log.Date).ToString();
                sTag = "<Cooking>" +
                    "\t<Date>" +
                    "\t" + sDate +
                    "\t<Date/>" +
                    "\t<Food>" +
                    "\t" + log.Food +
                    "\t<Food/>" +
                    "\t<CookTime>" +
                    "\t" + log.CookTime +
                    "\t<CookTime/>" +
                    "\t<CookTemp>" +
                    "\t" + log.CookTemp +
                    "\t<CookTemp/>" +
                    "\t<CookSign>" +
                    "\t" + log.CookSign +
                    "\t<CookSign/>" +
                    "\t<CoolTime>" +
                    "\t" + log.CoolTime +
                    "\t<CoolTime/>" +
                    "\t<CoolSign>" +
                    "\t" + log.CoolSign +
                    "\t<CoolSign/>" +
                    "\t<ReheatTemp>" +
                    "\t" + log.ReheatTemp +
                    "\t<ReheatTemp/>" +
                    "\t<ReheatSign>" +
                    "\t" + log.ReheatSign +
                    "\t<ReheatSign/>" +
                    "\t<Comments>" +
                    "\t" + log.Comments +
                    "\t<Comments/>" +
                    "\t<Cooking/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }
        /// <summary>
        /// Copies cooking records dated within the inclusive range into the caller's array from
        /// index 0. Dates that TryParse rejects are skipped, reading stops at the array's length,
        /// and unmatched slots keep their earlier values.
        /// </summary>
        public static void ReadCookLogs(CookRecord[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetCookLogPath()))
            {
                DateTime dt;
                CookRecord rec;
                using (StreamReader sr = new StreamReader(GetCookLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseCookString(sr.ReadLine());
                        if (DateTime.TryParse(rec.Date, out dt) && dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Fills every slot with one default record, then replaces slots from 0 onward with parsed
        /// status lines, up to the array length.
        /// </summary>
        public static void ReadCookStatus(CookRecord[] log)
        {
            CookRecord rec = new CookRecord();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetCookStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetCookStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseCookString(sRec);
                    }
                    sr.Close();
                }
            }
        }

        public static string GetCookStatusPath()
        {
            return Path.Combine(ezpPath, "LogCookStatus.txt");
        }
        public static string GetCookLogPath()
        {
            return Path.Combine(ezpPath, "LogCookRecords.txt");
        }
        /// <summary>
        /// Extracts the ten cooking fields with the shared tag arithmetic: start after the opening
        /// tag and its tab, stop one character before the closing tag, and keep the empty default
        /// when that length is not positive. "&lt;CookTime&gt;" and "&lt;CoolTime&gt;" are distinct
        /// texts, so each is found on its own.
        /// </summary>
        public static CookRecord ParseCookString(string sRec)
        {
            int iStart;
            int iLen;
            CookRecord rec = new CookRecord();

            rec.Date = "";
            rec.Food = "";
            rec.CookTime = "";
            rec.CookTemp = "";
            rec.CookSign = "";
            rec.CoolTime = "";
            rec.CoolSign = "";
            rec.ReheatTemp = "";
            rec.ReheatSign = "";
            rec.Comments = "";

            iStart = sRec.IndexOf("<Date>") + ("<Date>\t").Length;
            iLen = sRec.IndexOf("<Date/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Date = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Food>") + ("<Food>\t").Length;
            iLen = sRec.IndexOf("<Food/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Food = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<CookTime>") + ("<CookTime>\t").Length;
            iLen = sRec.IndexOf("<CookTime/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.CookTime = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<CookTemp>") + ("<CookTemp>\t").Length;
            iLen = sRec.IndexOf("<CookTemp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.CookTemp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<CookSign>") + ("<CookSign>\t").Length;
            iLen = sRec.IndexOf("<CookSign/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.CookSign = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<CoolTime>") + ("<CoolTime>\t").Length;
            iLen = sRec.IndexOf("<CoolTime/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.CoolTime = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<CoolSign>") + ("<CoolSign>\t").Length;
            iLen = sRec.IndexOf("<CoolSign/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.CoolSign = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<ReheatTemp>") + ("<ReheatTemp>\t").Length;
            iLen = sRec.IndexOf("<ReheatTemp/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.ReheatTemp = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<ReheatSign>") + ("<ReheatSign>\t").Length;
            iLen = sRec.IndexOf("<ReheatSign/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.ReheatSign = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comments>") + ("<Comments>\t").Length;
            iLen = sRec.IndexOf("<Comments/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comments = sRec.Substring(iStart, iLen);
            return rec;
        }
        /// <summary>
        /// Writes a cooking status file of 12 new records (three in demo builds), only when the
        /// file is absent.
        /// </summary>
        public static void InitCookStatus()
        {
            if (!File.Exists(GetCookStatusPath()))
            {
                CookRecord[] log = new CookRecord[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new CookRecord();
                WriteCookStatus(log);
            }
        }
        /// <summary>
        /// Overwrites the cooking status file with one line per slot, in slot order, stopping at
        /// index 3 in demo builds. Values, Date included, go out as stored.
        /// </summary>
        public static void WriteCookStatus(CookRecord[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetCookStatusPath()))
            {
                string sTag;
                for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    sTag = "<Cooking>" +
                        "\t<Date>" +
                        "\t" + log[i].Date +
                        "\t<Date/>" +
                        "\t<Food>" +
                        "\t" + log[i].Food +
                        "\t<Food/>" +
                        "\t<CookTime>" +
                        "\t" + log[i].CookTime +
                        "\t<CookTime/>" +
                        "\t<CookTemp>" +
                        "\t" + log[i].CookTemp +
                        "\t<CookTemp/>" +
                        "\t<CookSign>" +
                        "\t" + log[i].CookSign +
                        "\t<CookSign/>" +
                        "\t<CoolTime>" +
                        "\t" + log[i].CoolTime +
                        "\t<CoolTime/>" +
                        "\t<CoolSign>" +
                        "\t" + log[i].CoolSign +
                        "\t<CoolSign/>" +
                        "\t<ReheatTemp>" +
                        "\t" + log[i].ReheatTemp +
                        "\t<ReheatTemp/>" +
                        "\t<ReheatSign>" +
                        "\t" + log[i].ReheatSign +
                        "\t<ReheatSign/>" +
                        "\t<Comments>" +
                        "\t" + log[i].Comments +
                        "\t<Comments/>" +
                        "\t<Cooking/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
            }
        }

        public static string GetCookCommentsPath()
        {
            return Path.Combine(ezpPath, "LogCookComments.txt");
        }
        public static string GetWeeklyTaskPath()
        {
            return Path.Combine(ezpPath, "LogTaskDescription.txt");
        }
        /// <summary>
        /// Returns the same file as GetDailyCommentsPath, so weekly and daily tasks share one
        /// comment list.
        /// </summary>
        public static string GetWeeklyCommentsPath()
        {
            return Path.Combine(ezpPath, "LogTaskComments.txt");
        }        

        public static string GetWeeklyStatusPath()
        {
            return Path.Combine(ezpPath, "LogTaskWeeklyStatus.txt");
        }
        public static string GetWeeklyLogPath()
        {
            return Path.Combine(ezpPath, "LogTaskWeeklyRecords.txt");
        }
        /// <summary>
        /// Reads the four task fields, taking Task from the &lt;Description&gt; tag. It ignores the
        /// wrapper tag, so it accepts both the "&lt;ScheduleWeekly&gt;" lines of the status file
        /// and the "&lt;Weekly&gt;" lines of the history file. Because "&lt;Comment&gt;" is matched
        /// with its closing bracket, it cannot match a longer tag name.
        /// </summary>
        public static TaskRecord ParseWeeklyString(string sRec)
        {
            int iStart;
            int iLen;
            TaskRecord rec = new TaskRecord();

            rec.Task = "";
            rec.Date = "";
            rec.Comment = "";
            rec.Initial = "";

            iStart = sRec.IndexOf("<Description>") + ("<Description>\t").Length;
            iLen = sRec.IndexOf("<Description/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Task = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Date>") + ("<Date>\t").Length;
            iLen = sRec.IndexOf("<Date/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Date = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comment>") + ("<Comment>\t").Length;
            iLen = sRec.IndexOf("<Comment/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comment = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Initial>") + ("<Initial>\t").Length;
            iLen = sRec.IndexOf("<Initial/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Initial = sRec.Substring(iStart, iLen);

            return rec;
        }
        /// <summary>
        /// Creates the weekly status file from 12 new task records (three in demo builds), only if
        /// no such file exists.
        /// </summary>
        public static void InitWeeklyStatus()
        {
            if (!File.Exists(GetWeeklyStatusPath()))
            {
                TaskRecord[] log = new TaskRecord[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new TaskRecord();
                WriteWeeklyStatus(log);
            }
        }
        /// <summary>
        /// Pre-fills every slot with one default task record, then loads status lines into slots
        /// from 0 up to the array length.
        /// </summary>
        public static void ReadWeeklyStatus(TaskRecord[] log)
        {
            TaskRecord rec = new TaskRecord();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetWeeklyStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetWeeklyStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseWeeklyString(sRec);
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Overwrites the weekly status file with one "&lt;ScheduleWeekly&gt;" line per slot, at
        /// most three in demo builds; Date is written as stored.
        /// </summary>
        public static void WriteWeeklyStatus(TaskRecord[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetWeeklyStatusPath()))
            {
                string sTag;
                 for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    sTag = "<ScheduleWeekly>" +
                        "\t<Description>" +
                        "\t" + log[i].Task +
                        "\t<Description/>" +
                        "\t<Date>" +
                        "\t" + log[i].Date +
                        "\t<Date/>" +
                        "\t<Comment>" +
                        "\t" + log[i].Comment +
                        "\t<Comment/>" +
                        "\t<Initial>" +
                        "\t" + log[i].Initial +
                        "\t<Initial/>" +
                        "\t<ScheduleWeekly/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
           }
        }
        /// <summary>
        /// Copies weekly history records dated within the inclusive range into the caller's array
        /// from index 0. This reader uses DateTime.Parse, unlike the food readers, so an empty or
        /// unparseable Date throws a FormatException out of the loop instead of being skipped.
        /// </summary>
        public static void ReadWeeklyLogs(TaskRecord[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetWeeklyLogPath()))
            {
                DateTime dt;
                TaskRecord rec;
                using (StreamReader sr = new StreamReader(GetWeeklyLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseWeeklyString(sr.ReadLine());
                        dt = DateTime.Parse(rec.Date);
                        if (dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Appends one weekly task record to the history file. Date is always parsed and
        /// reformatted in the current culture, so it must be non-empty and parseable. The wrapper
        /// is "&lt;Weekly&gt;", not the "&lt;ScheduleWeekly&gt;" used by the status file;
        /// ParseWeeklyString reads either.
        /// </summary>
        public static void WriteWeeklyLog(TaskRecord log)
        {
            string sTag;
            string sDate;
            using (StreamWriter sr = new StreamWriter(GetWeeklyLogPath(), true))
            {
                sDate = DateTime.Parse(log.Date).ToString();
                sTag = "<Weekly>" +
                    "\t<Description>" +
                    "\t" + log.Task +
                    "\t<Description/>" +
                    "\t<Date>" +
                    "\t" + sDate +
                    "\t<Date/>" +
                    "\t<Comment>" +
                    "\t" + log.Comment +
                    "\t<Comment/>" +
                    "\t<Initial>" +
                    "\t" + log.Initial +
                    "\t<Initial/>" +
                    "\t<Weekly/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }

        public static string GetDailyTaskPath()
        {
            return Path.Combine(ezpPath, "LogDailyTask.txt");
        }
        /// <summary>
        /// Same file as GetWeeklyCommentsPath.
        /// </summary>
        public static string GetDailyCommentsPath()
        {
            return Path.Combine(ezpPath, "LogTaskComments.txt");
        }
        public static string GetDailyStatusPath()
        {
            return Path.Combine(ezpPath, "LogTaskDailyStatus.txt");
        }
        public static string GetDailyLogPath()
        {
            return Path.Combine(ezpPath, "LogTaskDailyRecords.txt");
        }
        /// <summary>
        /// Same extraction as ParseWeeklyString, with Task taken from &lt;Description&gt;. The
        /// wrapper tag is not checked, and an empty value leaves its field empty.
        /// </summary>
        public static TaskRecord ParseDailyString(string sRec)
        {
            int iStart;
            int iLen;
            TaskRecord rec = new TaskRecord();

            rec.Task = "";
            rec.Date = "";
            rec.Comment = "";
            rec.Initial = "";

            iStart = sRec.IndexOf("<Description>") + ("<Description>\t").Length;
            iLen = sRec.IndexOf("<Description/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Task = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Date>") + ("<Date>\t").Length;
            iLen = sRec.IndexOf("<Date/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Date = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Comment>") + ("<Comment>\t").Length;
            iLen = sRec.IndexOf("<Comment/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Comment = sRec.Substring(iStart, iLen);

            iStart = sRec.IndexOf("<Initial>") + ("<Initial>\t").Length;
            iLen = sRec.IndexOf("<Initial/>") - iStart - 1;
            if (iStart >= 0 && iLen > 0)
                rec.Initial = sRec.Substring(iStart, iLen);

            return rec;
        }
        /// <summary>
        /// Creates the daily status file from 12 new task records (three in demo builds), only when
        /// it is missing.
        /// </summary>
        public static void InitDailyStatus()
        {
            if (!File.Exists(GetDailyStatusPath()))
            {
                TaskRecord[] log = new TaskRecord[12];
                for (int i = 0; i < log.Length; i++)
                    log[i] = new TaskRecord();
                WriteDailyStatus(log);
            }
        }
        /// <summary>
        /// Resets all slots to one default task record, then reads status lines into slots from
        /// index 0, up to the array length.
        /// </summary>
        public static void ReadDailyStatus(TaskRecord[] log)
        {
            TaskRecord rec = new TaskRecord();
            for (int i = 0; i < log.Length; i++)
                log[i] = rec;

            if (File.Exists(GetDailyStatusPath()))
            {
                string sRec;
                using (StreamReader sr = new StreamReader(GetDailyStatusPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        sRec = sr.ReadLine();
                        log[i++] = ParseDailyString(sRec);
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Overwrites the daily status file with one "&lt;ScheduleDaily&gt;" line per slot, in slot
        /// order, breaking at index 3 in demo builds.
        /// </summary>
        public static void WriteDailyStatus(TaskRecord[] log)
        {
            using (StreamWriter sr = new StreamWriter(GetDailyStatusPath()))
            {
                string sTag;
                for (int i = 0; i < log.Length; i++)
                {
                    if (constant.DEMO.Equals("YES"))
                        if (i > 2)
                            break;
                    sTag = "<ScheduleDaily>" +
                        "\t<Description>" +
                        "\t" + log[i].Task +
                        "\t<Description/>" +
                        "\t<Date>" +
                        "\t" + log[i].Date +
                        "\t<Date/>" +
                        "\t<Comment>" +
                        "\t" + log[i].Comment +
                        "\t<Comment/>" +
                        "\t<Initial>" +
                        "\t" + log[i].Initial +
                        "\t<Initial/>" +
                        "\t<ScheduleDaily/>";
                    sr.WriteLine(sTag);
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Inclusive date-range copy of daily history into the caller's array from index 0. As in
        /// ReadWeeklyLogs, DateTime.Parse throws on an empty or unparseable Date instead of
        /// skipping the line.
        /// </summary>
        public static void ReadDailyLogs(TaskRecord[] log, DateTime dtStart, DateTime dtEnd)
        {
            if (File.Exists(GetDailyLogPath()))
            {
                DateTime dt;
                TaskRecord rec;
                using (StreamReader sr = new StreamReader(GetDailyLogPath()))
                {
                    int i = 0;
                    while (sr.Peek() > -1 && i < log.Length)
                    {
                        rec = ParseDailyString(sr.ReadLine());
                        dt = DateTime.Parse(rec.Date);
                        if (dt >= dtStart && dt <= dtEnd)
                            log[i++] = rec;
                    }
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Appends one daily task record; Date must parse and is reformatted in the current
        /// culture. History lines use the same "&lt;ScheduleDaily&gt;" wrapper as the status file.
        /// </summary>
        public static void WriteDailyLog(TaskRecord log)
        {
            string sTag;
            string sDate;
            using (StreamWriter sr = new StreamWriter(GetDailyLogPath(), true))
            {
                sDate = DateTime.Parse(log.Date).ToString();
                sTag = "<ScheduleDaily>" +
                    "\t<Description>" +
                    "\t" + log.Task +
                    "\t<Description/>" +
                    "\t<Date>" +
                    "\t" + sDate +
                    "\t<Date/>" +
                    "\t<Comment>" +
                    "\t" + log.Comment +
                    "\t<Comment/>" +
                    "\t<Initial>" +
                    "\t" + log.Initial +
                    "\t<Initial/>" +
                    "\t<ScheduleDaily/>";
                sr.WriteLine(sTag);
                sr.Close();
            }
        }

        /// <summary>
        /// Returns the text between "&lt;tag&gt;\t" and "\t&lt;tag/&gt;", searching for the end
        /// marker only after the start marker, or an empty string when no end marker follows.
        /// Example: in "&lt;PW&gt;\tTrue\t&lt;PW/&gt;" the start marker ends at 5, the end marker
        /// is at 9, and the result is "True". Because both markers include their tab, no character
        /// has to be trimmed, unlike the fixed minus one in the Parse methods.
        /// </summary>
        public static string GetElement(string sText, string sTag)
        {
            string sFind = "<" + sTag + ">\t";
            int iStart = sText.IndexOf(sFind) + sFind.Length;
            sFind = "\t<" + sTag + "/>";
            int iEnd = sText.IndexOf(sFind, iStart);
            if (iStart >= 0 && iEnd > 0)
                return sText.Substring(iStart, iEnd - iStart);
            else
                return "";
        }

        /// <summary>
        /// Loads settings into MainWindow's static fields from the encrypted settings file. When
        /// the file is missing, only the two hot holding reminders and UsePW are reset, and every
        /// other setting keeps its current value. In both cases, an empty message is replaced
        /// afterwards by its built-in default.
        /// </summary>
        public static void ReadSettings()
        {
            if (File.Exists(GetSettingsPath()))
            {
                using (StreamReader sr = new StreamReader(GetSettingsPath()))
                {
                    // The whole file is one encrypted string, written by WriteSettings with Write
                    // rather than WriteLine, so it is decrypted as a unit before any tag is looked
                    // up.
                    string s = EncryptionHelper.Decrypt(sr.ReadToEnd());
                    // TryParse sets its out argument to 0 or false when the text does not parse,
                    // so a missing or damaged entry resets that setting instead of keeping its
                    // previous value.
                    Int32.TryParse(Utility.GetElement(s, "HHTempReminder"), out MainWindow.HHTempReminder);
                    Int32.TryParse(Utility.GetElement(s, "FFTempReminder"), out MainWindow.FFTempReminder);
                    Int32.TryParse(Utility.GetElement(s, "HHOutReminder"), out MainWindow.HHOutReminder);
                    Boolean.TryParse(Utility.GetElement(s, "PW"), out MainWindow.UsePW);
                    Boolean.TryParse(Utility.GetElement(s, "InOut"), out MainWindow.UseInOut);
                    Boolean.TryParse(Utility.GetElement(s, "UseNetTime"), out MainWindow.UseNetTime);
                    Boolean.TryParse(Utility.GetElement(s, "ReminderWindow"), out MainWindow.ReminderWindow);
                    MainWindow.HHMsg = Utility.GetElement(s, "HotHoldMessage");
                    MainWindow.FRMsg = Utility.GetElement(s, "RecievedMessage");
                    MainWindow.FFMsg = Utility.GetElement(s, "FridgeMessage");

                    // Dates get explicit defaults instead: a fixed date at 09:00 for SOD, and at
                    // 23:00 for EOD, HR and LastDemoDelete. Values are read in the current
                    // culture, matching how WriteSettings formatted them.
                    if (!DateTime.TryParse(Utility.GetElement(s, "SOD"), out MainWindow.SOD))
                        MainWindow.SOD = new DateTime(2000, 1, 1, 9, 0, 0);
                    if (!DateTime.TryParse(Utility.GetElement(s, "EOD"), out MainWindow.EOD))
                        MainWindow.EOD = new DateTime(2000, 1, 1, 23, 0, 0);
                    if (!DateTime.TryParse(Utility.GetElement(s, "HR"), out MainWindow.HR))
                        MainWindow.HR = new DateTime(2000, 1, 1, 23, 0, 0);
                    Int32.TryParse(Utility.GetElement(s, "LastDOW"), out MainWindow.LastDOW);
                    Int32.TryParse(Utility.GetElement(s, "LastDOW2"), out MainWindow.LastDOW2);
                    if (!DateTime.TryParse(Utility.GetElement(s, "LastDemoDelete"), out MainWindow.LastDemoDelete))
                        MainWindow.LastDemoDelete = new DateTime(2000, 1, 1, 23, 0, 0);
                    sr.Close();
                }
            }
            else
            {
                MainWindow.HHTempReminder = 0;
                MainWindow.HHOutReminder = 0;
                MainWindow.UsePW = false;
            }

            // Runs whether or not the file existed, so a blank message field is replaced by the
            // built-in text.
            if (MainWindow.HHMsg == "")
                MainWindow.HHMsg = "Keep hot food above 63°C, 140°F";
            if (MainWindow.FRMsg == "")
                MainWindow.FRMsg = "Chilled food: 0-5°C, 32-41°F.  Frozen food: -18°C, 0°F or lower.  Hot food: 63°C, 140°F or higher";
            if (MainWindow.FFMsg == "")
                MainWindow.FFMsg = "Chilled food: 0-5°C, 32-41°F.  Frozen food: -18°C, 0°F or lower.  Check at least once per day.";
        }
        /// <summary>
        /// Overwrites the settings file with every value ReadSettings looks for, each as
        /// "&lt;Name&gt;\t" value "\t&lt;Name/&gt;", placed back to back with nothing between
        /// pairs. GetElement finds each pair by its own tags, so order does not matter, but a
        /// message must not contain its own closing tag text. Numbers and dates are formatted in
        /// the current culture, which is what ReadSettings expects.
        /// </summary>
        public static void WriteSettings()
        {
            using (StreamWriter sw= new StreamWriter(GetSettingsPath()))
            {
                string s = "<HHTempReminder>" +
                    "\t" + MainWindow.HHTempReminder +
                    "\t<HHTempReminder/>" +
                    "<FFTempReminder>" +
                    "\t" + MainWindow.FFTempReminder +
                    "\t<FFTempReminder/>" +
                    "<HHOutReminder>" +
                    "\t" + MainWindow.HHOutReminder +
                    "\t<HHOutReminder/>" +
                    "<PW>" +
                    "\t" + MainWindow.UsePW.ToString() +
                    "\t<PW/>" +
                    "<InOut>" +
                    "\t" + MainWindow.UseInOut.ToString() +
                    "\t<InOut/>" +
                    "<UseNetTime>" +
                    "\t" + MainWindow.UseNetTime.ToString() +
                    "\t<UseNetTime/>" +
                    "<SOD>" +
                    "\t" + MainWindow.SOD.ToString() +
                    "\t<SOD/>" +
                    "<EOD>" +
                    "\t" + MainWindow.EOD.ToString() +
                    "\t<EOD/>" +
                    "<HR>" +
                    "\t" + MainWindow.HR.ToString() +
                    "\t<HR/>" +
                    "<LastDOW>" +
                    "\t" + MainWindow.LastDOW.ToString() +
                    "\t<LastDOW/>" +
                    "<LastDOW2>" +
                    "\t" + MainWindow.LastDOW2.ToString() +
                    "\t<LastDOW2/>" +
                    "<LastDemoDelete>" +
                    "\t" + MainWindow.LastDemoDelete.ToString() +
                    "\t<LastDemoDelete/>" +
                    "<HotHoldMessage>" +
                    "\t" + MainWindow.HHMsg +
                    "\t<HotHoldMessage/>" +
                    "<RecievedMessage>" +
                    "\t" + MainWindow.FRMsg +
                    "\t<RecievedMessage/>" +
                    "<FridgeMessage>" +
                    "\t" + MainWindow.FFMsg +
                    "\t<FridgeMessage/>" +
                    "<ReminderWindow>" +
                    "\t" + MainWindow.ReminderWindow.ToString() +
                    "\t<ReminderWindow/>";

                // The plain text is encrypted as a whole and written without a trailing newline,
                // and ReadSettings reads it back with ReadToEnd.
                sw.Write(EncryptionHelper.Encrypt(s));
                sw.Close();
            }
        }

        /// <summary>
        /// Loads the user list into MainWindow's parallel arrays, where slot n describes one user.
        /// With MainWindow.ezPOSTC on and the binary time clock file present, users come from that
        /// file. Otherwise ezPOSTC is switched off and the encrypted text list written by WriteTC
        /// is used.
        /// </summary>
        public static void ReadTC(CTCDB TC)
        {
            // Blanks names, passwords, levels, statuses and IDs for every slot up to
            // UserNames.Length, so those other arrays must be at least that long. InOut is not
            // blanked here and is set only for loaded users.
            for (int i = 0; i < MainWindow.UserNames.Length; i++)
            {
                MainWindow.UserNames[i] = "";
                MainWindow.Passwords[i] = "";
                MainWindow.Level[i] = 0;
                MainWindow.Status[i] = 0;
                MainWindow.ID[i] = 0;
            }
            if (MainWindow.ezPOSTC && File.Exists(GetTimeClockPath()))
            {
                // Opens the existing file for reading. BinaryReader reads numbers little-endian
                // and decodes chars as UTF-8 by default, so each ReadChars(n) takes n bytes as
                // long as the text is single-byte.
                using (BinaryReader sr = new BinaryReader(File.Open(GetTimeClockPath(), FileMode.Open)))
                {
                    byte[] bytPassword;
                    // Header: a 4-byte float version, then four single bytes (record count, next
                    // ID, FDOW and RegHours), 8 bytes in all. Because the count is one byte it is
                    // at most 255, and TC.Emp must have room for that many records.
                    TC.version = sr.ReadSingle();
                    TC.count = sr.ReadByte();
                    TC.nextID = sr.ReadByte();
                    TC.FDOW = sr.ReadByte();
                    TC.RegHours = sr.ReadByte();
                    // Each employee record is a fixed sequence of fields, read in exactly this
                    // order. With single-byte characters it spans 1016 bytes, so record n starts
                    // at byte 8 + 1016 × n. Changing any width or the read order shifts every
                    // later field.
                    for (int i = 0; i < TC.count; i++)
                    {
                        TC.Emp[i] = new Employee();
                        TC.Emp[i].inout = sr.ReadBoolean();
                        TC.Emp[i].ID = sr.ReadByte();
                        TC.Emp[i].Level = sr.ReadByte();
                        TC.Emp[i].JobIDX = sr.ReadByte();
                        // JobID, Status and Freq each hold four one-byte slots, and wages and
                        // wageOT hold four 4-byte floats each, read one slot at a time.
                        for (int j = 0; j < 4; j++)
                            TC.Emp[i].JobID[j] = sr.ReadByte();
                        for (int j = 0; j < 4; j++)
                            TC.Emp[i].Status[j] = sr.ReadByte();
                        for (int j = 0; j < 4; j++)
                            TC.Emp[i].Freq[j] = sr.ReadByte();
                        for (int j = 0; j < 4; j++)
                            TC.Emp[i].wages[j] = sr.ReadSingle();
                        for (int j = 0; j < 4; j++)
                            TC.Emp[i].wageOT[j] = sr.ReadSingle();
                        TC.Emp[i].LogIDX = sr.ReadUInt32();
                        // Seven 12-byte blocks are kept as raw bytes and not interpreted here.
                        TC.Emp[i].time=sr.ReadBytes(12);
                        TC.Emp[i].HireDate = sr.ReadBytes(12);
                        TC.Emp[i].FireDate = sr.ReadBytes(12);
                        TC.Emp[i].BirthDate = sr.ReadBytes(12);
                        TC.Emp[i].ReveiwDate = sr.ReadBytes(12);
                        TC.Emp[i].PWChangeDate = sr.ReadBytes(12);
                        TC.Emp[i].BadLoginTime = sr.ReadBytes(12);
                        // The stored password is 12 bytes, kept only in this local and turned into
                        // text by DeScramble below.
                        bytPassword = sr.ReadBytes(12);
                        TC.Emp[i].PWHistory1 = sr.ReadChars(12);
                        TC.Emp[i].PWHistory2 = sr.ReadChars(12);
                        TC.Emp[i].PWHistory3 = sr.ReadChars(12);
                        TC.Emp[i].PWHistory4 = sr.ReadChars(12);
                        TC.Emp[i].CardID = sr.ReadChars(16);
                        TC.Emp[i].UserName = sr.ReadChars(16);
                        TC.Emp[i].Pict = sr.ReadChars(28);
                        TC.Emp[i].Info1 = sr.ReadChars(24);
                        TC.Emp[i].Info2 = sr.ReadChars(24);
                        TC.Emp[i].Message = sr.ReadChars(256);
                        TC.Emp[i].PayrollID = sr.ReadChars(24);
                        TC.Emp[i].EmployeeID = sr.ReadChars(24);
                        TC.Emp[i].TaxID = sr.ReadChars(24);
                        TC.Emp[i].Email = sr.ReadChars(80);
                        TC.Emp[i].Phone1 = sr.ReadChars(20);
                        TC.Emp[i].Phone2 = sr.ReadChars(20);
                        TC.Emp[i].Phone3 = sr.ReadChars(20);
                        TC.Emp[i].Phone4 = sr.ReadChars(20);
                        TC.Emp[i].First = sr.ReadChars(24);
                        TC.Emp[i].MI = sr.ReadChars(4);
                        TC.Emp[i].Last = sr.ReadChars(24);
                        TC.Emp[i].Address1 = sr.ReadChars(32);
                        TC.Emp[i].Address2 = sr.ReadChars(32);
                        TC.Emp[i].Address3 = sr.ReadChars(24);
                        TC.Emp[i].Address4 = sr.ReadChars(8);
                        TC.Emp[i].Address5 = sr.ReadChars(12);
                        // Sixty-three bytes are read into un1 to reach BadLoginAtmpts at the end
                        // of the record.
                        TC.Emp[i].un1=sr.ReadBytes(63);
                        TC.Emp[i].BadLoginAtmpts = sr.ReadByte();
                        // Only these six values reach the MainWindow arrays, at the same index as
                        // the record; of the four Status slots, only the first is used.
                        MainWindow.UserNames[i] = new string(TC.Emp[i].UserName).Filter();
                        MainWindow.Passwords[i] = DeScramble(bytPassword);
                        MainWindow.Level[i] = TC.Emp[i].Level;
                        MainWindow.InOut[i] = TC.Emp[i].inout;
                        MainWindow.Status[i] = TC.Emp[i].Status[0];
                        MainWindow.ID[i] = TC.Emp[i].ID;
                    }
                    sr.Close();
                }
            }
            else
            {
                // Text fallback: one encrypted line per user, in the format WriteTC writes.
                MainWindow.ezPOSTC = false;
                if (File.Exists(GetUserNamesPath()))
                {
                    int ID = 0;
                    string sText;
                    using (StreamReader sr = new StreamReader(GetUserNamesPath()))
                    {
                        while (sr.Peek() > -1)
                        {
                            // Each line is decrypted on its own, because WriteTC encrypts line by
                            // line.
                            sText = EncryptionHelper.Decrypt(sr.ReadLine());
                            MainWindow.UserNames[ID] = Utility.GetElement(sText, "username");
                            MainWindow.Passwords[ID] = Utility.GetElement(sText, "password");
                            // Level and Status use Int32.Parse, so a line whose tag is missing or
                            // not a number throws out of ReadTC. InOut is true only for the exact
                            // lowercase "true" that WriteTC writes.
                            MainWindow.Level[ID] = Int32.Parse(Utility.GetElement(sText, "Level"));
                            MainWindow.InOut[ID] = Utility.GetElement(sText, "InOut") == "true";
                            MainWindow.Status[ID] = Int32.Parse(Utility.GetElement(sText, "Status"));
                            // The ID comes from the line's position, not from the <ID> tag stored
                            // in the line, so IDs are renumbered from 0 on each load.
                            MainWindow.ID[ID] = ID; ID++;
                        }
                        sr.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Overwrites the text user list with one encrypted line per slot whose name is not empty,
        /// including users that were loaded from the binary file. Empty slots are skipped and each
        /// line stores its slot index as ID, so users close up on reload: slots 0 and 2 are written
        /// with IDs 0 and 2 but come back in slots 0 and 1 with IDs 0 and 1.
        /// </summary>
        public static void WriteTC()
        {
            string sTag;
            string sInOut;
            using (StreamWriter sr = new StreamWriter(GetUserNamesPath()))
            {
                for (int j = 0; j < MainWindow.UserNames.Length; j++)
                {
                    if ((MainWindow.UserNames[j]) != "")
                    {
                        sInOut = MainWindow.InOut[j] ? "true" : "false";
                        // Uses the same tab-wrapped tag pairs that GetElement reads, with a
                        // trailing tab after <ID/>, and each line is encrypted on its own before
                        // writing.
                        sTag = "<username>" + "\t" + MainWindow.UserNames[j] + "\t<username/>" +
                            "\t<password>" + "\t" + MainWindow.Passwords[j] + "\t<password/>" +
                            "\t<Level>" + "\t" + MainWindow.Level[j] + "\t<Level/>" +
                            "\t<InOut>" + "\t" + sInOut + "\t<InOut/>" +
                            "\t<Status>" + "\t" + MainWindow.Status[j] + "\t<Status/>" +
                            "\t<ID>" + "\t" + j + "\t<ID/>\t";
                        sr.WriteLine(EncryptionHelper.Encrypt(sTag));
                    }
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Reloads the user list, then returns whether the program may proceed. Without UsePW it
        /// returns true. With UsePW it shows the LogIn dialog modally only while MainWindow.UserIn
        /// is false, stores the dialog's result there, and returns that result, so after one
        /// successful login later checks pass without a prompt until UserIn is cleared.
        /// </summary>
        public static bool PasswordCheck()
        {
            ReadTC(MainWindow.TC);
            if (MainWindow.UsePW)
            {
                if (!MainWindow.UserIn)
                {
                    LogIn log = new LogIn();
                    log.ShowDialog();
                    MainWindow.UserIn = (bool)log.DialogResult;
                }
                if (MainWindow.UserIn)
                    return true;
            }
            else
            {
                return true;
            }
            return false;
        }
        public static bool DemoCheck()
        {
            return false;
        }

        /// <summary>
        /// Puts a user into the first slot whose name is empty and sets the slot's ID to its index.
        /// When every slot is taken the call does nothing and gives no sign of it. InOut is left
        /// unchanged, and nothing is saved until WriteTC runs.
        /// </summary>
        public static void AddEmployee(string sUserName, string sPassword, int iLevel, int iStatus)
        {
            for (int j = 0; j < MainWindow.UserNames.Length; j++)
            {
                if ((MainWindow.UserNames[j]) == "")
                {
                    MainWindow.UserNames[j] = sUserName;
                    MainWindow.Passwords[j] = sPassword;
                    MainWindow.Level[j] = iLevel;
                    MainWindow.Status[j] = iStatus;
                    MainWindow.ID[j] = j;
                    break;
                }
            }
        }
        /// <summary>
        /// Turns stored password bytes into text by inverting every bit of each byte with XOR 0xff,
        /// so 0xBE becomes 0x41. It stops at the first zero byte or at the end of the array, so a
        /// 12-byte field with no zero byte yields 12 characters.
        /// </summary>
        public static string DeScramble (byte[] bStr)
        {
            string sRet = "";
            byte bChar;
            for (int i = 0; i < bStr.Length; i++)
            {
                if (bStr[i] == 0)
                    break;
                bChar = (byte)(bStr[i] ^ 0xff);
                sRet += ((char)bChar).ToString();
            }
            return sRet;
        }
    }
}
