/*
 * Reads a recorder archive stored as one folder per day under SelectedPath\DB, each with a
 * Data.dat of fixed-length records that begin with a seven-byte timestamp. AddArhive must run
 * first: it builds the device description from legend.about in the last folder and fills the
 * sorted folder list and the yyMMdd numbers that all other calls use. SetIndex finds a byte offset
 * through the binary search in GetIndex and records the current day in DirIntId and DirIntS.
 * GetBlock reads from there across day boundaries and collects flag transitions, which the
 * setpoint, trend and event overloads then hand over. Search, GetPointCount and GetFastData scan
 * the same data by value, by time span and from the *.pts files.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using DB;
using System.Globalization;
using DBTree;

namespace DB_SELVETIX59_t2
{
    /// <summary>
    /// Holds one opened archive. Most methods take lock(this), and a C# lock is re-entrant for the
    /// same thread, so the nested calls into GetIndex and GetDT and the recursive GetBlock calls do
    /// not block themselves.
    /// </summary>
    class arhSELVETIX59t2
    {
        /// <summary>
        /// Text header kept in the day folders; AddArhive reads only the copy in the last folder
        /// after sorting.
        /// </summary>
        const string filenameAbout = "legend.about";
        /// <summary>
        /// Per-day record file; the binary search in GetIndex requires its length to be a whole
        /// number of L_pen records.
        /// </summary>
        const string filenameData = "Data.dat";
        const string filenameTail = @"*.ptm";
        /// <summary>
        /// Search pattern for the fast files that AddArhive lists and GetFastData reads.
        /// </summary>
        const string filenameFast = @"*.pts";

        /// <summary>
        /// Set by AddArhive to the DB folder path; GetSize() measures that folder.
        /// </summary>
        public string Name = "";
        /// <summary>
        /// Record length in bytes. 15 applies only until AddArhive reads the third header line, and
        /// every offset below steps by this value.
        /// </summary>
        public int L_pen = 15;
        /// <summary>
        /// Record layout switch. 0 gives each pen seven bytes (float value, error byte, setpoint
        /// byte, trend byte). Any other value gives five bytes, skips the setpoint and trend lines
        /// in legend.about and leaves those bytes unread.
        /// </summary>
        public byte FrameMode = 0;
        /// <summary>
        /// Index into arD and SortedDates of the day that GetBlock reads; SetIndex sets it and
        /// GetBlock moves it when it crosses a day boundary.
        /// </summary>
        public int DirIntId = 0;
        /// <summary>
        /// yyMMdd number of that same day, kept in step with DirIntId; GetBlock looks it up in
        /// SortedDates to find the neighbouring day.
        /// </summary>
        public int DirIntS = 0;
        public int DirIntSch = 0;
        /// <summary>
        /// One entry per folder in arD: the folder name's last six characters read as an integer.
        /// Folders without Data.dat keep 0. The day lookups compare these numbers with a date's
        /// yyMMdd integer and rely on ascending order.
        /// </summary>
        private int[] SortedDates;
        /// <summary>
        /// Offset found by the last successful pen SetIndex; the setpoint, trend and event SetIndex
        /// overloads copy it instead of searching.
        /// </summary>
        private long LastiR = -1;
        /// <summary>
        /// When set, SetIndex, GetIndex, GetBlock and Search stop at their next check and return
        /// true.
        /// </summary>
        public bool BreakFlag;
        public bool AbortFlag;
        public bool StopCopy;
        public long SearchSize;
        long SearchCount;
        private uint pFilterStep = 2;
        /// <summary>
        /// The setter keeps only the highest set bit among the low 20 bits of value, so the step is
        /// always a power of two: 6 (binary 110) gives 4 and 12 gives 8. A value with none of those
        /// bits set leaves the step unchanged.
        /// </summary>
        public uint FilterStep
        {
            get { return pFilterStep; }
            set
            {
                uint k=1;
                for (int i = 0; i < 20; i++)
                {
                    if ((value & k) == k) pFilterStep = k;
                    k <<= 1;
                }
            }
        }


        /// <summary>
        /// Orders SetData items by their DT timestamp, earliest first.
        /// </summary>
        int CompareSetData(SetData a, SetData b)
        {
            return a.DT.CompareTo(b.DT);
        }

        /// <summary>
        /// Full paths of the day folders, sorted by name in AddArhive, with indices matching
        /// SortedDates. It stays null until AddArhive has listed the folders.
        /// </summary>
        string[] arD = null;
        /// <summary>
        /// Builds the Device_Variables description of the archive at SelectedPath and primes arD,
        /// SortedDates, L_pen and FrameMode for the reading methods. Returns null when
        /// SelectedPath\DB is missing or has no subfolders, when the last folder has no
        /// legend.about, or when an exception escapes the inner try blocks. The finally closes the
        /// header reader in every case.
        /// </summary>
        public Device_Variables AddArhive(string SelectedPath)
        {
            int k = 0;
            string s=SelectedPath + "\\DB";
            string s2="";
            Name=s;
            // MinDT and MaxDT hold the current day's first and last record times during the loop
            // below.
            DateTime MinDT = DateTime.MinValue;
            DateTime MaxDT = DateTime.MinValue;
            int ProjSize = 0;
            long realSize = 0;
            int EventSize = 0;

           

            string Version = "", NumSerial = "", DevName = "", Event = "";

            // MaxStart ends as the earliest first-record time over all days and MinEnd as the
            // latest last-record time. They start at the opposite extremes so that the first day
            // read always replaces them.
            DateTime MaxStart = DateTime.MaxValue;
            DateTime MinEnd = DateTime.MinValue;

			FileInfo Fi;

            StreamReader Sr = null;
            FileStream LastFile = null;
            try
            {
                if (!Directory.Exists(s)) return null;
                
                arD = Directory.GetDirectories(s);
                if (arD.Length == 0) return null;
                
                // Sorting makes the last entry the folder whose legend.about is read. It also
                // gives SortedDates the ascending order that SetIndex, GetBlock and Search walk
                // through.
                Array.Sort(arD);

                ArrayList arTrend = new ArrayList();
                ArrayList arCalc = new ArrayList();
                ArrayList arDir = new ArrayList();

                // Decimal values below have ',' turned into '.' and are parsed with this format,
                // so a header written with either separator parses the same under any current
                // culture.
                System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                nfi.NumberDecimalSeparator = ".";

                if (!File.Exists(arD[arD.Length-1] + "\\" + filenameAbout)) return null;
                  
                            // The reader stays open across the Data.dat loop. The pen, setpoint,
                            // trend and event lines that follow these eight header lines are read
                            // only after the device object exists.
                            Sr = new StreamReader(arD[arD.Length - 1] + "\\" + filenameAbout);

                            // Header order is pen count, event count, record length, frame mode,
                            // then version, serial number, device name and event text. A
                            // non-numeric value in the first four throws, and the method returns
                            // null.
                            s2 = Sr.ReadLine();
                            ProjSize = Convert.ToInt32(s2);

                            s2 = Sr.ReadLine();
                            EventSize = Convert.ToInt32(s2);

                            s2 = Sr.ReadLine();
                            L_pen = Convert.ToInt32(s2);

                            s2 = Sr.ReadLine();
                            FrameMode = Convert.ToByte(s2);

                            Version = Sr.ReadLine();
                            NumSerial = Sr.ReadLine();
                            DevName = Sr.ReadLine();
                            Event = Sr.ReadLine();
                            
                // Sized to all folders, although only folders with Data.dat get an entry below.
                SortedDates = new int[arD.Length];
                ArrayList arFilesFast = new ArrayList();

                for (int i = 0; i < arD.Length; i++)
                {
                    s2 = arD[i] + "\\" + filenameData;
                    if (File.Exists(s2))
                    {
                        LastFile = new FileStream(s2, FileMode.Open, FileAccess.Read);

                        // Fast files are collected only from folders that have Data.dat, sorted
                        // within each folder and appended folder by folder.
                        string[] fileList = Directory.GetFiles(arD[i], filenameFast);
                        Array.Sort(fileList);
                        foreach (string file in fileList)
                            arFilesFast.Add(new FileInfo(file));

                        if (LastFile != null)
                        {
                            // The six characters after the last path separator are parsed as
                            // yyMMdd. That gives the date a record must carry to pass the
                            // date-checked GetDT overload.
                            string stemp2 =arD[i].Substring(arD[i].LastIndexOfAny(new char[] { '\\', '/' }) + 1, 6);
                            DateTime dc = DateTime.ParseExact(stemp2, "yyMMdd", CultureInfo.InvariantCulture);
                            // Up to 301 leading records are tried until one has non-zero day,
                            // month and year bytes and the folder's date. This skips blank or
                            // other-date records at the start of the file.
                            for (int u = 0; u < 301; u++)
                            {
                                if (GetDT(LastFile, L_pen * u, out MinDT, dc)) break;
                            }
                            // The last record's time is taken without a date check.
                            GetDT(LastFile, LastFile.Length - L_pen, out MaxDT);

                            if (MaxStart > MinDT) MaxStart = MinDT;
                            if (MinEnd < MaxDT) MinEnd = MaxDT;

                            LastFile.Close();

                            Fi = new FileInfo(s2);
                            // Counts whole records only, so a trailing partial record is dropped:
                            // 152 bytes with L_pen 15 gives 10. realSize sums these over all days
                            // and becomes every pen's PointCount.
                            realSize += (long)Math.Floor((decimal)Fi.Length / (decimal)L_pen);

                            // This takes the folder name's last six characters, while the date
                            // above takes the first six after the separator.
                            SortedDates[i] = Convert.ToInt32(arD[i].Substring(arD[i].Length - 6));
                        }
                    }
                }

                 Device_Variables ret = new Device_Variables("");
                            ret.ReportDIR = SelectedPath + "\\Reports";
                            ret.Name = DevName + " - " + Event;
                            ret.PVersion = Version;
                            ret.ZavNum = NumSerial;
                            ret.DevName = DevName;
                            ret.PrjName = Event;
                            ret.FastFiles = arFilesFast;

                            Pen_Class cPen=null;
                            Ust_Class cUst=null;
                            Trend_Class cTrend = null;

                            // Each pen block starts with its name line and its StrRazm line. In
                            // frame mode 0 it continues with eight setpoint entries of six lines
                            // and eight trend entries of four lines, so the reader's position
                            // depends on FrameMode matching the file layout.
                            for (int i = 0; i < ProjSize; i++)
                            {
                                try
                                {
                                    cPen = ret.AddPen(Sr.ReadLine());
                                    cPen.PointCount = realSize;
                                    cPen.StrRazm = Sr.ReadLine();
                                    cPen.StartTime = MaxStart;
                                    cPen.EndTime = MinEnd;
                                
                                    if (FrameMode == 0)
                                    {
                                        for (int u = 0; u < 8; u++)
                                        {
                                            // Each entry has its own try; an exception drops that
                                            // entry and the loop goes on with the next read.
                                            try
                                            {
                                                cUst = cPen.AddUst(Sr.ReadLine());
                                                // Commas become dots before parsing with nfi, so
                                                // "12,5" and "12.5" both give 12.5.
                                                cUst.Value = Convert.ToDouble(Sr.ReadLine().Replace(',', '.'), nfi);
                                                cUst.Type = Convert.ToByte(Sr.ReadLine());
                                                cUst.Gister = Convert.ToDouble(Sr.ReadLine().Replace(',', '.'), nfi);
                                                cUst.Major = Convert.ToByte(Sr.ReadLine());
                                                cUst.TimeOut = Convert.ToInt32(Sr.ReadLine());
                                            }
                                            catch { }
                                        }

                                        for (int u = 0; u < 8; u++)
                                        {
                                            try
                                            {
                                                cTrend = cPen.AddTrend(Sr.ReadLine());
                                                cTrend.Value = Convert.ToDouble(Sr.ReadLine().Replace(',', '.'), nfi);
                                                cTrend.Type = Convert.ToByte(Sr.ReadLine());
                                                cTrend.TimeTrend = Convert.ToInt32(Sr.ReadLine());
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                catch { }
                            }
                            // Event names follow the pens, one line each; an exception here ends
                            // the event list without failing the load.
                            try
                            {
                                for (int i = 0; i < EventSize; i++)
                                    ret.AddEvent(Sr.ReadLine());
                            }
                            catch
                            { }

                            // Report folder names are cut to their last path component and
                            // de-duplicated through arDir before being added in listing order.
                            if (Directory.Exists(SelectedPath + "\\Reports"))
                            {
                                string[] arDirs = Directory.GetDirectories(SelectedPath + "\\Reports");

                                for (int i = 0; i < arDirs.Length; i++)
                                {
                                    k = arDirs[i].LastIndexOfAny(new char[] { '\\', '/' });
                                    // Skips the cut when the path ends in a separator, since
                                    // nothing follows it.
                                    if (arDirs[i].Length > k + 1)
                                        arDirs[i] = arDirs[i].Substring(k + 1);
                                    if (arDir.IndexOf(arDirs[i]) == -1)
                                        arDir.Add(arDirs[i]);
                                }
                            }
                            Report_Class cReport = null;
                            foreach (string ss in arDir)
                            {
                                cReport = ret.AddReport(ss);
                            }
                            
                            return ret;
                        }
                        catch (Exception)
            {
                return null;
            }
            finally
            {
                if (Sr != null) Sr.Close();
            }
        }

        /// <summary>
        /// Positions myPen.iR at DT_index and sets DirIntId and DirIntS for GetBlock. IndexType 0
        /// asks for an exact match, 1 for the first record at or after DT_index, and -1 for the
        /// last record at or before it. Returns true when an offset is stored, including sentinels
        /// that GetBlock resolves, and also when BreakFlag is set. Returns false when the date lies
        /// outside the folders or on error.
        /// </summary>
        public bool SetIndex(Pen_Class myPen, DateTime DT_index, int IndexType)
        {

            if (BreakFlag)
                return BreakFlag;

            lock (this)
            {
                FileStream LastFile = null;
                try
                {
                    int StInt = 0;
                    // Days are compared as yyMMdd integers against SortedDates.
                    int DTInt = Convert.ToInt32(DT_index.ToString("yyMMdd"));

                    // Finds the first day not earlier than the requested one. If every day is
                    // earlier, only IndexType -1 continues, from the last day, because only a
                    // last-at-or-before search can succeed there.
                    for (int i = 0; i < arD.Length; i++)
                    {
                        if (SortedDates[i] >= DTInt)
                        {
                            StInt = i;
                            break;
                        }
                        else if (i == arD.Length - 1)
                        {
                            if (IndexType == -1)
                            {
                                StInt = i;
                                break;
                            }
                            else
                                return false;
                        }
                    }
                    // A date before the first day can only be met by IndexType 1, which then
                    // starts at a first record.
                    if (SortedDates[0] > DTInt && IndexType != 1)
                        return false;

                    // Walks forward day by day. If GetIndex fails with -1 (target before the
                    // file's first record), or fails for IndexType 1 on a later day, the answer is
                    // that day's first record and iR becomes 0. Other failures, such as
                    // Int64.MaxValue for a target after the last record, move on to the next day.
                    for (int i = StInt; i < arD.Length; i++)
                    {
                        if (BreakFlag) return BreakFlag;

                        DirIntS = SortedDates[i];
                        DirIntId = i;
                        if (LastFile != null) LastFile.Close();

                        if (File.Exists(arD[i] + "\\" + filenameData))
                        {
                            LastFile = new FileStream(arD[i] + "\\" + filenameData, FileMode.Open, FileAccess.Read);
                            if (!GetIndex(LastFile, L_pen, DT_index, IndexType, out myPen.iR))
                            {
                                if (myPen.iR == -1 || (IndexType == 1 && SortedDates[i] > DTInt)) { myPen.iR = 0; LastiR = myPen.iR; break; }
                                else { continue; }
                            }
                            else
                            {
                                LastiR = myPen.iR;
                                if (LastFile != null) LastFile.Close();
                                return true;
                            }
                        }
                    }
                    // Reached after a break or after the last day, and iR may still hold
                    // Int64.MaxValue. For DateTime.MaxValue with IndexType -1, DTInt is 991231,
                    // the last day is chosen and GetIndex leaves Int64.MaxValue, which GetBlock
                    // reads as the last record. LastiR is not updated on this path.
                    if (LastFile != null) LastFile.Close();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (LastFile != null) LastFile.Close();
                    // The transition lists are emptied on every exit, so that GetBlock collects
                    // setpoint and trend changes afresh from the new position.
                    foreach (Ust_Class cUst in myPen.Ust)
                        cUst.ArhArray.Clear();
                    foreach (Trend_Class cTrend in myPen.Trend)
                        cTrend.ArhArray.Clear();
                }
            }
        }
        
        /// <summary>
        /// Binary search over the fixed-length records of one day file for DT_index. It writes a
        /// byte offset to Index and returns whether IndexType's rule (0 exact, 1 first at or after,
        /// -1 last at or before) was met. On failure Index is 0, or -1 when DT_index is before the
        /// first valid record, or Int64.MaxValue when DT_index is after the last record. IndexType
        /// outside -1..1 returns false.
        /// </summary>
        public bool GetIndex(FileStream readStream, int L_obj, DateTime DT_index, int IndexType, out long Index)
        {
            lock (this)
            {
                Index = 0;
                try
                {
                    if (IndexType > 1 || IndexType < -1)
                        return false;

                    long F_size = readStream.Length;
                    long StL = 0;
                    long EndL = F_size;
                    DateTime a = DateTime.MinValue;
                    DateTime b = DateTime.MinValue;
                    

                    // A file shorter than one record cannot be searched and returns false with
                    // Index 0.
                    if (EndL >= StL + L_obj)
                    {
                        if (!GetDT(readStream, EndL - L_obj, out b))
                           return false;
                        
                        if (BreakFlag) return BreakFlag;

                        if (DT_index > b)
                        {
                            Index = Int64.MaxValue;
                            return false;
                        }

                        bool BreakF2 = false;
                        int g0 = 0;
                        
                        // The first valid record is looked for among the first 301 records and
                        // must carry DT_index's date. If none does, the method fails with Index 0,
                        // so a target on a different date from the file's records is not found
                        // here.
                        for (; g0 < 301; g0++)
                        {
                            if (GetDT(readStream, StL + L_obj * g0, out a, DT_index))
                                BreakF2 = true;
                            if (BreakF2)
                                break;
                        }
                        if (!BreakF2)
                        {
                            return false;
                        }
                        
                        if (BreakFlag) return BreakFlag;
                        
                        if (DT_index < a)
                        {
                            Index = -1;
                            return false;
                        }
                    }
                    else
                    {
                        Index = 0;
                        return false;
                    }

                    StL -= L_obj;//Граница на запись раньше, чтобы поиск проверил и запись StL
                    double Fs = F_size;
                    long CheckSys = 0;
                    
                    CheckSys = EndL - L_obj;
                    // The file must hold a whole number of records; otherwise offsets found by
                    // halving would not fall on record boundaries.
                    if (Math.Floor(Fs / L_obj) != Fs / L_obj)
                        return false;

                    byte EndFlag=1;
                    byte Err=0;
                    int g = 0;
                    bool BreakF = false;

                    DateTime dt37 = DateTime.MinValue;

                    // EndFlag holds the last comparison: 0 for equal, 1 when the target is earlier
                    // than the probed record, and 2 when it is later. A match whose error byte is
                    // 190 or 191 does not end the search; it lowers the upper bound so the search
                    // keeps looking to the left.
                    while (EndFlag !=0 || Err==190 || Err == 191)
                    {
                        if (BreakFlag) return BreakFlag;
                        g = 0;
                        BreakF = false;

                        // A probe that lands on a blank record or one from another date steps
                        // forward up to 300 records. g keeps that step, while the bounds below
                        // still use the unshifted CheckSys.
                        for (; g < 301; g++)
                        {
                            if (GetDT(readStream, CheckSys + L_obj * g, L_obj, out dt37, out Err, DT_index))
                                BreakF = true;
                            if (BreakF)
                                break;
                        }
                        if (!BreakF) return false;

                        if (BreakFlag) return BreakFlag;
                        
                        if (DT_index == dt37)
                            EndFlag = 0;
                        else
                            EndFlag = (byte)(Convert.ToByte(DT_index > dt37) + 1);
                        switch (EndFlag)
                        {
                            case 0:
                                if (Err == 190 || Err == 191)
                                    EndL = CheckSys;
                                break; ;
                            case 1:
                                EndL = CheckSys;
                                break;
                            case 2:
                                StL = CheckSys;
                                break;
                        }
                        // Example with L_obj 15, ten records (150 bytes) and a target between the
                        // records at 60 and 75. Probe 135 is later: EndL 135, next probe -15 +
                        // 5*15 = 60. Probe 60 is earlier: StL 60, next 90. Probe 90 is later: EndL
                        // 90, next 75. Probe 75 is later: EndL 75, and (75-60)/15/2 = 0.5 stops
                        // the loop with EndFlag 1.
                        if (EndFlag != 0 || Err == 190 || Err == 191)
                        {
                            Fs = EndL - StL;
                            Fs = Fs / L_obj / 2;
                            if (Math.Abs(Fs) < 1) break;
                            Fs = Math.Floor(Fs);
                            CheckSys = StL + (long)Fs * L_obj;

                        }
                    }
                    // Continuing the example, IndexType -1 moves to StL, 60, the last record at or
                    // before the target, while IndexType 1 keeps 75, the first record after it. A
                    // result below zero becomes -1, and one beyond the stream length is pulled
                    // back by one record.
                    switch (EndFlag)
                    {
                        case 1:
                            if (IndexType == -1)
                                CheckSys = StL;
                            if (CheckSys < 0)
                                CheckSys = -1;
                            break;
                        case 2:
                            if (IndexType == 1)
                                CheckSys = EndL;
                            if (CheckSys > readStream.Length) CheckSys -= L_obj;

                            break;
                    }
                    // The forward skip g of the final probe is added to the chosen offset.
                    Index = CheckSys + L_obj * g;
                    
                    // IndexType 0 succeeds only on an exact time; the other modes accept the
                    // nearest qualifying record.
                    if (EndFlag != 0 && IndexType == 0)
                        return false;
                    else
                        return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Setpoint, trend and event readers share the pen's file position. They take the offset of
        /// the last pen SetIndex and ignore DT_index and IndexType, so the pen must be positioned
        /// first.
        /// </summary>
        public bool SetIndex(Ust_Class mySet, DateTime DT_index, int IndexType)
        {
            mySet.iR = LastiR;
            return true;
        }

        /// <summary>
        /// Copies LastiR, as the setpoint overload does.
        /// </summary>
        public bool SetIndex(Trend_Class mySet, DateTime DT_index, int IndexType)
        {
            mySet.iR = LastiR;
            return true;
        }

        /// <summary>
        /// Copies LastiR, as the setpoint overload does.
        /// </summary>
        public bool SetIndex(Event_Class mySet, DateTime DT_index, int IndexType)
        {
            mySet.iR = LastiR;
            return true;
        }

        /// <summary>
        /// Reads Count records for myPen from the day at DirIntId, starting at myPen.iR: forward
        /// for positive Count, backward for negative. Returns the decoded PenData in file order. As
        /// a side effect it appends setpoint and trend transitions, and when reading pen 0 also
        /// event transitions, to their ArhArray lists. When the day runs out it moves to the
        /// neighbouring day and reads the remainder recursively.
        /// </summary>
        public unsafe bool GetBlock(Pen_Class myPen, long Count, out ArrayList arDB)
        {
            lock (this)
            {
                ArrayList ar = new ArrayList();
                arDB = ar;
                FileStream readStream = null;

                try
                {
                    // With BreakFlag set, the empty list is returned as success.
                    if (BreakFlag)
                        return true;

                    string sName = DirIntS.ToString();
                    if (DirIntS < 100000) sName = "0" + DirIntS.ToString();
                    string FullName = arD[DirIntId] + "\\" + filenameData;

                    // A day with no data file yields an empty block and success.
                    if (!File.Exists(FullName))
                    {
                        return true;
                    }
                    readStream = new FileStream(FullName, FileMode.Open, FileAccess.Read);
                    if (readStream == null)
                        return false;

                    long FullSize=readStream.Length;

                    // These are sentinels left by SetIndex or by a day change: Int64.MaxValue
                    // means the last record and Int64.MinValue the first.
                    if (myPen.iR == Int64.MaxValue)
                        myPen.iR = FullSize - L_pen;
                    if (myPen.iR == Int64.MinValue)
                        myPen.iR = 0;

                    if (myPen.iR >= FullSize || myPen.iR < 0)
                        return false;

                    long CountAbs = Math.Abs(Count);
                    long CountResidue = 0;

                    // Forward reads are clipped to the records left in the file, and the shortfall
                    // is kept in CountResidue. With iR 120, Count 5, L_pen 15 and a 150-byte file,
                    // 30 bytes remain, so CountAbs is 2 and CountResidue is 3.
                    if (Count >= 0)
                    {
                        if (myPen.iR + Count * L_pen > FullSize)
                        {
                            CountAbs = (long)Math.Floor((double)(FullSize - myPen.iR) / (double)L_pen);
                            CountResidue = Count - CountAbs;
                        }
                        readStream.Seek(myPen.iR, SeekOrigin.Begin);
                    }
                    else
                    {
                        // A backward block ends at iR inclusive: iR 150, Count -3 and L_pen 15
                        // start at 120 and read 120, 135 and 150. If the start would be negative,
                        // reading begins at 0: iR 30 with Count -5 reads three records and leaves
                        // a residue of 2.
                        long Start = myPen.iR + (Count + 1) * L_pen;

                        if (Start < 0)
                        {
                            Start = 0;
                            CountAbs = myPen.iR / L_pen + 1;
                            CountResidue = Math.Abs(Count) - CountAbs;
                        }

                        readStream.Seek(Start, SeekOrigin.Begin);
                    }

                    byte[] DataArh = new byte[CountAbs * L_pen];
                    readStream.Read(DataArh, 0, DataArh.Length);

                    // iR moves by the records read, in Count's direction, so a backward read of
                    // three records from 150 leaves 105, the record before the block. Count 0
                    // reads nothing and steps one record forward.
                    if (Count != 0) myPen.iR += Count / Math.Abs(Count) * CountAbs * L_pen;
                    else myPen.iR += L_pen;

                    double DTemp=0;
                    byte Er=0,US=0,TR=0;
                    long Point=0;
                    // Bytes per pen in a record: seven in frame mode 0, five otherwise. Pen n's
                    // float starts at byte n*BitMask+7.
                    byte BitMask = (byte)(FrameMode == 0 ? 7 : 5);
                    byte UER = 0, UBit = 0, USetPen = 0;
                    int WordInUEXY = 0;
                    
                    for (int i = 0; i < CountAbs; i++)
                    {
                        Point=i*L_pen;
                        // Timestamp bytes are day, month, two-digit year from 2000, hour, minute,
                        // second and hundredths; the last is multiplied by 10 to give
                        // milliseconds.
                        DateTime DTime = new DateTime(2000 + DataArh[Point + 2],
                                                      DataArh[Point + 1],
                                                      DataArh[Point + 0],
                                                      DataArh[Point + 3],
                                                      DataArh[Point + 4],
                                                      DataArh[Point + 5],
                                                      DataArh[Point + 6] * 10);

                        // The four value bytes are read as a float in the machine's byte order by
                        // pinning the array and casting the pointer.
                        fixed (byte* n5 = &DataArh[Point + myPen.PenIndex * BitMask + 7])
                        {
                            float* d1 = (float*)n5;
                            DTemp = *d1;
                        }
                        Er = DataArh[Point + myPen.PenIndex * BitMask + 11];

                        // Outside frame mode 0, US and TR stay 0, so every setpoint and trend is
                        // recorded as off.
                        if (FrameMode == 0)
                        {
                            US = DataArh[Point + myPen.PenIndex * BitMask + 12];
                            TR = DataArh[Point + myPen.PenIndex * BitMask + 13];
                        }

                        arDB.Add(new PenData(DTime, DTemp, Er));

                        SetData USetData;
                        // Bit k of the setpoint byte belongs to the pen's k-th setpoint. A SetData
                        // entry is added only when its state differs from the last stored one, so
                        // ArhArray holds change points, not every sample.
                        foreach (Ust_Class cUst in myPen.Ust)
                        {
                            USetData = new SetData(DTime, (US & 1) == 1);
                            if (cUst.ArhArray.Count == 0) cUst.ArhArray.Add(USetData);
                            else if ((cUst.ArhArray[cUst.ArhArray.Count - 1] as SetData).State != USetData.State) cUst.ArhArray.Add(USetData);
                            US >>= 1;
                        }

                        foreach (Trend_Class cTrend in myPen.Trend)
                        {
                            USetData = new SetData(DTime, (TR & 1) == 1);
                            if (cTrend.ArhArray.Count == 0) cTrend.ArhArray.Add(USetData);
                            else if ((cTrend.ArhArray[cTrend.ArhArray.Count - 1] as SetData).State != USetData.State) cTrend.ArhArray.Add(USetData);
                            TR >>= 1;
                        }

                        //make events
                        byte EventCount = 0;
                        // Events are decoded only while reading pen 0.
                        if (myPen.PenIndex == 0)
                        {
                            foreach (Event_Class cEvent in myPen.ParentDevice.Event)
                            {
                                EventCount++;
                                // For the n-th event, counted from 1, UER is the 1-based index of
                                // its flag byte and UBit is its bit: event 10 gives UER 2, UBit 1
                                // and mask 2. The flag bytes follow the pens from Pen.Count*7+7,
                                // and the length check keeps the read inside the record.
                                UER = (byte)Math.Ceiling((decimal)EventCount / 8);
                                UBit = (byte)(EventCount - (UER - 1) * 8 - 1);
                                USetPen = (byte)(1 << UBit);
                                WordInUEXY = 0;

                                if(L_pen>=myPen.ParentDevice.Pen.Count * 7  + 7 + UER)
                                {
                                    WordInUEXY = DataArh[Point + myPen.ParentDevice.Pen.Count * 7 + 6 + UER];
                                    SetData EventSetData = new SetData(DTime, (WordInUEXY & USetPen) == USetPen);
                                    // A first entry is added here, and the check below then finds
                                    // the same state, so it is not added twice.
                                    if (cEvent.ArhArray.Count == 0)
                                    {
                                        cEvent.ArhArray.Add(EventSetData);
                                    }

                                    if ((cEvent.ArhArray[cEvent.ArhArray.Count - 1] as SetData).State != EventSetData.State) cEvent.ArhArray.Add(EventSetData);
                                }
                            }
                        }
                    }
                    // Set after every completed pen read and cleared when event transitions are
                    // handed over.
                    FerstPenReaded = true;
                    readStream.Close();
                    readStream = null;

                    arDB = ar;
                    
                    // The read is complete when nothing was cut off and iR still lies inside this
                    // day's file.
                    if (CountResidue <= 0 && myPen.iR >= 0 && myPen.iR < FullSize)
                        return true;

                    if (BreakFlag)
                        return true;

                    int g = 0;
                    // Locates the current day; a DirIntS that is not in SortedDates ends with
                    // false.
                    for (int i = 0; i < SortedDates.Length; i++)
                    {
                        if (SortedDates[i] == DirIntS)
                        {
                            g = i;
                            break;
                        }
                        else if (i == SortedDates.Length - 1)
                        {
                            return false;
                        }
                    }

                    // There is no earlier day for a backward read and no later day for a forward
                    // read, so the partial block is returned as success.
                    if (SortedDates[0] == DirIntS && Count < 0)
                        return true;

                    if (SortedDates[SortedDates.Length - 1] == DirIntS && Count > 0)
                        return true;

                    // Steps one day in Count's direction and leaves iR as a sentinel, so that day
                    // is read from its last record when going backward and from its first record
                    // when going forward.
                    DirIntId = (int)(g + Count / Math.Abs(Count));
                    DirIntS = SortedDates[DirIntId];

                    if (Count < 0)                
                        myPen.iR = Int64.MaxValue;
                    else
                        myPen.iR = Int64.MinValue;

                    // The recursive call reads the remaining count from the new day. Its records
                    // go after this block when reading forward and before it when reading
                    // backward, which keeps file order.
                    if (CountResidue > 0)
                    {
                        ArrayList arDB2;
                        GetBlock(myPen, (Count / Math.Abs(Count)) * CountResidue, out arDB2);
                        if (arDB2.Count > 0)
                        {
                            if (Count > 0)
                                arDB.AddRange(arDB2);
                            else
                                arDB.InsertRange(0, arDB2);
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (readStream != null)
                        readStream.Close();
                }
            }
        }

        /// <summary>
        /// Collects myPen's samples from the *.pts files whose names sort between bounds built from
        /// MinT and MaxT. It thins them by min/max filtering until at most MaxPointCount points
        /// remain. Each file's block is framed by two marker points with value -11111 and error
        /// 193. Setpoint and trend transitions are gathered as in GetBlock and sorted by time at
        /// the end.
        /// </summary>
        public unsafe bool GetFastData(Pen_Class myPen, DateTime MinT, DateTime MaxT, uint MaxPointCount, out ArrayList arDB)
        {
            lock (this)
            {
                ArrayList ar = new ArrayList();
                arDB = ar;
                ArrayList arR = new ArrayList();
                FileStream readStream = null;

                // Each call starts with step 2, which means no per-file filtering. The step
                // doubles every time the collected list is thinned, so later files are reduced by
                // the same factor as the data already gathered.
                FilterStep = 2;
                SetData USetData;

                // The bounds are the times as yyMMddHHmmssfff followed by "0.pts" and by "1.pts";
                // a file is taken when its name compares strictly between them.
                string minStr = MinT.ToString("yyMMddHHmmssfff");
                minStr += "0.pts";

                string maxStr = MaxT.ToString("yyMMddHHmmssfff");
                maxStr += "1.pts";

                byte[] line;
                byte[] wordLine = new byte[L_pen];

                long Point = 0;

                try
                {
                    DateTime dc = DateTime.Now;

                    double DTemp = 0;
                    byte Er = 0, US = 0, TR = 0;
                    
                    byte BitMask = (byte)(FrameMode == 0 ? 7 : 5);
                    
                    for (int i = 0; i < myPen.ParentDevice.FastFiles.Count; i++)
                    {
                        FileInfo fi = (myPen.ParentDevice.FastFiles[i] as FileInfo);
                        if (fi.Name.CompareTo(minStr) > 0 && fi.Name.CompareTo(maxStr) < 0)
                        {
                            readStream = fi.OpenRead();
                            if (readStream == null)
                                return false;

                            // Only whole records are decoded; a file shorter than one record is
                            // closed and skipped.
                            Point = (long)Math.Floor((double)readStream.Length / (double)L_pen);
                            if (Point == 0)
                                readStream.Close();
                            else
                            {
                                line = new byte[readStream.Length];
                                
                                readStream.Read(line, 0, line.Length);

                                arR.Clear();
                                arR.TrimToSize();
                                for (int k = 0; k < Point; k++)
                                {
                                    // Each record is copied into wordLine so that the offsets
                                    // below count from the record start; the decoding matches
                                    // GetBlock.
                                    for (int j = 0; j < L_pen; j++)
                                        wordLine[j] = line[k * L_pen + j];
                                    dc = new DateTime(2000 + wordLine[2],
                                                      wordLine[1],
                                                      wordLine[0],
                                                      wordLine[3],
                                                      wordLine[4],
                                                      wordLine[5],
                                                      wordLine[6] * 10);

                                    fixed (byte* n5 = &wordLine[myPen.PenIndex * BitMask + 7])
                                    {
                                        float* d1 = (float*)n5;
                                        DTemp = *d1;
                                    }
                                    Er = wordLine[myPen.PenIndex * BitMask + 11];

                                    if (FrameMode == 0)
                                    {
                                        US = wordLine[myPen.PenIndex * BitMask + 12];
                                        TR = wordLine[myPen.PenIndex * BitMask + 13];
                                    }

                                    arR.Add(new PenData(dc, DTemp, Er));

                                    foreach (Ust_Class cUst in myPen.Ust)
                                    {
                                        USetData = new SetData(dc, (US & 1) == 1);
                                        if (cUst.ArhArray.Count == 0) cUst.ArhArray.Add(USetData);
                                        else if ((cUst.ArhArray[cUst.ArhArray.Count - 1] as SetData).State != USetData.State) cUst.ArhArray.Add(USetData);
                                        US >>= 1;
                                    }

                                    foreach (Trend_Class cTrend in myPen.Trend)
                                    {
                                        USetData = new SetData(dc, (TR & 1) == 1);
                                        if (cTrend.ArhArray.Count == 0) cTrend.ArhArray.Add(USetData);
                                        else if ((cTrend.ArhArray[cTrend.ArhArray.Count - 1] as SetData).State != USetData.State) cTrend.ArhArray.Add(USetData);
                                        TR >>= 1;
                                    }
                                
                                }

                                if (FilterStep > 2)
                                    FilterArray(FilterStep, ref arR);

                                readStream.Close();
                                readStream = null;

                                // Both markers carry dc, the time of the file's last decoded
                                // record.
                                arR.Insert(0, new PenData(dc, -11111, 193));
                                arR.Add(new PenData(dc, -11111, 193));

                                ar.AddRange(arR);

                                // While the total exceeds MaxPointCount, the whole list is thinned
                                // with windows of four, keeping at most two points per window, and
                                // the step for later files doubles.
                                while (ar.Count > MaxPointCount)
                                {
                                    FilterStep *= 2;
                                    FilterArray(4, ref ar);
                                }
                            }
                        }


                    }

                    // Transitions arrive file by file, so the lists are sorted by time with
                    // SetDataComparer before returning.
                    foreach (Ust_Class cUst in myPen.Ust)
                        cUst.ArhArray.Sort(new SetDataComparer());
                    foreach (Trend_Class cTrend in myPen.Trend)
                        cTrend.ArhArray.Sort(new SetDataComparer());

                    arDB = ar;
                    return true;

                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (readStream != null)
                        readStream.Close();
                }
            }
        }
        
        /// <summary>
        /// Hands over the transitions that the pen reads collected for this setpoint. The caller
        /// gets a copy, and the stored list is emptied and shrunk so the next pen block starts
        /// fresh. Count is not used.
        /// </summary>
        public bool GetBlock(Ust_Class mySet, long Count, out ArrayList arDB)
        {
            lock (this)
            {
                try
                {
                    arDB = (ArrayList)mySet.ArhArray.Clone();
                    mySet.ArhArray.Clear();
                    mySet.ArhArray.TrimToSize();
                    return true;
                }
                catch 
                {
                    arDB = mySet.ArhArray;
                    mySet.ArhArray.Clear();
                    mySet.ArhArray.TrimToSize();
                    return false;
                }
            }
        }

        /// <summary>
        /// Same hand-over for a trend's transitions.
        /// </summary>
        public bool GetBlock(Trend_Class mySet, long Count, out ArrayList arDB)
        {
            lock (this)
            {
                try
                {
                    arDB = (ArrayList)mySet.ArhArray.Clone();
                    mySet.ArhArray.Clear();
                    mySet.ArhArray.TrimToSize();
                    return true;
                }
                catch
                {
                    arDB = mySet.ArhArray;
                    mySet.ArhArray.Clear();
                    mySet.ArhArray.TrimToSize();
                    return false;
                }
            }
        }

        /// <summary>
        /// Set by the pen GetBlock and cleared by the event hand-over below.
        /// </summary>
        bool FerstPenReaded = false;
        /// <summary>
        /// Hands over the event transitions gathered while reading pen 0, then clears the list and
        /// FerstPenReaded.
        /// </summary>
        public bool GetBlock(Event_Class mySet, long Count, out ArrayList arDB)
        {
            lock (this)
            {
                try
                {
                    arDB = (ArrayList)mySet.ArhArray.Clone();
                    mySet.ArhArray.Clear();
                    mySet.ArhArray.TrimToSize();
                    FerstPenReaded = false;
                    return true;
                }
                catch
                {
                    arDB = mySet.ArhArray;
                    mySet.ArhArray.Clear();
                    mySet.ArhArray.TrimToSize();
                    FerstPenReaded = false;
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads Count records in the same way as the pen GetBlock but decodes only this event's
        /// flag bit. It returns every sample as SetData instead of only change points. It moves
        /// mySet.iR and, at day boundaries, DirIntId and DirIntS, and recurses into the
        /// neighbouring day for the remainder.
        /// </summary>
        public bool GetBlockOld(Event_Class mySet, long Count, out ArrayList arDB)
        {
            lock (this)
            {
                ArrayList ar = new ArrayList();
                arDB = ar;
                FileStream readStream = null;

                try
                {
                    if (BreakFlag)
                        return true;

                    string sName = DirIntS.ToString();
                    if (DirIntS < 100000) sName = "0" + DirIntS.ToString();
                    string FullName = arD[DirIntId] + "\\" + filenameData;

                    if (!File.Exists(FullName))
                    {
                        return true;
                    }
                    readStream = new FileStream(FullName, FileMode.Open, FileAccess.Read);
                    if (readStream == null)
                        return false;

                    long FullSize = readStream.Length;

                    if (mySet.iR == Int64.MaxValue)
                        mySet.iR = FullSize - L_pen;
                    if (mySet.iR == Int64.MinValue)
                        mySet.iR = 0;

                    // An offset outside the file returns true with an empty list here, where the
                    // pen reader returns false.
                    if (mySet.iR >= FullSize || mySet.iR < 0)
                        return true;

                    long CountAbs = Math.Abs(Count);
                    long CountResidue = 0;

                    if (Count >= 0)
                    {
                        if (mySet.iR + Count * L_pen > FullSize)
                        {
                            CountAbs = (long)Math.Floor((double)(FullSize - mySet.iR) / (double)L_pen);
                            CountResidue = Count - CountAbs;
                        }
                        readStream.Seek(mySet.iR, SeekOrigin.Begin);
                    }
                    else
                    {
                        long Start = mySet.iR + (Count + 1) * L_pen;

                        if (Start < 0)
                        {
                            Start = 0;
                            CountAbs = mySet.iR / L_pen + 1;
                            CountResidue = Math.Abs(Count) - CountAbs;
                        }

                        readStream.Seek(Start, SeekOrigin.Begin);
                    }

                    byte[] DataArh = new byte[CountAbs * L_pen];
                    readStream.Read(DataArh, 0, DataArh.Length);

                    if (Count != 0) mySet.iR += Count / Math.Abs(Count) * CountAbs * L_pen;
                    else mySet.iR += L_pen;

                    // ids is the event's 1-based position in the device list. The first event
                    // gives Ubits 1 and mask 1, read from byte Pen.Count*7+7 of each record. The
                    // ninth event gives Ubits 2 and mask 1, from the next byte.
                    int ids = mySet.ParentDevice.Event.IndexOf(mySet) + 1;
                    int Ubits = (int)Math.Ceiling((decimal)ids / 8);
                    long Point = 0;

                    ids = ids - (Ubits - 1) * 8 - 1;
                    byte ubit = (byte)(1 << ids);
                    int ur2 = 0;

                    // If the record is too short to hold the flag byte, no samples are produced,
                    // although iR has already moved.
                    if (L_pen >= mySet.ParentDevice.Pen.Count * 7 + 7 + Ubits)
                    {
                        for (int i = 0; i < CountAbs; i++)
                        {
                            Point = i * L_pen;
                            DateTime DTime = new DateTime(2000 + DataArh[Point + 2],
                                                          DataArh[Point + 1],
                                                          DataArh[Point + 0],
                                                          DataArh[Point + 3],
                                                          DataArh[Point + 4],
                                                          DataArh[Point + 5],
                                                          DataArh[Point + 6] * 10);

                            ur2 = DataArh[Point + mySet.ParentDevice.Pen.Count * 7 + 6 + Ubits];
                            ar.Add(new SetData(DTime, (ur2 & ubit) == ubit));
                        }
                    }

                    readStream.Close();
                    readStream = null;

                    arDB = ar;

                    // Day crossing follows the pen reader: the same end test, the same sentinels,
                    // and the recursive GetBlockOld result placed by direction.
                    if (CountResidue <= 0 && mySet.iR >= 0 && mySet.iR < FullSize)
                        return true;

                    if (BreakFlag)
                        return true;

                    int g = 0;
                    for (int i = 0; i < SortedDates.Length; i++)
                    {
                        if (SortedDates[i] == DirIntS)
                        {
                            g = i;
                            break;
                        }
                        else if (i == SortedDates.Length - 1)
                        {
                            return false;
                        }
                    }

                    if (SortedDates[0] == DirIntS && Count < 0)
                        return true;

                    if (SortedDates[SortedDates.Length - 1] == DirIntS && Count > 0)
                        return true;

                    DirIntId = (int)(g + Count / Math.Abs(Count));
                    DirIntS = SortedDates[DirIntId];

                    if (Count < 0)
                        mySet.iR = Int64.MaxValue;
                    else
                        mySet.iR = Int64.MinValue;

                    if (CountResidue > 0)
                    {
                        ArrayList arDB2;
                        GetBlockOld(mySet, (Count / Math.Abs(Count)) * CountResidue, out arDB2);
                        if (arDB2.Count > 0)
                        {
                            if (Count > 0)
                                arDB.AddRange(arDB2);
                            else
                                arDB.InsertRange(0, arDB2);
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (readStream != null)
                        readStream.Close();
                }
            }
        }

        /// <summary>
        /// Finds the first record between DT_start and DT_finish whose value for myPen lies in
        /// [Value_start, Value_finish] and whose error byte matches Err, and returns it in PD.
        /// DateTime.MinValue for either time, or Double.MinValue for Value_finish, means no bound.
        /// With Next true, the search resumes from myPen.DirIntSch and myPen.iS, so repeated calls
        /// step through successive matches.
        /// </summary>
        public bool Search(Pen_Class myPen, DateTime DT_start, DateTime DT_finish, double Value_start, double Value_finish, byte Err, bool Next, out PenData PD)
        {
            PD = new PenData(DateTime.MinValue, Double.MinValue, 0);
            
            int cIndex = 0;

            cIndex = myPen.PenIndex;
            
            if (DT_start > DT_finish)
            { return false; }

            FileStream readStream = null;

            // Err is a mode: 0 asks for an error byte of 0, and anything else asks for any
            // non-zero error except 190 and 191.
            if (Err > 1) Err = 1;

            try
            {
                int StIndex = 0;
                int EndIndex = SortedDates.Length - 1;

                int DTstart = 0;
                int DTfinish = Int32.MaxValue;
                // StIndex becomes the first day on or after the start day; a start later than
                // every day fails at once.
                if (DT_start != DateTime.MinValue)
                {
                    DTstart = Convert.ToInt32(DT_start.ToString("yyMMdd"));
                    for (int i = 0; i < SortedDates.Length; i++)
                    {
                        if (SortedDates[i] >= DTstart)
                        {
                            StIndex = i;
                            break;
                        }
                        else if (i == SortedDates.Length - 1)
                            return false;
                    }
                }
                // EndIndex becomes the last day on or before the finish day; a finish earlier than
                // every day fails.
                if (DT_finish != DateTime.MinValue)
                {
                    DTfinish = Convert.ToInt32(DT_finish.ToString("yyMMdd"));
                    for (int i = SortedDates.Length - 1; i >= 0; i--)
                    {
                        if (SortedDates[i] <= DTfinish)
                        {
                            EndIndex = i;
                            break;
                        }
                        else if (i == 0)
                            return false;
                    }
                }
                int DayIndex = 0;
                if (!Next)
                {
                    DayIndex = StIndex;
                    myPen.DirIntSch = SortedDates[DayIndex];

                }
                else
                {
                    // Resumes at the first day in range that is not earlier than the saved day; if
                    // there is none, nothing is left to search.
                    for (int i = StIndex; i <= EndIndex; i++)
                    {
                        if (SortedDates[i] >= myPen.DirIntSch)
                        {
                            DayIndex = i;
                            break;
                        }
                        else if (i == EndIndex)
                            return false;
                    }
                }

                long StIndexR = 0;
                long EndIndexR = 0;
                byte[] Block = new byte[L_pen];
                for (int i = DayIndex; i <= EndIndex; i++)
                {
                    // The lock is taken per day, so other locked calls can run between the days of
                    // a long search.
                    lock (this)
                    {
                        myPen.DirIntSch = SortedDates[i];
                        if (readStream != null)
                            readStream.Close();

                        if (!File.Exists(arD[i] + "\\" + filenameData))
                        {
                            // Incrementing DayIndex along with i keeps i == DayIndex true on the
                            // next pass. A new search therefore still locates its start offset on
                            // the first day that has a file.
                            DayIndex++;
                            continue;
                        }
                        readStream = new FileStream(arD[i] + "\\" + filenameData, FileMode.Open, FileAccess.Read);
                        if (!Next && i == DayIndex)
                        {
                            // The start offset is the first record at or after DT_start. A result
                            // of -1 (start before the file's first record) means offset 0; other
                            // failures skip to the next day.
                            if (DT_start == DateTime.MinValue)
                                StIndexR = 0;
                            else if (!GetIndex(readStream, L_pen, DT_start, 1, out StIndexR))
                            {
                                if (StIndexR == -1) StIndexR = 0;
                                else
                                {
                                    DayIndex++;
                                    continue;
                                }
                            }
                            myPen.iS = StIndexR;
                        }

                        // Days before the last one, or a search with no finish time, are scanned
                        // to the end of the file.
                        if (DT_finish == DateTime.MinValue || i < EndIndex)
                            EndIndexR = readStream.Length;
                        else
                        {
                            // On the last day the end is the last record at or before DT_finish,
                            // plus one record so that this record is scanned too. A finish before
                            // the file's first record skips the day; other failures scan the whole
                            // file.
                            if (!GetIndex(readStream, L_pen, DT_finish, -1, out EndIndexR))
                            {
                                if (EndIndexR != -1) EndIndexR = readStream.Length;
                                else
                                    continue;
                            }
                            EndIndexR += L_pen;
                        }
                        readStream.Seek(myPen.iS, SeekOrigin.Begin);

                        // myPen.iS advances before the match test, so after a hit it already
                        // points past the matched record and a Next call continues with the record
                        // after it.
                        while (myPen.iS < EndIndexR)
                        {
                            if (BreakFlag)
                            {
                                readStream.Close();
                                readStream = null;
                                return BreakFlag;
                            }
                            readStream.Read(Block, 0, Block.Length);
                            myPen.iS += L_pen;
                            FrameData FD = new FrameData(Block, myPen.ParentDevice);
                            // Double.MinValue for Value_finish becomes Double.MaxValue, which
                            // removes the upper bound.
                            if (Value_finish == Double.MinValue)
                                Value_finish = Double.MaxValue;
                            if (FD.PenDataMass[cIndex].Value >= Value_start && FD.PenDataMass[cIndex].Value <= Value_finish)
                            {
                                byte C = FD.PenDataMass[cIndex].Error;
                                // With Err 1, an error byte of 5 matches while 0, 190 and 191 do
                                // not; with Err 0, only 0 matches.
                                if ((C == Err && Err == 0) || (C > 0 && Err == 1 && C != 190 && C != 191))
                                {
                                    PD.DT = FD.Date_Time;
                                    PD.Value = FD.PenDataMass[cIndex].Value;
                                    PD.Error = C;

                                    return true;
                                }
                            }
                        }
                        // Each following day is scanned from its first record.
                        myPen.iS = 0;
                        if (BreakFlag)
                        {
                            readStream.Close();
                            readStream = null;
                            return BreakFlag;
                        }
                    }
                }
                if (readStream != null)
                    readStream.Close();
                readStream = null;
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (readStream != null)
                    readStream.Close();
            }
        }

        /// <summary>
        /// Adds the sizes of the files directly in the DB folder and in each of its immediate
        /// subfolders; deeper folders are not counted. A missing folder gives 0 and true, and an
        /// exception gives false.
        /// </summary>
        public bool GetSize(out long Size)
        {
            lock (this)
            {
                Size = 0;

                try
                {
                    string sName2 = Name;
                    DirectoryInfo SourceDir = new DirectoryInfo(sName2);
                    if (!SourceDir.Exists) return true;

                    FileInfo[] arF = SourceDir.GetFiles();
                    for (int i = 0; i < arF.Length; i++)
                        Size += arF[i].Length;

                    DirectoryInfo[] arSub = SourceDir.GetDirectories();
                    foreach (DirectoryInfo SubD in arSub)
                    {
                        arF = SubD.GetFiles();
                        for (int i = 0; i < arF.Length; i++)
                            Size += arF[i].Length;
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same measurement for the folder sName; Old is not used.
        /// </summary>
        public bool GetSize(string sName, bool Old, out long Size)
        {
            lock (this)
            {
                Size = 0;

                try
                {
                    string sName2 = sName;

                    DirectoryInfo SourceDir = new DirectoryInfo(sName2);
                    if (!SourceDir.Exists) return true;

                    FileInfo[] arF = SourceDir.GetFiles();
                    for (int i = 0; i < arF.Length; i++)
                        Size += arF[i].Length;

                    DirectoryInfo[] arSub = SourceDir.GetDirectories();
                    foreach (DirectoryInfo SubD in arSub)
                    {
                        arF = SubD.GetFiles();
                        for (int i = 0; i < arF.Length; i++)
                            Size += arF[i].Length;
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Finds the first and last record times. It positions myPen at DateTime.MinValue with
        /// IndexType 1 and at DateTime.MaxValue with IndexType -1, reading one record each time.
        /// This moves myPen.iR, DirIntId and DirIntS, and clears and refills the pen's transition
        /// lists. A time stays DateTime.MinValue when no record is read, and the result is always
        /// true.
        /// </summary>
        public bool GetPenDataTime(Pen_Class myPen, out DateTime StartT, out DateTime EndT)
        {
            ArrayList ar = new ArrayList();
            StartT = DateTime.MinValue;
            EndT = DateTime.MinValue;
            SetIndex(myPen, DateTime.MinValue, 1);
            GetBlock(myPen, 1, out ar);
            if (ar.Count > 0)
                StartT = (ar[0] as PenData).DT;

            ar.Clear();
            SetIndex(myPen, DateTime.MaxValue, -1);
            GetBlock(myPen, 1, out ar);
            if (ar.Count > 0)
                EndT = (ar[0] as PenData).DT;
            return true;
        }
        /// <summary>
        /// Count from the last GetPointCount call for pen 0, returned unchanged for every other
        /// pen.
        /// </summary>
        long Pcount = 0;
        /// <summary>
        /// Counts the records from DTmin through DTmax over all days. Only pen 0 does the work, so
        /// pen 0 must be asked before the other pens. myPen.iR is used as scratch and is left
        /// changed.
        /// </summary>
        public long GetPointCount(Pen_Class myPen, DateTime DTmin, DateTime DTmax)
        {
            lock (this)
            {
                if (DTmax < DTmin)
                    return 0;

                if(myPen.PenIndex > 0)
                    return Pcount;

                Pcount = 0;
                FileStream readStream = null;
                long Start = 0;
                long End;
                
                DateTime MinT = DateTime.MinValue;
                DateTime MaxT = DateTime.MinValue;

                try
                {
                    for (int i = 0; i < arD.Length; i++)
                    {
                        if (readStream != null)
                            readStream.Close();

                        if (File.Exists(arD[i] + "\\" + filenameData))
                        {
                            readStream = new FileStream(arD[i] + "\\" + filenameData, FileMode.Open, FileAccess.Read);
                            string stemp2 = arD[i].Substring(arD[i].LastIndexOfAny(new char[] { '\\', '/' }) + 1, 6);
                            DateTime dc = DateTime.ParseExact(stemp2, "yyMMdd", CultureInfo.InvariantCulture);
                            // Finds the day's first and last record times in the same way as
                            // AddArhive.
                            for (int u = 0; u < 301; u++)
                            {
                                if (GetDT(readStream, L_pen * u, out MinT, dc)) break;
                            }
                            GetDT(readStream, readStream.Length - L_pen, out MaxT);
                            // Start doubles as the flag that the first day has not been found yet.
                            // While it is 0, each day is tested against DTmin: skipped if DTmin is
                            // after its last record, counted from 0 if DTmin is before its first
                            // record, and otherwise counted from the first record at or after
                            // DTmin.
                            if (Start == 0)
                            {
                                if (DTmin > MaxT)
                                {
                                    readStream.Close();
                                    continue;
                                }
                                else if (DTmin < MinT)
                                    myPen.iR = 0;
                                else if (!GetIndex(readStream, L_pen, DTmin, 1, out myPen.iR))
                                {
                                    readStream.Close();
                                    continue;
                                }
                            }

                            // If DTmax is not found in this day, the rest of the file is counted
                            // and the next day starts at 0. If it is found, the bytes through the
                            // record at or before DTmax are added and the scan stops.
                            if (!GetIndex(readStream, L_pen, DTmax, -1, out End))
                            {
                                Start += readStream.Length-myPen.iR;
                                myPen.iR = 0;
                                readStream.Close();
                            }
                            else
                            {
                                Start += End + L_pen - myPen.iR;
                                readStream.Close();
                                break;
                            }
                        }
                    }
                    // Converts bytes to records. With L_pen 15, a first day counted from offset 30
                    // in a 150-byte file adds 120 bytes, and End 45 on the next day adds 45 + 15 =
                    // 60, for 180 bytes or 12 records.
                    Start = (long)Math.Floor((decimal)(Start / L_pen));
                    Pcount = Start;
                    return (Start);
                }
                catch (Exception)
                {
                    return (0);
                }
                finally
                {
                    if (readStream != null)
                        readStream.Close();
            }
        }
        }

        /// <summary>
        /// Thins ArDB by min/max decimation. For each window of Filtstep items it keeps the lowest
        /// and highest values in their original order, or one item when both are at the same index,
        /// so window values 3, 9, 1, 5 keep 9 and then 1. Ties keep the first occurrence, and the
        /// result replaces ArDB.
        /// </summary>
        private void FilterArray(uint Filtstep, ref ArrayList ArDB)
        {
            int cCou = ArDB.Count;
            ArrayList ar = new ArrayList();
            ar.Clear();

            int irmin, irmax;
            double vmin, vmax;
            for (int i = 0; i < cCou; i += (int)Filtstep)
            {
                irmin = irmax = i;
                vmin = vmax = (ArDB[i] as PenData).Value;
                for (int y = i; y < i + Filtstep; y++)
                {

                    if (y < cCou)
                    {
                        if ((ArDB[y] as PenData).Value < vmin)
                        {
                            vmin = (ArDB[y] as PenData).Value;
                            irmin = y;
                        }
                        if ((ArDB[y] as PenData).Value > vmax)
                        {
                            vmax = (ArDB[y] as PenData).Value;
                            irmax = y;
                        }
                    }
                }
                if (irmin == irmax)
                    ar.Add((PenData)ArDB[irmin]);
                else if (irmin < irmax)
                {
                    ar.Add((PenData)ArDB[irmin]);
                    ar.Add((PenData)ArDB[irmax]);
                }
                else
                {
                    ar.Add((PenData)ArDB[irmax]);
                    ar.Add((PenData)ArDB[irmin]);
                }
            }
            ArDB = ar;
        }

        /// <summary>
        /// Reads the L-byte record at offset k, decodes its timestamp and returns byte 11, pen 0's
        /// error byte, in Err. A zero day, month or year byte marks the record as blank and returns
        /// false. An exception, such as an impossible date in the DateTime constructor, also
        /// returns false. A read at or past the end leaves the buffer zero and so returns false.
        /// </summary>
        bool GetDT(FileStream readStream, long k, int L, out DateTime DT, out byte Err)
        {
            lock (this)
            {
                DT = DateTime.MinValue;
                Err = 0;
                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);
                    byte[] ZeroBlock = new byte[L];
                    readStream.Read(ZeroBlock, 0, ZeroBlock.Length);

                    for (int u = 0; u < 3; u++)
                        if (ZeroBlock[u] == 0) return false;

                    DT = new DateTime(2000 + ZeroBlock[2], ZeroBlock[1], ZeroBlock[0], ZeroBlock[3], ZeroBlock[4], ZeroBlock[5], ZeroBlock[6] * 10);
                    Err = ZeroBlock[11];
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same as the previous overload, but it also returns false when the record's date differs
        /// from dateTimeReff's date; DT still holds the decoded time in that case.
        /// </summary>
        bool GetDT(FileStream readStream, long k, int L, out DateTime DT, out byte Err, DateTime dateTimeReff)
        {
            lock (this)
            {
                DT = DateTime.MinValue;
                Err = 0;
                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);
                    byte[] ZeroBlock = new byte[L];
                    readStream.Read(ZeroBlock, 0, ZeroBlock.Length);

                    for (int u = 0; u < 3; u++)
                        if (ZeroBlock[u] == 0) return false;

                    DT = new DateTime(2000 + ZeroBlock[2], ZeroBlock[1], ZeroBlock[0], ZeroBlock[3], ZeroBlock[4], ZeroBlock[5], ZeroBlock[6] * 10);
                    Err = ZeroBlock[11];

                    if (dateTimeReff.Date != DT.Date)
                        return false;

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads only the seven timestamp bytes at k and accepts the record only when its date
        /// equals dateTimeReff's date; DT keeps the decoded time even when the dates differ.
        /// </summary>
        bool GetDT(FileStream readStream, long k, out DateTime DT, DateTime dateTimeReff)
        {
            lock (this)
            {
                DT = DateTime.MinValue;
                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);
                    byte[] ZeroBlock = new byte[7];
                    readStream.Read(ZeroBlock, 0, ZeroBlock.Length);

                    for (int u = 0; u < 3; u++)
                        if (ZeroBlock[u] == 0) return false;

                    DT = new DateTime(2000 + ZeroBlock[2], ZeroBlock[1], ZeroBlock[0], ZeroBlock[3], ZeroBlock[4], ZeroBlock[5], ZeroBlock[6] * 10);

                    if (dateTimeReff.Date != DT.Date)
                        return false;

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the seven timestamp bytes at k with no date check; the callers use it for a file's
        /// last record.
        /// </summary>
        bool GetDT(FileStream readStream, long k, out DateTime DT)
        {
            lock (this)
            {
                DT = DateTime.MinValue;
                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);
                    byte[] ZeroBlock = new byte[7];
                    readStream.Read(ZeroBlock, 0, ZeroBlock.Length);

                    for (int u = 0; u < 3; u++)
                        if (ZeroBlock[u] == 0) return false;

                    DT = new DateTime(2000 + ZeroBlock[2], ZeroBlock[1], ZeroBlock[0], ZeroBlock[3], ZeroBlock[4], ZeroBlock[5], ZeroBlock[6] * 10);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

    }
}
