/*
 * Reads a device archive stored as a DB folder of binary record files, one subfolder per data
 * directory, and builds a Device_Variables tree from it. It then answers time-based positioning,
 * block reads, value searches, and size and point counts over those files. AddArhive must run
 * first: it stores the sorted directory list in arD and calls SetInfo for every pen, event and
 * relay. SetInfo sorts each item's directories by earliest record time and stores per-directory
 * split offsets (ar_iW) and time ranges, which SetIndex, GetBlock, Search and GetPointCount all
 * rely on. Each data file is read as a circular store: GetIndex finds the offset where timestamps
 * stop rising, and records from that offset to the end of the file are older than those from 0 up
 * to it. SetIndex places an item by binary search on timestamps, and GetBlock then reads forward
 * or backward from that place, crossing the split and moving into neighbouring directories.
 */
using System;
using System.Collections;
using System.IO;
using DB;
using DBTree;

namespace DB_SELVETIX59
{
    /// <summary>
    /// Between calls the class keeps only Name, arD, BreakFlag and the search counters; read
    /// positions live on the pen, ust, trend, event and relay objects. Each method opens and closes
    /// its own file streams, except the two GetIndex overloads that take a FileStream, which work
    /// on a stream the caller opened. Each method that takes a lock locks the instance for its
    /// whole run, so archive operations on one object never overlap.
    /// </summary>
    internal class arhSELVETIX59
    {
        /// <summary>
        /// Text files read from each data directory by SetInfo(Pen_Class) through the ReadSets
        /// overloads: the pen file supplies each pen's StrRazm string, the ust file the five
        /// settings of each Ust_Class, and the trend file the three settings of each Trend_Class.
        /// </summary>
        private const string filenamePen = "pen.txt";
        private const string filenameUst = "ust.txt";
        private const string filenameTrend = "trend.txt";

        /// <summary>
        /// Extensions of the binary record files. Pen, event and relay files sit directly in each
        /// data directory, while ust and trend files sit in a subfolder named after their pen, as
        /// the paths built in SetIndex, GetBlock and SetInfo show.
        /// </summary>
        private const string fileextPen = ".pen";
        private const string fileextUst = ".ust";
        private const string fileextTrend = ".trd";
        private const string fileextEvent = ".evt";
        private const string fileextRele = ".rel";

        /// <summary>
        /// Byte length of one pen record: six time bytes (year minus 2000, month, day, hour,
        /// minute, second), a float at offset 6 and an error byte at offset 14, as GetBlock and
        /// Search decode them. The value is odd, and the midpoint rounding in the binary searches
        /// relies on that.
        /// </summary>
        private const byte L_pen = 15;
        /// <summary>
        /// Byte length of one ust, trend, event or relay record: the same six time bytes followed
        /// by a single value byte at offset 6. GetBlock turns that byte into a bool, and the GetDT
        /// overload that takes a length returns it as Err.
        /// </summary>
        private const byte L_set = 7;

        /// <summary>
        /// Full path of the DB folder. AddArhive sets it to SelectedPath plus \DB before any check,
        /// so it keeps that value even when AddArhive returns null. SetInfo checks that the folder
        /// exists, and GetIndex(Pen_Class) and GetSize() build their paths from it.
        /// </summary>
        public string Name = "";

        /// <summary>
        /// Abort request polled by the long operations. When it is set, most methods close their
        /// stream and return the flag's value, true, so a true result does not by itself mean that
        /// the work finished.
        /// </summary>
        public bool BreakFlag = false;//=true - обрыв операции
        /// <summary>true-операция прервана без завершения работы,false-операция прервана с завершением работы или закончилась</summary>
        public bool AbortFlag = false;
        public bool StopCopy = false;
        /// <summary>
        /// Total number of bytes the current pen search is expected to scan. Search computes it
        /// when Next is false and divides by it to get the progress percentage written to
        /// CopyValue; a value of zero skips the progress update.
        /// </summary>
        public long SearchSize;
        /// <summary>
        /// Number of pen records examined since the last Search call with Next false; Search
        /// multiplies it by L_pen and compares the result with SearchSize.
        /// </summary>
        private long SearchCount;
        /// <summary>
        /// Subdirectory paths of the DB folder, sorted by name. AddArhive fills this array and
        /// every SetInfo overload scans it, so AddArhive has to run before any SetInfo call. While
        /// the array is null, this.arD.Length throws inside SetInfo's try block and SetInfo returns
        /// false.
        /// </summary>
        private string[] arD;

        public arhSELVETIX59()
        {

        }

        /// <summary>create Device_Variables</summary>
        public DBTree.Device_Variables AddArhive(string SelectedPath)
        {
            // Builds the device in three passes. First it collects the distinct pen, event and
            // relay names from the files of every DB subdirectory, then the report folder names,
            // then it creates each item on a new Device_Variables and fills its index data through
            // SetInfo. It returns null when the DB folder is missing or has no subdirectories,
            // when no pen, event or relay file is found, or when any step throws.
            int prev_pos = 0;
            int cur_pos = 0;
            // The data sits under <SelectedPath>\DB. Name keeps this path for the later SetInfo,
            // GetIndex(Pen_Class) and GetSize calls, even if this method fails further on.
            string strDir = SelectedPath + "\\DB";
            this.Name = strDir;

            try
            {
                if (!Directory.Exists(strDir))
                {
                    return null;
                }

                System.Collections.ArrayList ArDeviceName;
                System.Collections.ArrayList ArEventName;
                System.Collections.ArrayList ArReleName;

                // Stored in the field rather than a local, so that every SetInfo call made below,
                // and any made later, scans the same directory list.
                this.arD = Directory.GetDirectories(strDir);

                if (this.arD.Length == 0)
                {
                    return null;
                }

                // Sorting by name fixes the scan order used here and in SetInfo. SetInfo later
                // puts each item's own copy of the list in order of earliest record time.
                Array.Sort(this.arD);
                ArDeviceName = new ArrayList();
                string[] fileD;
                ArEventName = new ArrayList();
                string[] fileE;
                ArReleName = new ArrayList();
                string[] fileR;

                // Names are gathered across all directories, so an item that exists in only some
                // of them is still created once; the IndexOf checks keep each name only once.
                for (int j = 0; j < this.arD.Length; j++)
                {
                    fileD = Directory.GetFiles(this.arD[j], "*" + fileextPen);

                    for (int i = 0; i < fileD.Length; i++)
                    {
                        // Takes the text between the last path separator and the last dot; for
                        // example, D:\Arh\DB\01\P1.pen gives P1. Both slash kinds count as
                        // separators.
                        prev_pos = fileD[i].LastIndexOfAny(new char[] { '\\', '/' });
                        cur_pos = fileD[i].LastIndexOf(".");

                        if (fileD[i].Length > (prev_pos + 1))
                        {
                            fileD[i] = fileD[i].Substring(prev_pos + 1, cur_pos - prev_pos - 1);
                        }

                        if (ArDeviceName.IndexOf(fileD[i]) == -1)
                        {
                            ArDeviceName.Add(fileD[i]);
                        }
                    }

                    // Event files (.evt) are collected the same way, and each distinct name
                    // becomes an Event_Class item.
                    fileE = Directory.GetFiles(this.arD[j], "*" + fileextEvent);

                    for (int i = 0; i < fileE.Length; i++)
                    {
                        prev_pos = fileE[i].LastIndexOfAny(new char[] { '\\', '/' });
                        cur_pos = fileE[i].LastIndexOf(".");

                        if (fileE[i].Length > (prev_pos + 1))
                        {
                            fileE[i] = fileE[i].Substring(prev_pos + 1, cur_pos - prev_pos - 1);
                        }

                        if (ArEventName.IndexOf(fileE[i]) == -1)
                        {
                            ArEventName.Add(fileE[i]);
                        }
                    }

                    // Relay files (.rel) are collected the same way, and each distinct name
                    // becomes a Relay_Class item.
                    fileR = Directory.GetFiles(this.arD[j], "*" + fileextRele);

                    for (int i = 0; i < fileR.Length; i++)
                    {
                        prev_pos = fileR[i].LastIndexOfAny(new char[] { '\\', '/' });
                        cur_pos = fileR[i].LastIndexOf(".");

                        if (fileR[i].Length > (prev_pos + 1))
                        {
                            fileR[i] = fileR[i].Substring(prev_pos + 1, cur_pos - prev_pos - 1);
                        }

                        if (ArReleName.IndexOf(fileR[i]) == -1)
                        {
                            ArReleName.Add(fileR[i]);
                        }
                    }
                }

                String[] dirRep;

                System.Collections.ArrayList ArReportName = new ArrayList();

                // The Reports folder is optional. Each subfolder name under it becomes a
                // Report_Class item, and the Reports path is stored on the device whether or not
                // the folder exists.
                if (Directory.Exists(SelectedPath + "\\Reports"))
                {
                    dirRep = Directory.GetDirectories(SelectedPath + "\\Reports");

                    for (int j = 0; j < dirRep.Length; j++)
                    {
                        prev_pos = dirRep[j].LastIndexOfAny(new char[] { '\\', '/' });

                        if (dirRep[j].Length > (prev_pos + 1))
                        {
                            dirRep[j] = dirRep[j].Substring(prev_pos + 1);
                        }

                        if (ArReportName.IndexOf(dirRep[j]) == -1)
                        {
                            ArReportName.Add(dirRep[j]);
                        }
                    }
                }

                // Sorted so that pens, events and relays are added in alphabetical order,
                // whichever directory first held them.
                ArDeviceName.Sort();
                ArEventName.Sort();
                ArReleName.Sort();

                // A DB folder that has subdirectories but no pen, event or relay file is treated
                // like a missing archive.
                if (ArDeviceName.Count == 0 && ArEventName.Count == 0 && ArReleName.Count == 0)
                {
                    return null;
                }

                DBTree.Device_Variables Device = new Device_Variables("");
                Device.ReportDIR = SelectedPath + "\\Reports";
                String strDevName = "";
                String strIDName = "";
                // The device name joins the last two folders of SelectedPath:
                // C:\Data\Station1\Dev2 gives Station1 - Dev2. A path with no separator at all
                // makes Substring(0, -1) throw, and the catch then returns null.
                prev_pos = SelectedPath.LastIndexOfAny(new char[] { '\\', '/' });

                if (this.Name.Length > (prev_pos + 1))
                {
                    strDevName = SelectedPath.Substring(prev_pos + 1);
                }

                strIDName = SelectedPath.Substring(0, prev_pos);
                prev_pos = strIDName.LastIndexOfAny(new char[] { '\\', '/' });

                if (strIDName.Length > (prev_pos + 1))
                {
                    strIDName = strIDName.Substring(prev_pos + 1);
                }

                Device.Name = strIDName + " - " + strDevName;

                string str;
                string[] file;
                ArrayList ArSetName;
                ArrayList ArTrendName;
                Pen_Class Pen = null;

                // For each pen, ust and trend names come from the subfolder named after the pen in
                // every directory; they are deduplicated, sorted and added before SetInfo runs.
                // SetInfo allocates and fills ar_iW only for the Ust and Trend entries already on
                // the pen, so this order matters.
                foreach (String PenName in ArDeviceName)
                {

                    Pen = Device.AddPen(PenName);
                    ArSetName = new ArrayList();
                    ArTrendName = new ArrayList();
                    str = "";

                    // Directories without this pen's subfolder are skipped, so a pen with no
                    // settings files ends up with empty Ust and Trend lists.
                    for (int j = 0; j < this.arD.Length; j++)
                    {
                        str = this.arD[j] + "\\" + PenName;

                        if (Directory.Exists(str))
                        {
                            file = Directory.GetFiles(str, "*" + fileextUst);

                            for (int i = 0; i < file.Length; i++)
                            {
                                prev_pos = file[i].LastIndexOfAny(new char[] { '\\', '/' });
                                cur_pos = file[i].LastIndexOf(".");

                                if (file[i].Length > (prev_pos + 1))
                                {
                                    file[i] = file[i].Substring(prev_pos + 1, cur_pos - prev_pos - 1);
                                }

                                if (ArSetName.IndexOf(file[i]) == -1)
                                {
                                    ArSetName.Add(file[i]);
                                }
                            }

                            file = Directory.GetFiles(str, "*" + fileextTrend);

                            for (int i = 0; i < file.Length; i++)
                            {
                                prev_pos = file[i].LastIndexOfAny(new char[] { '\\', '/' });
                                cur_pos = file[i].LastIndexOf(".");

                                if (file[i].Length > (prev_pos + 1))
                                {
                                    file[i] = file[i].Substring(prev_pos + 1, cur_pos - prev_pos - 1);
                                }

                                if (ArTrendName.IndexOf(file[i]) == -1)
                                {
                                    ArTrendName.Add(file[i]);
                                }
                            }
                        }
                    }

                    // Sorting gives the ust and trend items an alphabetical order on the pen,
                    // independent of which directory listed them first.
                    ArSetName.Sort();
                    ArTrendName.Sort();

                    foreach (String SetName in ArSetName)
                    {
                        Pen.AddUst(SetName);
                    }

                    foreach (String TrendName in ArTrendName)
                    {
                        Pen.AddTrend(TrendName);
                    }

                    ArSetName.Clear();
                    ArTrendName.Clear();
                    // SetInfo's result is ignored, so a pen whose files cannot be indexed still
                    // stays on the device.
                    SetInfo(Pen);
                }

                Event_Class Event = null;

                foreach (String EventName in ArEventName)
                {
                    // Events have no sub-items, so each one is created and indexed at once; a
                    // false result from SetInfo does not remove it.
                    Event = Device.AddEvent(EventName);
                    SetInfo(Event);
                }

                Relay_Class Relay = null;

                foreach (String ReleName in ArReleName)
                {
                    // Relays are handled like events: each is created, then indexed, and kept
                    // whatever SetInfo returns.
                    Relay = Device.AddRelay(ReleName);
                    SetInfo(Relay);
                }

                Report_Class Report = null;

                foreach (String RepName in ArReportName)
                {
                    // Report items carry only a name; no report files are read here.
                    Report = Device.AddReport(RepName);
                }

                return Device;
            }
            catch (Exception eDev)
            {
                // Any exception during the scan or the indexing discards the partly built device
                // and reports failure as null.
                return null;
            }
        }

        /// <returns>BreakFlag</returns>
        public bool SetIndex(Pen_Class myPen, DateTime DT_index, int IndexType)
        {
            // Places myPen for reading at DT_index. It picks one directory, finds a byte offset in
            // that directory's pen file, and stores the offset in iR, the directory position in iD
            // and the file's split offset in iW. IndexType -1 asks for the record at or before the
            // time, 0 for an exact match only, and 1 for the record at or after it. BreakFlag is
            // checked before the lock is taken, so an abort request is answered without waiting
            // for another thread's operation.
            if (this.BreakFlag)
            {
                return this.BreakFlag;    //Обрыв
            }

            // Locks the instance for the whole lookup. The nested GetDT calls lock it again, which
            // C# lock allows on the same thread.
            lock(this)//Потокозащищённость
            {
            FileStream readStream = null;

            try
            {
                // Any IndexType outside -1..1 is rejected before any file is opened.
                if (IndexType < -1 || IndexType > 1)
                {
                    return false;
                }

                #region Выбор файла для поиска соответствующего индекса
                int fileIndex = -1;

                // The directory is chosen from the arDT1/arDT2 time ranges that SetInfo stored in
                // ascending order of start time. Entries whose ar_iW is -1 had no readable file
                // and are skipped.
                switch (IndexType)
                {
                    // For -1 the loop keeps the last directory that starts at or before DT_index,
                    // so a time that falls in a gap between two directories resolves to the
                    // earlier one.
                    case -1://Предыдущий файл
                        for (int n = 0; n < myPen.ar_iW.Length; n++)
                        {
                            if (myPen.ar_iW[n] != -1 && DT_index >= myPen.arDT1[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                    // For 0 the first directory whose range contains DT_index is used. A time that
                    // falls in a gap matches no directory, and the method returns false.
                    case 0://Соответствующий файл
                        for (int n = 0; n < myPen.ar_iW.Length; n++)
                        {
                            if (myPen.ar_iW[n] != -1 && DT_index >= myPen.arDT1[n]
                                && DT_index <= myPen.arDT2[n])
                            {
                                fileIndex = n;
                                break;
                            }
                        }
                        break;
                    // For 1 the loop runs backward and keeps overwriting, so it ends on the lowest
                    // directory whose range ends at or after DT_index; a gap resolves to the later
                    // directory.
                    case 1://Следующий файл
                        for (int n = myPen.ar_iW.Length - 1; n >= 0; n--)
                        {
                            if (myPen.ar_iW[n] != -1 && DT_index <= myPen.arDT2[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                }

                // No directory qualifies, and the pen's position fields are left as they were.
                if (fileIndex == -1)
                {
                    return false;
                }
                #endregion

                #region Открытие файла
                // The pen file of the chosen directory is <directory>\<pen name>.pen.
                String strFileName = myPen.arD[fileIndex] + "\\" + myPen.Name + fileextPen;

                if (!File.Exists(strFileName))
                {
                    return false;
                }

                readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                if (readStream == null)
                {
                    return false;
                }

                // The flag is checked again after the open, so a cancel that arrives during the
                // open is honoured; this path returns false, not the flag.
                if (this.BreakFlag)
                {
                    readStream.Close();
                    return false;    //Обрыв
                }
                #endregion

                // k1..k2 is the byte window the binary search covers. It starts as the whole file
                // and is cut below to the part before or after the split offset.
                long k1 = 0; //Начальный индекс
                long k2 = readStream.Length; //Конечный индекс

                // The split offset from SetInfo. Records in [0, iW) are newer than those in [iW,
                // length), and the search treats each part as ordered by time.
                myPen.iW = myPen.ar_iW[fileIndex];

                long endIndex = myPen.iW;

                DateTime DTmin = new DateTime();
                DateTime DTmax = new DateTime();

                // The split cases run only when at least two records lie before the split, which
                // means iW is 30 or more for 15-byte records. Otherwise the whole file is searched
                // as one run.
                if ((endIndex - L_pen - k1) >= L_pen)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    int ss = 0;
                    bool dtFlag0 = false;

                    // Tries the first 50 records in turn, at offsets 0, 15, ..., 735, until GetDT
                    // accepts one, so a few unreadable records at the file start do not stop the
                    // lookup. If none of them is readable, the method returns false.
                    for (; ss < 50; ss++)
                    {
                        if (GetDT(readStream, k1 + (L_pen * (ss)), out DTmin))
                        {
                            dtFlag0 = true;
                        }

                        if (dtFlag0)
                        {
                            break;
                        }
                    }

                    if (!dtFlag0)
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // DTmax is the newest record, the one that ends at the split offset.
                    if (!GetDT(readStream, endIndex - L_pen, out DTmax))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The time is later than the newest record. For -1 iR becomes that newest
                    // record, for 0 the lookup fails, and for 1 iR becomes the split offset
                    // itself.
                    if (DT_index > DTmax)
                    {
                        bool flag = true;

                        switch (IndexType)
                        {
                            case -1://Последняя запись
                                myPen.iR = endIndex - L_pen;
                                break;
                            case 0://Нет записи
                                flag = false;
                                break;
                            case 1://Следующий файл
                                myPen.iR = endIndex;
                                break;
                        }

                        readStream.Close();
                        // iD records which of the pen's sorted directories the position belongs
                        // to; GetBlock starts reading in that directory.
                        myPen.iD = fileIndex;
                        return flag;
                    }

                    // The time is earlier than the first record of the newer part [0, iW), so if
                    // the file has an older part the time has to be looked up there.
                    if (DT_index < DTmin)
                    {
                        // At least one whole record after the split means that the file holds an
                        // older part, which has to be checked.
                        if ((k2 - endIndex) >= L_pen)
                        {
                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // DTmin and DTmax are reused for the older part: its first record at
                            // iW and the last record of the file.
                            if (!GetDT(readStream, endIndex, out DTmin))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, k2 - L_pen, out DTmax))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // The time is earlier than even the oldest record. For -1, iR of -1
                            // marks that there is no record; for 1, iR becomes the oldest record,
                            // at the split offset.
                            if (DT_index < DTmin)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Предыдущий файл
                                        myPen.iR = -1;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Первая запись
                                        myPen.iR = endIndex;
                                        break;
                                }

                                readStream.Close();
                                myPen.iD = fileIndex;
                                return flag;
                            }

                            // The time lies between the end of the older part and the start of the
                            // newer part. For -1 iR becomes the file's last record; for 1 it
                            // becomes k1, which is still 0 here, the first record of the newer
                            // part.
                            if (DT_index > DTmax)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Последняя запись
                                        myPen.iR = k2 - L_pen;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Следующий файл
                                        myPen.iR = k1;
                                        break;
                                }

                                readStream.Close();
                                myPen.iD = fileIndex;
                                return flag;
                            }

                            // Otherwise the time falls inside the older part, so the search window
                            // becomes [iW, length).
                            k1 = endIndex;
                        }
                        else
                        {
                            // The file has no older part and the time precedes every record: -1
                            // gives iR of -1 and 1 gives the first record, at 0.
                            bool flag = true;

                            switch (IndexType)
                            {
                                case -1://Предыдущий файл
                                    myPen.iR = -1;
                                    break;
                                case 0://Нет записи
                                    flag = false;
                                    break;
                                case 1://Первая запись
                                    myPen.iR = 0;
                                    break;
                            }

                            readStream.Close();
                            myPen.iD = fileIndex;
                            return flag;
                        }
                    }

                    // k1 still at 0 means the time lies inside the newer part, so the window is
                    // cut to [0, iW).
                    if (k1 != endIndex)
                    {
                        k2 = endIndex;
                    }
                }

                // Moving k1 one record back makes the lower bound exclusive, like the upper one.
                // For a window [0, 150) of 15-byte records, k1 becomes -15, dk is 165, and the
                // first probe is the last record, at 135.
                k1 -= L_pen;//Граница на запись раньше, чтобы поиск проверил и запись k1
                double dk = k2 - k1; //Начальный размер интервала поиска
                long i = k2 - L_pen;//Текущий индекс для чтения текущего времени из архива

                // When the window is not a whole number of records, the first probe is moved
                // forward by floor(15/2)+1, which is 8 bytes.
                if ((double)Math.Floor(dk / L_pen) != (double)(dk / L_pen))
                {//Если не кратно L_pen
                    i = i + (int)Math.Floor((decimal)(L_pen) / 2) + 1;	//Выравнивание
                }

                // flag1 is 0 after an exact match, 1 when the target is earlier than the probed
                // record and 2 when it is later; it starts at 1 so that the loop runs at least
                // once.
                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)
                byte Err1 = 0;

                // Each pass reads the time at i, moves k2 down to i when the target is earlier and
                // k1 up to i when it is later, then probes the middle of the narrowed window. The
                // loop ends on an exact match or when fewer than two records separate k1 and k2.
                while (flag1 != 0)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // This GetDT overload reads the whole 15-byte record and returns its last
                    // byte, the error byte at offset 14, in Err1.
                    if (!GetDT(readStream, i, L_pen, out DTmin, out Err1))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    if (DT_index == DTmin)
                    {
                        flag1 = 0;
                    }
                    else
                    {
                        // Converting the comparison to a byte and adding 1 gives 2 when DT_index
                        // is later than the record and 1 when it is earlier.
                        flag1 = (byte)(Convert.ToByte(DT_index > DTmin) + 1);
                    }

                    switch (flag1)
                    {
                        case 0://Равно
                            // An exact match whose error byte is 0xbe or 0xbf moves k2 to it, but
                            // flag1 is 0 here, so the loop still ends and iR is set to that
                            // record.
                            if (Err1 == 0xbe || Err1 == 0xbf)
                            {
                                k2 = i;
                            }
                            break;
                        case 1://Век_Мен
                            k2 = i;
                            break;
                        case 2://Век_Бол
                            k1 = i;
                            break;
                    }

                    if (flag1 != 0)
                    {
                        // Worked example with 15-byte records, k1 = -15 and k2 = 135: dk is 75 and
                        // the next probe is at 60. If the target is later than that record, k1 =
                        // 60 and dk = 37.5, so i = 60 + 37 + 8 = 105. Adding floor(15/2)+1 to the
                        // floored half rounds an odd number of records up to the next record
                        // boundary.
                        dk = k2 - k1;
                        dk /= 2;

                        // The search stops once fewer than two records separate k1 and k2. The
                        // record at k2 is then the first one later than the target, and the record
                        // at k1 the last one earlier.
                        if (Math.Abs(dk) < L_pen)
                        {
                            break;
                        }

                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_pen
                            i = i + (int)Math.Floor((decimal)(L_pen) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                // After a miss, flag1 tells which side of the target the last probe fell on: 1
                // means the record at i is later than the target, and 2 means it is earlier.
                switch (flag1)
                {
                    case 0://Равно
                        myPen.iR = i;
                        break;
                    case 1://Век_Мен
                        // For -1 the record before the target is wanted, which is k1. If k1 is
                        // still -15, there is no earlier record in the window, and the position
                        // becomes -1.
                        if (IndexType == -1)
                        {
                            i = k1;
                        }

                        if (i < 0)
                        {
                            i = -1;
                        }

                        myPen.iR = i;
                        break;
                    case 2://Век_Бол
                        // For 1 the first record after the target is wanted, which is k2; k2 can
                        // equal the window end, such as iW or the file length.
                        if (IndexType == 1)
                        {
                            i = k2;
                        }

                        myPen.iR = i;
                        break;
                }
               
                readStream.Close();
                myPen.iD = fileIndex;
                // Returns true on an exact match, and for -1 or 1 whenever a position was stored.
                // For 0 without a match it returns false, although iR has still been updated.
                return (flag1 == 0 || IndexType != 0) ? true : false;
            }
            catch(Exception eSet)
            {
                // Any exception, such as a failed open or a date built from impossible bytes,
                // closes the file and yields false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
        }
            //end lock (this)
        }//end SetIndex(Pen_Class...

        /// <returns>iD,iW,DT1,DT2 где они</returns>
        public bool GetIndex(FileStream readStream, DateTime DT_index, int IndexType, 
            long iW, byte L_rec,out long Index)
        {
            // Does the same time-to-offset lookup as SetIndex, but on a stream the caller has
            // already opened; Search and GetPointCount use it. The result goes to Index instead of
            // onto an item, iW is the split offset to use, and L_rec is the record length. The
            // return value follows SetIndex: true for a stored position, false for none, and true
            // when BreakFlag is set.
            lock(this)//Потокозащищённость
            {
            // Index stays 0 on every early return.
            Index = 0;

            try
            {
                if (IndexType < -1 || IndexType > 1)
                {
                    return false;
                }

                long k1 = 0;//Начальный индекс поиска
                long k2 = readStream.Length;//Конечный индекс поиска

                // A split offset outside the file, such as the -1 that SetInfo stores for
                // unreadable files, is recomputed from the stream itself.
                if (iW < 0 || iW > readStream.Length)
                {
                    if (!GetIndex(readStream, L_rec, out iW))
                    {
                        return false;
                    }
                }

                long endIndex = iW;
                
                // (long)(ulong) only widens the byte L_rec. As in SetIndex, the split cases need
                // at least two records before iW.
                if ((endIndex -(long)(ulong)L_rec - k1) >= (long)(ulong)L_rec)
                {
                    if (this.BreakFlag)
                    {
                        return this.BreakFlag;    //Обрыв
                    }

                    DateTime DTmin = new DateTime();
                    DateTime DTmax = new DateTime();

                    // Unlike SetIndex(Pen_Class), there is no retry over the first 50 records
                    // here: an unreadable first record fails the lookup.
                    if (!GetDT(readStream, k1, out DTmin))
                    {
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        return this.BreakFlag;    //Обрыв
                    }

                    if (!GetDT(readStream, endIndex - (long)(ulong)L_rec, out DTmax))
                    {
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        return this.BreakFlag;    //Обрыв
                    }

                    // The cases before the binary search follow SetIndex: the time is later than
                    // the newest record, earlier than every record, in the gap between the two
                    // parts, or inside one of the parts.
                    if (DT_index > DTmax)
                    {
                        bool flag = true;

                        switch (IndexType)
                        {
                            case -1://Последняя запись
                                Index = endIndex - L_rec;
                                break;
                            case 0://Нет записи
                                flag = false;
                                break;
                            case 1://Следующий файл
                                Index = endIndex;
                                break;
                        }

                        return flag;
                    }

                    if (DT_index < DTmin)
                    {
                        // At least one record past the split means the older part [iW, length)
                        // exists and must be examined.
                        if ((k2 - endIndex) >= L_rec)
                        {
                            if (this.BreakFlag)
                            {
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, endIndex, out DTmin))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, k2 - (long)(ulong)L_rec, out DTmax))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                return this.BreakFlag;    //Обрыв
                            }

                            // The time is earlier than the oldest record: -1 returns Index -1, and
                            // 1 returns the split offset, where the oldest record starts.
                            if (DT_index < DTmin)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Предыдущий файл
                                        Index = (-1);
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Первая запись
                                        Index = endIndex;
                                        break;
                                }

                                return flag;
                            }

                            // The time falls in the gap between the end of the file and the start
                            // of the newer part. For -1 Index is the file's last record, and for 1
                            // it is k1, still 0.
                            if (DT_index > DTmax)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Последняя запись
                                        Index = k2 - (long)(ulong)L_rec;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Следующий файл
                                        Index = k1;
                                        break;
                                }

                                return flag;
                            }

                            // The time lies inside the older part, so the window becomes [iW,
                            // length).
                            k1 = endIndex;
                        }
                        else
                        {
                            bool flag = true;

                            switch (IndexType)
                            {
                                case -1://Предыдущий файл
                                    Index = (-1);
                                    break;
                                case 0://Нет записи
                                    flag = false;
                                    break;
                                case 1://Первая запись
                                    Index = 0;
                                    break;
                            }
                            
                            return flag;
                        }
                    }

                    // The window is cut to the newer part [0, iW) when the time lies inside it.
                    if (k1 != endIndex)
                    {
                        k2 = endIndex;
                    }
                }

               // Uses the same exclusive lower bound and the same first-probe shift as SetIndex,
               // with floor(L_rec/2)+1 as the shift; that is 8 for 15-byte records and 4 for
               // 7-byte ones.
               k1 -= L_rec;//Граница на запись раньше, чтобы поиск проверил и запись k1
               double dk = k2 - k1; //Начальный размер интервала поиска
               long i = k2 - (long)(ulong)L_rec;//Текущий индекс для чтения текущего времени из архива

                if ((double)Math.Floor(dk / L_rec) != (double)(dk / L_rec))
                {//Если не кратно L_rec
                    i = i + (int)Math.Floor((decimal)(L_rec) / 2) + 1;	//Выравнивание
                }

                // DTcur holds the time of the current probe, and Err1 that record's last byte.
                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)
                DateTime DTcur = new DateTime();
                byte Err1 = 0;

                // Unlike the SetIndex loops, an exact match whose last byte is 0xbe or 0xbf does
                // not end the search: k2 moves to that record and halving continues, so the lookup
                // goes on below such records.
                while (flag1 != 0 || (Err1 == 0xbe || Err1 == 0xbf))
                {
                    if (this.BreakFlag)
                    {
                        return this.BreakFlag;    //Обрыв
                    }

                    if (!GetDT(readStream, i, L_rec, out DTcur, out Err1))
                    {
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        return this.BreakFlag;    //Обрыв
                    }

                    if (DT_index == DTcur)
                    {
                        flag1 = 0;
                    }
                    else
                    {
                        flag1 = (byte)(Convert.ToByte(DT_index > DTcur) + 1);
                    }

                    switch (flag1)
                    {
                        case 0://Равно
                            if (Err1 == 0xbe || Err1 == 0xbf)
                            {
                                k2 = i;
                            }
                            break;
                        case 1://Век_Мен
                            k2 = i;
                            break;
                        case 2://Век_Бол
                            k1 = i;
                            break;
                    }

                    // The window is recomputed after a miss, and also after a match carrying one
                    // of those two bytes.
                    if (flag1 != 0 || Err1 == 0xbe || Err1 == 0xbf)
                    {
                        dk = k2 - k1;
                        dk /= 2;

                        // The loop stops when the half-window is smaller than one record, that is,
                        // when k1 and k2 are fewer than two records apart.
                        if (Math.Abs(dk) < L_rec)
                        {
                            break;
                        }

                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_rec
                            i = i + (int)Math.Floor((decimal)(L_rec) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                switch (flag1)
                {
                    case 0://Равно
                        // A match counts only when its last byte is neither 0xbe nor 0xbf;
                        // otherwise Index stays 0, and the check below returns false.
                        if (!(Err1 == 0xbe || Err1 == 0xbf))
                        {
                            Index = i;
                        }
                        break;
                    case 1://Век_Мен
                        // For -1 the result steps back one record from the last probe: a last
                        // probe at 120 that is later than the target gives Index 105. Anything
                        // below 0 becomes -1.
                        if (IndexType == -1)
                        {
                            i = i - L_rec;
                        }

                        if (i < 0)
                        {
                            i = -1;
                        }

                        Index = i;
                        break;
                    case 2://Век_Бол
                        // For 1 the result steps forward one record from a last probe that is
                        // earlier than the target: a probe at 105 gives 120.
                        if (IndexType == 1)
                        {
                            i = i + L_rec;
                        }

                        Index = i;
                        break;
                }

                // If the last record read ends in 0xbe or 0xbf, the whole lookup returns false,
                // even when a position was computed.
                if (Err1 == 0xbe || Err1 == 0xbf)
                {
                    return false;
                }

                // Returns true for an exact match, or for -1 and 1 with a computed position;
                // returns false for 0 without a match.
                return (flag1 == 0 || IndexType != 0) ? true : false;
            }
            catch (Exception eReadIndex)
            {
                return false;
            }
            }//end lock (this)
        }//end GetIndex(FileStream..

        /// <returns>BreakFlag</returns>
        public bool SetIndex(Ust_Class mySet, DateTime DT_index, int IndexType)
        {
            // Places a ust item for reading at DT_index, like SetIndex(Pen_Class). The directory
            // is chosen by the parent pen's time ranges together with the item's own ar_iW. The
            // file is <directory>\<pen>\<ust>.ust, with 7-byte records, and the result goes to the
            // item's iR, iD and iW.
            if (this.BreakFlag)
            {
                return this.BreakFlag;    //Обрыв
            }

            // Takes the same instance lock as every other archive operation, so only one lookup or
            // read runs at a time.
            lock(this)//Потокозащищённость
            {
            FileStream readStream = null;

            try
            {
                if (IndexType < -1 || IndexType > 1)
                {
                    return false;
                }

                #region Выбор файла для поиска соответствующего индекса
                int fileIndex = -1;

                // arDT1 and arDT2 come from the parent pen, so the item's ar_iW has to follow the
                // pen's sorted directory list. SetInfo(Pen_Class) builds it that way, after
                // sorting.
                switch (IndexType)
                {
                    // For -1 the last pen directory starting at or before the time wins, provided
                    // this ust file was readable there.
                    case -1://Предыдущий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.ParentPen.arDT1[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                    case 0://Соответствующий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.ParentPen.arDT1[n]
                                && DT_index <= mySet.ParentPen.arDT2[n])
                            {
                                fileIndex = n;
                                break;
                            }
                        }
                        break;
                    case 1://Следующий файл
                        // For 1 the backward loop ends on the lowest directory whose pen range
                        // ends at or after the time.
                        for (int n = mySet.ar_iW.Length - 1; n >= 0; n--)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index <= mySet.ParentPen.arDT2[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                }

                if (fileIndex == -1)
                {
                    return false;
                }
                #endregion

                #region Открытие файла

                // Ust files sit in the pen's subfolder: <directory>\<pen>\<ust>.ust.
                String strFileName = mySet.ParentPen.arD[fileIndex] + "\\" + mySet.ParentPen.Name +
                    "\\" + mySet.Name + fileextUst;

                if (!File.Exists(strFileName))
                {
                    return false;
                }

                readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                if (readStream == null)
                {
                    return false;
                }

                if (this.BreakFlag)
                {
                    readStream.Close();
                    return false;    //Обрыв
                }
                #endregion

                long k1 = 0; //Начальный индекс
                long k2 = readStream.Length; //Конечный индекс

                // The item's split offset for the chosen directory, found by GetIndex during
                // SetInfo(Pen_Class).
                mySet.iW = mySet.ar_iW[fileIndex];

                long endIndex = mySet.iW;

                DateTime DTmin = new DateTime();
                DateTime DTmax = new DateTime();

                // With 7-byte records, the split cases need iW of at least 14, that is, two whole
                // records before the split.
                if ((endIndex - L_set - k1) >= L_set)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The first record is read directly, with no retry over later records, so an
                    // unreadable first record fails the lookup.
                    if (!GetDT(readStream, k1, out DTmin))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // DTmax is the newest ust record, the one that ends at the split.
                    if (!GetDT(readStream, endIndex - L_set, out DTmax))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The time is later than the newest record: -1 stores the record at iW - 7, 0
                    // fails, and 1 stores the split offset.
                    if (DT_index > DTmax)
                    {
                        bool flag = true;

                        switch (IndexType)
                        {
                            case -1://Последняя запись
                                mySet.iR = endIndex - L_set;
                                break;
                            case 0://Нет записи
                                flag = false;
                                break;
                            case 1://Следующий файл
                                mySet.iR = endIndex;
                                break;
                        }

                        readStream.Close();
                        mySet.iD = fileIndex;
                        return flag;
                    }

                    // The time precedes the newer part, so the older part after the split is
                    // checked next.
                    if (DT_index < DTmin)
                    {
                        // There is at least one 7-byte record beyond the split.
                        if ((k2 - endIndex) >= L_set)
                        {
                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // The older part's first record sits at the split and its last record
                            // at length - 7.
                            if (!GetDT(readStream, endIndex, out DTmin))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, k2 - L_set, out DTmax))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // The time is earlier than every record: -1 gives -1 and 1 gives the
                            // oldest record, at the split.
                            if (DT_index < DTmin)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Предыдущий файл
                                        mySet.iR = -1;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Первая запись
                                        mySet.iR = endIndex;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The time falls between the end of the file and the start of the
                            // newer part: -1 takes the record at length - 7, and 1 takes offset 0.
                            if (DT_index > DTmax)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Последняя запись
                                        mySet.iR = k2 - L_set;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Следующий файл
                                        mySet.iR = k1;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The time lies within the older part, so the window starts at the
                            // split.
                            k1 = endIndex;
                        }
                        else
                        {
                            // The file has no older part and the time precedes it all: -1 gives -1
                            // and 1 gives 0.
                            bool flag = true;

                            switch (IndexType)
                            {
                                case -1://Предыдущий файл
                                    mySet.iR = -1;
                                    break;
                                case 0://Нет записи
                                    flag = false;
                                    break;
                                case 1://Первая запись
                                    mySet.iR = 0;
                                    break;
                            }

                            readStream.Close();
                            mySet.iD = fileIndex;
                            return flag;
                        }
                    }

                    // k1 unchanged means the time lies in [0, iW), so the window ends at the
                    // split.
                    if (k1 != endIndex)
                    {
                        k2 = endIndex;
                    }
                }

                // With 7-byte records, a window [0, 70) gives k1 = -7, dk = 77 and a first probe
                // at 63. A window that is not whole records moves the first probe forward by
                // floor(7/2)+1 = 4 bytes.
                k1 -= L_set;//Граница на запись раньше, чтобы поиск проверил и запись k1
                double dk = k2 - k1; //Начальный размер интервала поиска
                long i = k2 - L_set;//Текущий индекс для чтения текущего времени из архива

                if ((double)Math.Floor(dk / L_set) != (double)(dk / L_set))
                {//Если не кратно L_set
                    i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                }

                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)
                byte Err1 = 0;

                // Each pass halves the window until an exact time match is found or fewer than two
                // records remain between k1 and k2.
                while (flag1 != 0)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // Reads the whole 7-byte record; Err1 receives its last byte, which for these
                    // files is the value byte at offset 6.
                    if (!GetDT(readStream, i, L_set, out DTmin, out Err1))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    if (DT_index == DTmin)
                    {
                        flag1 = 0;
                    }
                    else
                    {
                        // Gives 2 when the target is later than the probe and 1 when it is
                        // earlier.
                        flag1 = (byte)(Convert.ToByte(DT_index > DTmin) + 1);
                    }

                    switch (flag1)
                    {
                        case 0://Равно
                            // 190 and 191 are the decimal forms of 0xbe and 0xbf used in the pen
                            // loop. As there, flag1 is 0, so the match still ends the loop.
                            if (Err1 == 190 || Err1 == 191)
                            {
                                k2 = i;
                            }
                            break;
                        case 1://Век_Мен
                            k2 = i;
                            break;
                        case 2://Век_Бол
                            k1 = i;
                            break;
                    }

                    if (flag1 != 0)
                    {
                        // Halving example: k1 = -7 and k2 = 63 give dk = 35 and a probe at 28. If
                        // k1 then becomes 28, dk = 17.5, so i = 28 + 17 + 4 = 49, the record
                        // boundary above the midpoint.
                        dk = k2 - k1;
                        dk /= 2;

                        // The search stops when the half-window is under 7 bytes.
                        if (Math.Abs(dk) < L_set)
                        {
                            break;
                        }

                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_set
                            i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                switch (flag1)
                {
                    case 0://Равно
                        mySet.iR = i;
                        break;
                    case 1://Век_Мен
                        // For -1, after a probe later than the target, the result steps one 7-byte
                        // record back: a probe at 49 gives 42. A result below 0 becomes -1.
                        if (IndexType == -1)
                        {
                            i = i - L_set;
                        }

                        if (i < 0)
                        {
                            i = -1;
                        }

                        mySet.iR = i;
                        break;
                    case 2://Век_Бол
                        // For 1, after a probe earlier than the target, the result steps one
                        // record forward: a probe at 42 gives 49.
                        if (IndexType == 1)
                        {
                            i = i + L_set;
                        }

                        mySet.iR = i;
                        break;
                }

                readStream.Close();
                mySet.iD = fileIndex;
                // Returns true for an exact match, or for -1 and 1 once iR is stored; returns
                // false for 0 without a match.
                return (flag1 == 0 || IndexType != 0) ? true : false;
            }
            catch (Exception eSet)
            {
                // Any exception closes the ust file and gives false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetIndex(Ust_Class...

        /// <returns>BreakFlag</returns>
        public bool SetIndex(Trend_Class mySet, DateTime DT_index, int IndexType)
        {
            // Places a trend item for reading at DT_index. The steps are the same as in
            // SetIndex(Ust_Class), on <directory>\<pen>\<trend>.trd with 7-byte records, and the
            // directory is again chosen by the parent pen's time ranges.
            if (this.BreakFlag)
            {
                return this.BreakFlag;    //Обрыв
            }

            // Runs under the instance lock shared with every other archive operation.
            lock(this)//Потокозащищённость
            {
            FileStream readStream = null;

            try
            {
                if (IndexType < -1 || IndexType > 1)
                {
                    return false;
                }

                #region Выбор файла для поиска соответствующего индекса
                // Stays -1 unless some directory both has a readable trend file (ar_iW not -1) and
                // fits the requested direction.
                int fileIndex = -1;

                switch (IndexType)
                {
                    case -1://Предыдущий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.ParentPen.arDT1[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                    // For 0 the time must lie inside the parent pen's range for that directory.
                    case 0://Соответствующий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.ParentPen.arDT1[n]
                                && DT_index <= mySet.ParentPen.arDT2[n])
                            {
                                fileIndex = n;
                                break;
                            }
                        }
                        break;
                    case 1://Следующий файл
                        // For 1 the lowest directory whose pen range ends at or after the time
                        // wins.
                        for (int n = mySet.ar_iW.Length - 1; n >= 0; n--)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index <= mySet.ParentPen.arDT2[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                }

                if (fileIndex == -1)
                {
                    return false;
                }
                #endregion

                #region Открытие файла
                // Trend files sit next to ust files, in the pen's subfolder.
                String strFileName = mySet.ParentPen.arD[fileIndex] + "\\" + mySet.ParentPen.Name +
                    "\\" + mySet.Name + fileextTrend;

                if (!File.Exists(strFileName))
                {
                    return false;
                }

                readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                if (readStream == null)
                {
                    return false;
                }

                if (this.BreakFlag)
                {
                    readStream.Close();
                    return false;    //Обрыв
                }
                #endregion

                long k1 = 0; //Начальный индекс
                long k2 = readStream.Length; //Конечный индекс

                // The trend item's own split offset for this directory; the pen's split offset is
                // not used.
                mySet.iW = mySet.ar_iW[fileIndex];

                long endIndex = mySet.iW;

                DateTime DTmin = new DateTime();
                DateTime DTmax = new DateTime();

                // A file with fewer than two records before its split skips the split cases, and
                // the whole file is binary-searched.
                if ((endIndex - L_set - k1) >= L_set)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The first record of the file, the oldest of the newer part.
                    if (!GetDT(readStream, k1, out DTmin))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The newest record, just before the split.
                    if (!GetDT(readStream, endIndex - L_set, out DTmax))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The time is later than every record: -1 points at the newest record, 0
                    // fails, and 1 points at the split.
                    if (DT_index > DTmax)
                    {
                        bool flag = true;

                        switch (IndexType)
                        {
                            case -1://Последняя запись
                                mySet.iR = endIndex - L_set;
                                break;
                            case 0://Нет записи
                                flag = false;
                                break;
                            case 1://Следующий файл
                                mySet.iR = endIndex;
                                break;
                        }

                        readStream.Close();
                        mySet.iD = fileIndex;
                        return flag;
                    }

                    // The time precedes the newer part, so the older part after the split is
                    // considered.
                    if (DT_index < DTmin)
                    {
                        // The older part exists only when at least 7 bytes lie past the split.
                        if ((k2 - endIndex) >= L_set)
                        {
                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, endIndex, out DTmin))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, k2 - L_set, out DTmax))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // The time is earlier than the oldest record: -1 gives -1 and 1 gives
                            // the split offset.
                            if (DT_index < DTmin)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Предыдущий файл
                                        mySet.iR = -1;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Первая запись
                                        mySet.iR = endIndex;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The time falls in the gap between the two parts: -1 gives the file's
                            // last record, and 1 gives offset 0.
                            if (DT_index > DTmax)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Последняя запись
                                        mySet.iR = k2 - L_set;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Следующий файл
                                        mySet.iR = k1;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The search is limited to the older part, from the split to the end
                            // of the file.
                            k1 = endIndex;
                        }
                        else
                        {
                            // There is no older part and the time is before the first record: -1
                            // gives -1 and 1 gives 0.
                            bool flag = true;

                            switch (IndexType)
                            {
                                case -1://Предыдущий файл
                                    mySet.iR = -1;
                                    break;
                                case 0://Нет записи
                                    flag = false;
                                    break;
                                case 1://Первая запись
                                    mySet.iR = 0;
                                    break;
                            }

                            readStream.Close();
                            mySet.iD = fileIndex;
                            return flag;
                        }
                    }

                    // The search is limited to the newer part, from 0 to the split.
                    if (k1 != endIndex)
                    {
                        k2 = endIndex;
                    }
                }

                // The lower bound starts one 7-byte record early, so that the record at the window
                // start can still be probed.
                k1 -= L_set;//Граница на запись раньше, чтобы поиск проверил и запись k1
                double dk = k2 - k1; //Начальный размер интервала поиска
                long i = k2 - L_set;//Текущий индекс для чтения текущего времени из архива

                // A window that is not whole records moves the first probe forward by 4 bytes.
                if ((double)Math.Floor(dk / L_set) != (double)(dk / L_set))
                {//Если не кратно L_set
                    i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                }

                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)
                byte Err1 = 0;

                // Binary search on record times, halving the window each pass.
                while (flag1 != 0)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // Err1 receives the record's value byte, its last byte.
                    if (!GetDT(readStream, i, L_set, out DTmin, out Err1))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    if (DT_index == DTmin)
                    {
                        flag1 = 0;
                    }
                    else
                    {
                        // Gives 1 when the target is earlier than the probe and 2 when it is
                        // later.
                        flag1 = (byte)(Convert.ToByte(DT_index > DTmin) + 1);
                    }

                    switch (flag1)
                    {
                        // A match carrying byte 190 or 191 moves k2 but still ends the loop.
                        case 0://Равно
                            if (Err1 == 190 || Err1 == 191)
                            {
                                k2 = i;
                            }
                            break;
                        case 1://Век_Мен
                            k2 = i;
                            break;
                        case 2://Век_Бол
                            k1 = i;
                            break;
                    }

                    if (flag1 != 0)
                    {
                        // The next probe lies halfway between k1 and k2, rounded up to a record
                        // boundary when the half is not whole.
                        dk = k2 - k1;
                        dk /= 2;

                        if (Math.Abs(dk) < L_set)
                        {
                            break;
                        }

                        // For example, k1 = 0 and k2 = 35 give dk = 17.5 and a probe at 0 + 17 + 4
                        // = 21.
                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_set
                            i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                // Turns the last probe into the requested neighbour record.
                switch (flag1)
                {
                    case 0://Равно
                        mySet.iR = i;
                        break;
                    case 1://Век_Мен
                        // For -1 the result is one record below a probe that is later than the
                        // target, or -1 below offset 0.
                        if (IndexType == -1)
                        {
                            i = i - L_set;
                        }

                        if (i < 0)
                        {
                            i = -1;
                        }

                        mySet.iR = i;
                        break;
                    case 2://Век_Бол
                        // For 1 the result is one record above a probe that is earlier than the
                        // target.
                        if (IndexType == 1)
                        {
                            i = i + L_set;
                        }

                        mySet.iR = i;
                        break;
                }

                readStream.Close();
                mySet.iD = fileIndex;
                // Returns true for an exact match, or for -1 and 1 with a stored position.
                return (flag1 == 0 || IndexType != 0) ? true : false;
            }
            catch (Exception eSet)
            {
                // An exception closes the trend file and returns false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetIndex(Trend_Class...

        /// <returns>BreakFlag</returns>
        public bool SetIndex(Event_Class mySet, DateTime DT_index, int IndexType)
        {
            // Places an event item for reading at DT_index. The event keeps its own arD, arDT1,
            // arDT2 and ar_iW from SetInfo(Event_Class); it has no parent pen. Its file is
            // <directory>\<event>.evt, with 7-byte records.
            if (this.BreakFlag)
            {
                return this.BreakFlag;    //Обрыв
            }

            lock(this)//Потокозащищённость
            {
            FileStream readStream = null;

            try
            {
                if (IndexType < -1 || IndexType > 1)
                {
                    return false;
                }

                #region Выбор файла для поиска соответствующего индекса
                // Index into the event's own sorted directory arrays; it stays -1 when no
                // directory fits.
                int fileIndex = -1;

                // The three direction rules are the same as for pens, applied to the event's own
                // time ranges.
                switch (IndexType)
                {
                    case -1://Предыдущий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.arDT1[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                    case 0://Соответствующий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.arDT1[n]
                                && DT_index <= mySet.arDT2[n])
                            {
                                fileIndex = n;
                                break;
                            }
                        }
                        break;
                    case 1://Следующий файл
                        for (int n = mySet.ar_iW.Length - 1; n >= 0; n--)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index <= mySet.arDT2[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                }

                if (fileIndex == -1)
                {
                    return false;
                }
                #endregion

                #region Открытие файла

                // Event files sit directly in each data directory.
                String strFileName = mySet.arD[fileIndex] + "\\" + mySet.Name + fileextEvent;

                if (!File.Exists(strFileName))
                {
                    return false;
                }

                readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                if (readStream == null)
                {
                    return false;
                }

                if (this.BreakFlag)
                {
                    readStream.Close();
                    return false;    //Обрыв
                }
                #endregion

                long k1 = 0; //Начальный индекс
                long k2 = readStream.Length; //Конечный индекс

                // Split offset of the event file in the chosen directory.
                mySet.iW = mySet.ar_iW[fileIndex];

                long endIndex = mySet.iW;

                DateTime DTmin = new DateTime();
                DateTime DTmax = new DateTime();

                // The split cases need at least two 7-byte records before the split.
                if ((endIndex - L_set - k1) >= L_set)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The oldest record of the newer part, at offset 0.
                    if (!GetDT(readStream, k1, out DTmin))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The newest event record, at iW - 7.
                    if (!GetDT(readStream, endIndex - L_set, out DTmax))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The time is later than the newest event record: -1 takes that record, 0
                    // fails, and 1 takes the split offset.
                    if (DT_index > DTmax)
                    {
                        bool flag = true;

                        switch (IndexType)
                        {
                            case -1://Последняя запись
                                mySet.iR = endIndex - L_set;
                                break;
                            case 0://Нет записи
                                flag = false;
                                break;
                            case 1://Следующий файл
                                mySet.iR = endIndex;
                                break;
                        }

                        readStream.Close();
                        mySet.iD = fileIndex;
                        return flag;
                    }

                    // The time precedes the newer part, so the older part is examined if there is
                    // one.
                    if (DT_index < DTmin)
                    {
                        // An older part needs at least one 7-byte record after the split.
                        if ((k2 - endIndex) >= L_set)
                        {
                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, endIndex, out DTmin))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, k2 - L_set, out DTmax))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // The time is earlier than the oldest event record: -1 gives -1, and 1
                            // gives the split.
                            if (DT_index < DTmin)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Предыдущий файл
                                        mySet.iR = -1;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Первая запись
                                        mySet.iR = endIndex;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The time is between the two parts: -1 gives length - 7, and 1 gives
                            // 0.
                            if (DT_index > DTmax)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Последняя запись
                                        mySet.iR = k2 - L_set;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Следующий файл
                                        mySet.iR = k1;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The search moves into the older part.
                            k1 = endIndex;
                        }
                        else
                        {
                            // There is no older part and the time comes before every record: -1
                            // gives -1, and 1 gives 0.
                            bool flag = true;

                            switch (IndexType)
                            {
                                case -1://Предыдущий файл
                                    mySet.iR = -1;
                                    break;
                                case 0://Нет записи
                                    flag = false;
                                    break;
                                case 1://Первая запись
                                    mySet.iR = 0;
                                    break;
                            }

                            readStream.Close();
                            mySet.iD = fileIndex;
                            return flag;
                        }
                    }

                    // The search stays in the newer part [0, iW).
                    if (k1 != endIndex)
                    {
                        k2 = endIndex;
                    }
                }

                // The bound is one record early, so the first record of the window can be probed.
                k1 -= L_set;//Граница на запись раньше, чтобы поиск проверил и запись k1
                double dk = k2 - k1; //Начальный размер интервала поиска
                long i = k2 - L_set;//Текущий индекс для чтения текущего времени из архива

                // The first-probe shift is 4 bytes when the window is not whole 7-byte records.
                if ((double)Math.Floor(dk / L_set) != (double)(dk / L_set))
                {//Если не кратно L_set
                    i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                }

                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)
                byte Err1 = 0;

                // Halves the window until the time matches or fewer than two records remain.
                while (flag1 != 0)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // Reads the whole 7-byte event record and its last byte.
                    if (!GetDT(readStream, i, L_set, out DTmin, out Err1))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    if (DT_index == DTmin)
                    {
                        flag1 = 0;
                    }
                    else
                    {
                        // Gives 2 for a target later than the probe and 1 for one earlier.
                        flag1 = (byte)(Convert.ToByte(DT_index > DTmin) + 1);
                    }

                    switch (flag1)
                    {
                        // A match with last byte 190 or 191 lowers k2, and the loop ends.
                        case 0://Равно
                            if (Err1 == 190 || Err1 == 191)
                            {
                                k2 = i;
                            }
                            break;
                        case 1://Век_Мен
                            k2 = i;
                            break;
                        case 2://Век_Бол
                            k1 = i;
                            break;
                    }

                    if (flag1 != 0)
                    {
                        // Half the window in bytes; for k1 = -7 and k2 = 56 it is 31.5, so the
                        // probe is at -7 + 31 + 4 = 28.
                        dk = k2 - k1;
                        dk /= 2;

                        if (Math.Abs(dk) < L_set)
                        {
                            break;
                        }

                        // The probe is k1 plus the floored half, moved up to a boundary below when
                        // the half is fractional.
                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_set
                            i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                // Converts the last probe into the requested record.
                switch (flag1)
                {
                    case 0://Равно
                        mySet.iR = i;
                        break;
                    case 1://Век_Мен
                        // For -1 the result is one record below the later probe; a result under 0
                        // becomes -1.
                        if (IndexType == -1)
                        {
                            i = i - L_set;
                        }

                        if (i < 0)
                        {
                            i = -1;
                        }

                        mySet.iR = i;
                        break;
                    case 2://Век_Бол
                        // For 1 the result is one record above the earlier probe.
                        if (IndexType == 1)
                        {
                            i = i + L_set;
                        }

                        mySet.iR = i;
                        break;
                }
               
                // iD marks the directory of the stored position for GetBlock(Event_Class).
                readStream.Close();
                mySet.iD = fileIndex;
                // true for a match, or for -1 and 1 with a position; false for 0 without a match.
                return (flag1 == 0 || IndexType != 0) ? true : false;
            }
            catch (Exception eSet)
            {
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetIndex(Event_Class

        /// <returns>BreakFlag</returns>
        public bool SetIndex(Relay_Class mySet, DateTime DT_index, int IndexType)
        {
            // Places a relay item for reading at DT_index, with the same steps as the event
            // overload. It uses the relay's own directory arrays from SetInfo(Relay_Class) and the
            // file <directory>\<relay>.rel, with 7-byte records.
            if (this.BreakFlag)
            {
                return this.BreakFlag;    //Обрыв
            }

            lock(this)//Потокозащищённость
            {
            FileStream readStream = null;

            try
            {
                if (IndexType < -1 || IndexType > 1)
                {
                    return false;
                }

                #region Выбор файла для поиска соответствующего индекса
                // Stays -1 unless a directory with a readable relay file fits the requested
                // direction.
                int fileIndex = -1;

                // -1 keeps the latest directory that starts by the time, 0 the first one
                // containing it, and 1 the earliest one ending at or after it.
                switch (IndexType)
                {
                    case -1://Предыдущий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.arDT1[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                    case 0://Соответствующий файл
                        for (int n = 0; n < mySet.ar_iW.Length; n++)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index >= mySet.arDT1[n]
                                && DT_index <= mySet.arDT2[n])
                            {
                                fileIndex = n;
                                break;
                            }
                        }
                        break;
                    case 1://Следующий файл
                        for (int n = mySet.ar_iW.Length - 1; n >= 0; n--)
                        {
                            if (mySet.ar_iW[n] != -1 && DT_index <= mySet.arDT2[n])
                            {
                                fileIndex = n;
                            }
                        }
                        break;
                }

                if (fileIndex == -1)
                {
                    return false;
                }
                #endregion

                #region Открытие файла

                // Relay files sit directly in each data directory, with the .rel extension.
                String strFileName = mySet.arD[fileIndex] + "\\" + mySet.Name +
                    fileextRele;

                if (!File.Exists(strFileName))
                {
                    return false;
                }

                readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                if (readStream == null)
                {
                    return false;
                }

                if (this.BreakFlag)
                {
                    readStream.Close();
                    return false;    //Обрыв
                }
                #endregion

                long k1 = 0; //Начальный индекс
                long k2 = readStream.Length; //Конечный индекс

                // The relay's split offset in the chosen directory.
                mySet.iW = mySet.ar_iW[fileIndex];

                long endIndex = mySet.iW;

                DateTime DTmin = new DateTime();
                DateTime DTmax = new DateTime();

                // Needs iW of 14 or more before the split cases apply.
                if ((endIndex - L_set - k1) >= L_set)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The first relay record, the start of the newer part.
                    if (!GetDT(readStream, k1, out DTmin))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The last record before the split, the newest one.
                    if (!GetDT(readStream, endIndex - L_set, out DTmax))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // The time is later than the newest relay record: -1 takes that record, 0
                    // fails, and 1 takes the split.
                    if (DT_index > DTmax)
                    {
                        bool flag = true;

                        switch (IndexType)
                        {
                            case -1://Последняя запись
                                mySet.iR = endIndex - L_set;
                                break;
                            case 0://Нет записи
                                flag = false;
                                break;
                            case 1://Следующий файл
                                mySet.iR = endIndex;
                                break;
                        }

                        readStream.Close();
                        mySet.iD = fileIndex;
                        return flag;
                    }

                    // The time is before the newer part, so the older part is examined.
                    if (DT_index < DTmin)
                    {
                        // The older part holds at least one record.
                        if ((k2 - endIndex) >= L_set)
                        {
                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, endIndex, out DTmin))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            if (!GetDT(readStream, k2 - L_set, out DTmax))
                            {
                                readStream.Close();
                                return false;
                            }

                            if (this.BreakFlag)
                            {
                                readStream.Close();
                                return this.BreakFlag;    //Обрыв
                            }

                            // The time precedes every relay record: -1 gives -1, and 1 gives the
                            // split.
                            if (DT_index < DTmin)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Предыдущий файл
                                        mySet.iR = -1;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Первая запись
                                        mySet.iR = endIndex;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The time lies in the gap between the parts: -1 gives length - 7, and
                            // 1 gives 0.
                            if (DT_index > DTmax)
                            {
                                bool flag = true;

                                switch (IndexType)
                                {
                                    case -1://Последняя запись
                                        mySet.iR = k2 - L_set;
                                        break;
                                    case 0://Нет записи
                                        flag = false;
                                        break;
                                    case 1://Следующий файл
                                        mySet.iR = k1;
                                        break;
                                }

                                readStream.Close();
                                mySet.iD = fileIndex;
                                return flag;
                            }

                            // The window moves to the older part.
                            k1 = endIndex;
                        }
                        else
                        {
                            // There is no older part and the time is before all records: -1 gives
                            // -1, and 1 gives 0.
                            bool flag = true;

                            switch (IndexType)
                            {
                                case -1://Предыдущий файл
                                    mySet.iR = -1;
                                    break;
                                case 0://Нет записи
                                    flag = false;
                                    break;
                                case 1://Первая запись
                                    mySet.iR = 0;
                                    break;
                            }

                            readStream.Close();
                            mySet.iD = fileIndex;
                            return flag;
                        }
                    }

                    // The window is limited to the newer part.
                    if (k1 != endIndex)
                    {
                        k2 = endIndex;
                    }
                }

                // Exclusive lower bound one record below the window start.
                k1 -= L_set;//Граница на запись раньше, чтобы поиск проверил и запись k1
                double dk = k2 - k1; //Начальный размер интервала поиска
                long i = k2 - L_set;//Текущий индекс для чтения текущего времени из архива

                // A 4-byte shift when the window is not whole records.
                if ((double)Math.Floor(dk / L_set) != (double)(dk / L_set))
                {//Если не кратно L_set
                    i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                }

                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)
                byte Err1 = 0;

                // Binary search over relay record times.
                while (flag1 != 0)
                {
                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    // Err1 gets the relay record's value byte.
                    if (!GetDT(readStream, i, L_set, out DTmin, out Err1))
                    {
                        readStream.Close();
                        return false;
                    }

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    if (DT_index == DTmin)
                    {
                        flag1 = 0;
                    }
                    else
                    {
                        // 1 when the target is earlier than the probe, 2 when it is later.
                        flag1 = (byte)(Convert.ToByte(DT_index > DTmin) + 1);
                    }

                    switch (flag1)
                    {
                        case 0://Равно
                            // Bytes 190 and 191 on a matching record lower k2 only.
                            if (Err1 == 190 || Err1 == 191)
                            {
                                k2 = i;
                            }
                            break;
                        case 1://Век_Мен
                            k2 = i;
                            break;
                        case 2://Век_Бол
                            k1 = i;
                            break;
                    }

                    if (flag1 != 0)
                    {
                        // The half-window in bytes decides the next probe and the stopping point.
                        dk = k2 - k1;
                        dk /= 2;

                        if (Math.Abs(dk) < L_set)
                        {
                            break;
                        }

                        // Next probe: k1 plus the floored half, with a 4-byte shift for fractional
                        // halves.
                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_set
                            i = i + (int)Math.Floor((decimal)(L_set) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                // Maps the final probe to the requested neighbour.
                switch (flag1)
                {
                    case 0://Равно
                        mySet.iR = i;
                        break;
                    case 1://Век_Мен
                        // For -1, one record back from a probe that is later than the target.
                        if (IndexType == -1)
                        {
                            i = i - L_set;
                        }

                        if (i < 0)
                        {
                            i = -1;
                        }

                        mySet.iR = i;
                        break;
                    case 2://Век_Бол
                        // For 1, one record forward from a probe that is earlier than the target.
                        if (IndexType == 1)
                        {
                            i = i + L_set;
                        }

                        mySet.iR = i;
                        break;
                }
               
                // The position now belongs to directory fileIndex of the relay's list.
                readStream.Close();
                mySet.iD = fileIndex;
                // true for a match, or for -1 and 1 with a position; false otherwise.
                return (flag1 == 0 || IndexType != 0) ? true : false;
            }
            catch (Exception eSet)
            {
                // An exception closes the relay file and returns false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetIndex(Relay_Class...

        /// <returns>iD,iS,DT1,DT2 где они</returns>
        public bool GetIndex(Pen_Class myPen, out long Index)
        {
            // Finds the split offset of a pen file stored directly in the DB folder,
            // <Name>\<pen>.pen: a binary search for the first record that is earlier than the
            // rising run starting at offset 0. It returns the file length when the whole file
            // rises in time, and false when the file is missing, shorter than one record, or holds
            // an unreadable record.
            lock(this)//Потокозащищённость
            {
            Index = 0;
            FileStream readStream = null;
            String strFileName = Name + "\\" + myPen.Name + fileextPen;

            try
            {
                if (!File.Exists(strFileName))
                {
                    return false;
                }

                // Opened read-only and closed on every path before returning.
                readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                long k1 = 0;//Начальный индекс поиска
                long k2 = readStream.Length;//Конечный индекс поиска
                
                // A file shorter than one 15-byte record has no split.
                if ((k2 - k1) < L_pen)
                {
                    readStream.Close();
                    return false;
                }

                DateTime DT1 = new DateTime();

                // DT1 tracks the latest time seen in the rising run from offset 0 and moves
                // forward with k1.
                if (!GetDT(readStream, 0, out DT1))
                {
                    readStream.Close();
                    return false;
                }

                DateTime DT2 = new DateTime();

                // Unlike the time searches, k1 starts at 0 here, so the first record is never
                // probed.
                double dk = k2 - k1; //Начальный размер интервала поиска
                long i = k2 - L_pen;//Текущий индекс для чтения текущего времени из архива

                // The first probe is the last record, moved forward by 8 bytes when the length is
                // not whole records.
                if ((double)Math.Floor(dk / L_pen) != (double)(dk / L_pen))
                {//Если не кратно L_pen
                    i = i + (int)Math.Floor((decimal)(L_pen) / 2) + 1;	//Выравнивание
                }

                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)

                while (flag1 != 0)
                {
                    // CheckDT gives flag 1 when the probed record is later than DT1 and 2 when it
                    // is earlier; a record it cannot read ends the search with false.
                    if (!CheckDT(readStream, i, DT1, out DT2, out flag1))
                    {
                        readStream.Close();
                        return false;
                    }

                    // A record that is not earlier than DT1 still belongs to the rising run, so k1
                    // and DT1 move up to it. An earlier record lies past the split, so k2 moves
                    // down to it.
                    switch (flag1)
                    {
                        case 0://Равно
                            k1 = i;
                            DT1 = DT2;
                            break;
                        case 1://Век_Мен
                            k1 = i;
                            DT1 = DT2;
                            break;
                        case 2://Век_Бол
                            k2 = i;
                            break;
                    }

                    // An exact time match ends the loop without a new probe.
                    if (flag1 != 0)
                    {
                        dk = k2 - k1;
                        dk /= 2;

                        // Stops once k1 and k2 are fewer than two records apart.
                        if (Math.Abs(dk) < L_pen)
                        {
                            break;
                        }

                        i = k1 + (long)Math.Floor(Math.Abs(dk));

                        if ((double)Math.Floor(dk) != (double)dk)
                        {//Если не кратно L_pen
                            i = i +(int)Math.Floor((decimal)(L_pen) / 2) + 1;	//Выравнивание
                        }
                    }
                }

                readStream.Close();

                // If the last probe was still in the rising run, the split is the record after it;
                // otherwise the last probe is itself the first older record.
                if (flag1 != 2)
                {
                    Index = i + L_pen;
                }
                else
                {
                    Index = i;
                }

                return true;
            }
            catch (Exception eIndex)
            {
                // An exception closes the file and returns false with Index 0.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock (this)
        }//end GetIndex(Pen_Class... 

        /// <returns>Index где он</returns>
        public bool GetIndex(FileStream readStream, byte L_rec, out long Index)
        {
            // Finds the split offset of a file on an already open stream, for records of length
            // L_rec; SetInfo, GetBlock and the other GetIndex use it. Example: ten 15-byte records
            // whose times are 10, 11, 12, 13, 4, 5, ..., 9. The probes at 135 (time 9, earlier
            // than 10), 75 (5, earlier), 45 (13, later, so DT1 becomes 13) and 60 (4, earlier)
            // leave k1 = 45 and k2 = 60, so Index is 60, the first older record.
            lock(this)//Потокозащищённость
            {
            Index = 0;

            try
            {
                long k1 = 0;//Начальный индекс поиска
                long k2 = readStream.Length;//Конечный индекс поиска

                // A stream shorter than one record gives false with Index 0.
                if ((k2 - k1) < L_rec)
                {
                    return false;
                }

                DateTime DT1 = new DateTime();

                // A zero year, month or day byte in the first record, or a date that cannot exist,
                // makes GetDT fail, and the whole lookup returns false.
                if (!GetDT(readStream, 0, out DT1))
                {
                    return false;
                }

                DateTime DT2 = new DateTime();

                double dk = k2 - k1; //Начальный размер интервала поиска
                // The first probe is the last whole record; if the length is not a multiple of
                // L_rec, the probe moves forward by floor(L_rec/2)+1.
                long i = k2 - L_rec;//Текущий индекс для чтения текущего времени из архива

                if ((double)Math.Floor(dk / L_rec) != (double)(dk / L_rec))
                {//Если не кратно L_rec
                    i = i + (int)Math.Floor((decimal)(L_rec) / 2) + 1;	//Выравнивание
                }

                byte flag1 = 1; //Текущий флаг(0-найдено,1-меньше,2-больше)

                while (flag1 != 0)
                {
                    // Reads the probe's time and compares it with the latest time of the rising
                    // run.
                    if (!CheckDT(readStream, i, DT1, out DT2, out flag1))
                    {
                        return false;
                    }

                    // Records in the rising run move k1 and DT1 up; older records move k2 down.
                    switch (flag1)
                    {
                        case 0://Равно
                            k1 = i;
                            DT1 = DT2;
                            break;
                        case 1://Век_Мен
                            k1 = i;
                            DT1 = DT2;
                            break;
                        case 2://Век_Бол
                            k2 = i;
                            break;
                    }

                    dk = k2 - k1;
                    dk /= 2;

                    if (Math.Abs(dk) < L_rec)
                    {
                        break;
                    }

                    // The midpoint of the new window, rounded up to a record boundary when the
                    // window spans an odd number of records.
                    i = k1 + (long)Math.Floor(Math.Abs(dk));

                    if ((double)Math.Floor(dk) != (double)dk)
                    {//Если не кратно L_rec
                        i = i + (int)Math.Floor((decimal)(L_rec) / 2) + 1;	//Выравнивание
                    }
                }

                // An Index equal to the stream length means the file has no older part; SetInfo
                // then takes the oldest record at 0 and the newest at length minus one record.
                if (flag1 != 2)
                {
                    Index = i + L_rec;
                }
                else
                {
                    Index = i;
                }

                return true;
            }
            catch (Exception eIndex)
            {
                // The caller's stream is left open on failure.
                return false;
            }
            }//end lock (this)
        }

        /// <returns>arDB где он</returns>
        public bool GetBlock(Pen_Class myPen, long Count, out ArrayList arDB)
        {
            // Reads up to |Count| pen records from the position SetIndex stored (iD and iR):
            // forward for positive Count, backward for negative. The records come back as PenData
            // in ascending time order. It follows the circular layout of each file and moves into
            // the next or previous directory of myPen.arD when a file runs out. It updates iR and
            // iD so that the next call continues where this one stopped.
            lock(this)//Потокозащищённость
            {
            // arDB is assigned at once so that every return path hands back a list. Records are
            // decoded only after the loop, so an early return leaves the list empty.
            ArrayList ArDB = new ArrayList();
            arDB = ArDB;

            FileStream readStream = null;

            try
            {
                // The directory loop starts where SetIndex left the pen.
                long Dev_index = myPen.iD;
                long _Count = 0;
                // One buffer holds all requested records. Backward reads fill it from its end, so
                // the decoded list is still oldest first.
                byte[] data = new byte[(Math.Abs(Count) * L_pen)];
                // Runs until enough records are collected or the directory index leaves the pen's
                // list.
                while (Dev_index >= (0) && Dev_index < myPen.arD.Length &&
                    _Count < Math.Abs(Count))
                {
                    // iR of -1 marks that there is no record, set by SetIndex or by the end of the
                    // directory list below. Both that case and BreakFlag return true with an empty
                    // list.
                    if (this.BreakFlag || myPen.iR == -1)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        return true; //Обрыв
                    }

                    // The pen file of the current directory.
                    String strFileName = myPen.arD[Dev_index] + "\\" + myPen.Name + fileextPen;

                    if (File.Exists(strFileName))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        // Each directory's file replaces the previous stream, which is closed
                        // first.
                        readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                        if (readStream == null)
                        {
                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // A read position past the end of the file cannot be used, and the call
                        // fails.
                        if (myPen.iR > readStream.Length)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // The split offset for this directory. -1, or any value outside the file,
                        // is recomputed from the file itself.
                        myPen.iW = myPen.ar_iW[Dev_index];

                        if (myPen.iW < 0 || myPen.iW > readStream.Length)
                        {
                            long _index;

                            if (!GetIndex(readStream, L_pen, out _index))
                            {
                                readStream.Close();
                                return false;
                            }

                            myPen.iW = _index;
                        }

                        #region Вычисление размера записей для чтения из нужного файла
                        // Count1 is the number of records to read from the current position, and
                        // Count2 the number read after wrapping to the other end of the file;
                        // index2 is where that second part starts.
                        long Count1 = Math.Abs(Count) - _Count;

                        long Count2 = 0;
                        long index2 = 0;

                        // Forward from iR: a position before the split reads no further than the
                        // split. A position at or after it reads to the end of the file and takes
                        // the rest (Count2) from offset 0, at most iW/15 records.
                        if (Count >= 0)
                        {
                            if (myPen.iR < myPen.iW)
                            {
                                // Example: iR = 0, iW = 60 and Count = 10 give 0 + 9·15 = 135 ≥
                                // 60, so Count1 = 60/15 = 4 records are read, all before the
                                // split.
                                if ((myPen.iR + (((Count - 1) - _Count) * L_pen)) >= myPen.iW)
                                {
                                    Count1 = ((long)Math.Floor((decimal)
                                        (myPen.iW - myPen.iR)) / L_pen);
                                }
                            }
                            else
                            {
                                // Example: length 150, iW = 60, iR = 120, Count = 5. Since 120 +
                                // 60 = 180 > 150, Count1 = 2 records are read to the end and
                                // Count2 = 3 from offset 0, within the 4 records before the split.
                                if ((myPen.iR + (((Count - 1) - _Count) * L_pen)) > readStream.Length)
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (readStream.Length - myPen.iR) / L_pen);
                                    Count2 = Count - _Count - Count1;

                                    if ((Count2 * L_pen) > myPen.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(myPen.iW) / L_pen);
                                    }
                                }
                            }

                            // Forward reads always start at iR itself.
                            readStream.Seek(myPen.iR, SeekOrigin.Begin);
                        }
                        else
                        {
                            // Backward, from a position before the split: the block ends at iR,
                            // inclusive, and starts at iR − (|Count| − _Count − 1)·15. For iR = 30
                            // and Count = -3 the block starts at 0.
                            long index1;

                            if (myPen.iR < myPen.iW)
                            {
                                index1 = myPen.iR + ((Count + _Count + 1) * L_pen);

                                // A start before offset 0 wraps. Records 0..iR come from the start
                                // of this file, and the rest (Count2) from its end, not below the
                                // split. Example: iR = 15, Count = -5, length 150, iW = 60 gives
                                // Count1 = 2, Count2 = 3 and index2 = 105.
                                if (index1 < 0)
                                {
                                    index1 = 0;
                                    Count1 = ((long)Math.Floor((decimal)myPen.iR) / L_pen) + 1;
                                    Count2 = Math.Abs(Count + _Count) - Count1;

                                    if ((readStream.Length - (Count2 * L_pen)) < myPen.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(readStream.Length - myPen.iW) / L_pen);
                                    }

                                    index2 = readStream.Length - (Count2 * L_pen);
                                }
                            }
                            else
                            {
                                // From a position at or after the split, the block is taken below
                                // iR and never below iW. With iR = 120, iW = 60 and 5 records
                                // wanted, 75 > 60, so only 4 records are read, starting at 60.
                                if ((Count1 * L_pen) > (myPen.iR - myPen.iW))
                                {
                                    Count1 = (long)Math.Floor((decimal)(myPen.iR - myPen.iW) / L_pen);
                                    index1 = myPen.iW;
                                }
                                else
                                {
                                    index1 = myPen.iR - (Count1 * L_pen);
                                }
                            }

                            readStream.Seek(index1, SeekOrigin.Begin);
                        }
                        #endregion

                        #region Чтение из нужного файла

                        // Forward chunks go into the next free slots of the buffer. Backward
                        // chunks go just before the records already read, so the buffer fills from
                        // its end.
                        if (Count >= 0)
                        {
                            readStream.Read(data, (int)(_Count * L_pen), (int)(Count1 * L_pen));
                        }
                        else
                        {
                            // Backward example: Count = -5, _Count = 0 and Count1 = 2 write from
                            // byte 45, which is slot 3, leaving slots 0..2 for the wrapped part.
                            readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count1) * L_pen),
                                (int)(Count1 * L_pen));
                        }

                        #endregion

                        #region Глобальные смещения

                        // iR moves by Count1 records in the direction of Count. Backward from iR =
                        // 15 after 2 records, with nothing wrapped, it becomes -15, which the
                        // check below treats as having run past offset 0.
                        if (Count != 0)
                        {
                            myPen.iR += ((Count / Math.Abs(Count)) * Count1 * L_pen);
                        }
                        else
                        {
                            myPen.iR = myPen.iR + L_pen;
                        }

                        _Count += Count1;

                        // The wrapped part is read from index2. Afterwards iR is index2 plus
                        // Count2 records going forward, or the file length minus Count2 records,
                        // which equals index2, going backward.
                        if (Count2 > 0 && !this.BreakFlag)
                        {
                            readStream.Seek(index2, SeekOrigin.Begin);

                            if (Count >= 0)
                            {
                                readStream.Read(data, (int)(_Count * L_pen),
                                    (int)(Count2 * L_pen));
                            }
                            else
                            {
                                readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count2) * L_pen),
                                    (int)(Count2 * L_pen));
                            }

                            if (Count > 0)
                            {
                                myPen.iR = index2 + ((Count / Math.Abs(Count)) * Count2 * L_pen);
                            }

                            if (Count < 0)
                            {
                                myPen.iR = readStream.Length + ((Count / Math.Abs(Count)) * Count2 * L_pen);
                            }

                            if (Count == 0)
                            {
                                myPen.iR = index2 + L_pen;
                            }

                            _Count += Count2;
                        }

                        #endregion
                    }

                    // Too few records, or a backward read that ran past offset 0, moves the
                    // position on. In a file with an older part whose position is not at the
                    // split, it wraps to 0 going forward or to the last record going backward;
                    // otherwise it steps to the neighbouring directory.
                    if (_Count < Math.Abs(Count) || myPen.iR == (-L_pen))
                    {//Если непрочитано необходимое число записей
                        if (myPen.iW != readStream.Length && myPen.iR != myPen.iW)
                        {
                            if (Count > 0)
                            {
                                myPen.iR = 0;
                            }
                            else
                            {
                                myPen.iR = readStream.Length - 15;
                            }
                        }
                        else
                        {
                            // Count/|Count| is +1 or -1. Count is never 0 here, because the loop
                            // requires _Count < |Count|.
                            Dev_index += (Math.Abs(Count) / (Count));

                            if (Dev_index >= (0) && Dev_index < myPen.arD.Length)
                            {
                                // Going forward, a directory starts at its oldest record: the
                                // split offset when the file has an older part, else 0.
                                if (Count > 0)
                                {
                                    if (File.Exists(myPen.arD[Dev_index] + "\\" + myPen.Name + fileextPen))
                                    {
                                        FileInfo FI = new FileInfo(myPen.arD[Dev_index] + "\\" + myPen.Name + fileextPen);

                                        if (FI.Length != myPen.ar_iW[Dev_index])
                                        {
                                            myPen.iR = myPen.ar_iW[Dev_index];
                                        }
                                        else
                                        {
                                            myPen.iR = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Going backward, a directory starts at the record just before
                                    // its split, which is its newest record.
                                    myPen.iR = myPen.ar_iW[Dev_index] - 15;
                                }

                                // iD follows the loop, so a later call resumes in the same
                                // directory.
                                myPen.iD = Dev_index;
                            }
                            else
                            {
                                // Past the first or last directory there is nothing more to read.
                                // iR of -1 makes the next call return at once.
                                myPen.iR = -1;
                                break;
                            }
                        }
                    }
                }

                readStream.Close();

                float Value1 = 0;

                long index;

                // Backward reads can stop short. The filled records then sit at the end of the
                // buffer, so decoding starts |Count| − _Count slots in.
                if (Count >= 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Abs(Count) - _Count;
                }

                for (int i = 1; i <= _Count; i++)
                {
                    if (this.BreakFlag)
                    {
                        break;    //Обрыв
                    }

                    // Six time bytes per record, the year stored as an offset from 2000. A date
                    // that cannot exist throws, and the catch returns false with the records
                    // decoded so far.
                    DateTime Date1 = new DateTime(2000 + data[(index + i - 1) * L_pen],
                        data[(index + i - 1) * L_pen + 1], data[(index + i - 1) * L_pen + 2],
                        data[(index + i - 1) * L_pen + 3], data[(index + i - 1) * L_pen + 4],
                        data[(index + i - 1) * L_pen + 5]);

                    unsafe
                    {
                        // The four bytes at offset 6 are read in place as a float in the machine's
                        // byte order; fixed pins the array during the read.
                        fixed (byte *pd = &data[((index + i - 1) * L_pen) + 6])
                        {
                            float *pf = (float *)pd;
                            Value1 = *pf;
                        }
                    }

                    // The byte at offset 14 is the error byte that Search filters on.
                    byte Err1 = data[(index + i - 1) * L_pen + 14];

                    PenData pd1 = new DB.PenData(Date1, Value1, Err1);
                    ArDB.Add(pd1);
                }

                arDB = ArDB;
                return true;
            }
            catch (Exception eIndex)
            {
                // On an exception, the file is closed and the records decoded so far are returned
                // with false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                arDB = ArDB;
                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end GetBlock(Pen_Class...

        /// <returns>arDB где он</returns>
        public bool GetBlock(Ust_Class mySet, long Count, out ArrayList arDB)
        {
            // Reads up to |Count| ust records from the position SetIndex(Ust_Class) stored, in the
            // manner of GetBlock(Pen_Class), but with 7-byte records in
            // <directory>\<pen>\<ust>.ust and stepping through the parent pen's directory list.
            // Each record becomes a SetData holding its time and whether the byte at offset 6 is
            // nonzero.
            lock(this)//Потокозащищённость
            {
            ArrayList ArDB = new ArrayList();
            arDB = ArDB;

            FileStream readStream = null;

            try
            {
                long Dev_index = mySet.iD;
                long _Count = 0;
                // The buffer holds |Count| records of 7 bytes.
                byte[] data = new byte[(Math.Abs(Count) * L_set)];

                // Walks the parent pen's directory list, starting at the item's iD.
                while (Dev_index >= (0) && Dev_index < mySet.ParentPen.arD.Length &&
                    _Count < Math.Abs(Count))
                {
                    // BreakFlag, or iR of -1, returns true with an empty list, because decoding
                    // happens after the loop.
                    if (this.BreakFlag || mySet.iR == -1)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        return true; //Обрыв
                    }

                    // The ust file path in the current directory.
                    String strFileName = mySet.ParentPen.arD[Dev_index] + "\\" + mySet.ParentPen.Name +
                        "\\" + mySet.Name + fileextUst;

                    if (File.Exists(strFileName))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                        if (readStream == null)
                        {
                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // A read position beyond the file end fails the call.
                        if (mySet.iR > readStream.Length)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // The item's split offset for this directory, recomputed from the file
                        // when it is out of range.
                        mySet.iW = mySet.ar_iW[Dev_index];

                        if (mySet.iW < 0 || mySet.iW > readStream.Length)
                        {
                            long _index;

                            if (!GetIndex(readStream, L_set, out _index))
                            {
                                readStream.Close();
                                return false;
                            }

                            mySet.iW = _index;
                        }

                        #region Вычисление размера записей для чтения из нужного файла
                        long Count1 = Math.Abs(Count) - _Count;

                        long Count2 = 0;
                        long index2 = 0;

                        // Forward positions follow the pen version, with one more case: a read
                        // position equal to a split that equals the file length means the file has
                        // no older part and nothing is left. Nothing is read, and the loop moves
                        // on to the next directory.
                        if (Count >= 0)
                        {
                            if (mySet.iR < mySet.iW)
                            {
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > mySet.iW)
                                {
                                    Count1 = ((long)Math.Floor((decimal)
                                        (mySet.iW - mySet.iR)) / L_set);
                                }
                            }
                            else if (mySet.iR == mySet.iW && mySet.iW == readStream.Length)
                            {
                                Count1 = 0;
                                Count2 = 0;
                            }
                            else
                            {
                                // Example: length 70, iW = 28, iR = 56, Count = 5. Since 56 + 28 =
                                // 84 > 70, Count1 = 2 records are read to the end and Count2 = 3
                                // from offset 0.
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > readStream.Length)
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (readStream.Length - mySet.iR) / L_set);
                                    Count2 = Count - _Count - Count1;

                                    if ((Count2 * L_set) > mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(mySet.iW) / L_set);
                                    }
                                }
                            }

                            readStream.Seek(mySet.iR, SeekOrigin.Begin);
                        }
                        else
                        {
                            long index1;

                            // Backward, before the split: the block ends at iR inclusive, starting
                            // (|Count| − _Count − 1) records below it.
                            if (mySet.iR < mySet.iW)
                            {
                                index1 = mySet.iR + ((Count + _Count + 1) * L_set);

                                // Wrap example: iR = 7, Count = -4, length 70, iW = 28 gives
                                // Count1 = 2 (records at 0 and 7), Count2 = 2 and index2 = 56.
                                if (index1 < 0)
                                {
                                    index1 = 0;
                                    Count1 = ((long)Math.Floor((decimal)mySet.iR) / L_set) + 1;
                                    Count2 = Math.Abs(Count + _Count) - Count1;

                                    if ((readStream.Length - (Count2 * L_set)) < mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(readStream.Length - mySet.iW) / L_set);
                                    }

                                    index2 = readStream.Length - (Count2 * L_set);
                                }
                            }
                            else
                            {
                                // Example with 7-byte records: iR = 70, iW = 28 and four records
                                // wanted. 28 > 42 is false, so the block starts at 70 − 28 = 42.
                                if ((Count1 * L_set) > (mySet.iR - mySet.iW))
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (mySet.iR - mySet.iW) / L_set);
                                    index1 = mySet.iW;
                                }
                                else
                                {
                                    index1 = mySet.iR - (Count1 * L_set);
                                }
                            }

                            readStream.Seek(index1, SeekOrigin.Begin);
                        }
                        #endregion

                        #region Чтение из нужного файла

                        if (Count >= 0)
                        {
                            readStream.Read(data, (int)(_Count * L_set), (int)(Count1 * L_set));
                        }
                        else
                        {
                            // Backward chunks are placed at slot |Count| − _Count − Count1, so the
                            // list stays in ascending time order.
                            readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count1) * L_set), (int)(Count1 * L_set));
                        }

                        #endregion

                        #region Глобальные смещения

                        // iR moves by the records just read, in the direction of Count.
                        if (Count != 0)
                        {
                            mySet.iR += ((Count / Math.Abs(Count)) * Count1 * L_set);
                        }
                        else
                        {
                            mySet.iR = mySet.iR + L_set;
                        }

                        _Count += Count1;

                        // The wrapped part is read only if no abort is pending.
                        if (Count2 > 0 && !this.BreakFlag)
                        {
                            readStream.Seek(index2, SeekOrigin.Begin);

                            if (Count >= 0)
                            {
                                readStream.Read(data, (int)(_Count * L_set), (int)(Count2 * L_set));
                            }
                            else
                            {
                                readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count2) * L_set),
                                    (int)(Count2 * L_set));
                            }

                            if (Count > 0)
                            {
                                mySet.iR = index2 + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count < 0)
                            {
                                mySet.iR = readStream.Length + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count == 0)
                            {
                                mySet.iR = index2 + L_set;
                            }

                            _Count += Count2;
                        }

                        #endregion
                    }

                    // Too few records, or a backward run past offset 0, triggers a wrap or a
                    // change of directory.
                    if (_Count < Math.Abs(Count) || mySet.iR == (-L_set))
                    {//Если непрочитано необходимое число записей
                        // A backward wrap inside the file lands on its last 7-byte record, at
                        // length − 7.
                        if (mySet.iW != readStream.Length && mySet.iR != mySet.iW)
                        {
                            if (Count > 0)
                            {
                                mySet.iR = 0;
                            }
                            else
                            {
                                mySet.iR = readStream.Length - L_set;
                            }
                        }
                        else
                        {
                            // Moves one directory in the direction of Count.
                            Dev_index += (Math.Abs(Count) / (Count));

                            if (Dev_index >= (0) && Dev_index < mySet.ParentPen.arD.Length)
                            {
                                // Going forward, the next directory starts at its oldest ust
                                // record: the split when the file has an older part, otherwise 0.
                                if (Count > 0)
                                {
                                    if (File.Exists(mySet.ParentPen.arD[Dev_index] + "\\" +
                                        mySet.ParentPen.Name + "\\" + mySet.Name + fileextUst))
                                    {
                                        FileInfo FI = new FileInfo(mySet.ParentPen.arD[Dev_index] + "\\" +
                                            mySet.ParentPen.Name + "\\" + mySet.Name + fileextUst);

                                        if (FI.Length != mySet.ar_iW[Dev_index])
                                        {
                                            mySet.iR = mySet.ar_iW[Dev_index];
                                        }
                                        else
                                        {
                                            mySet.iR = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Going backward, it starts at the newest record, one record
                                    // below the split.
                                    mySet.iR = mySet.ar_iW[Dev_index] - L_set;
                                }

                                mySet.iD = Dev_index;
                            }
                            else
                            {
                                // No directory left: iR of -1 ends this and any later call at
                                // once.
                                mySet.iR = -1;
                                break;
                            }
                        }
                    }
                }

                readStream.Close();
                long index;

                // Backward results occupy the last _Count slots of the buffer.
                if (Count >= 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Abs(Count) - _Count;
                }

                // Each record is decoded in its own try, so a record with an impossible date is
                // skipped and the rest are still returned.
                for (int i = 1; i <= _Count; i++)
                {
                    try
                    {
                        if (this.BreakFlag)
                        {
                            break;    //Обрыв
                        }

                        DateTime Date1 = new DateTime(2000 + data[(index + i - 1) * L_set],
                            data[(index + i - 1) * L_set + 1], data[(index + i - 1) * L_set + 2],
                            data[(index + i - 1) * L_set + 3], data[(index + i - 1) * L_set + 4],
                            data[(index + i - 1) * L_set + 5]);

                        // The value byte at offset 6.
                        byte Value1 = data[(index + i - 1) * L_set + 6];

                        // Convert.ToBoolean on a byte gives true for any nonzero value.
                        SetData sd1 = new SetData(Date1, Convert.ToBoolean(Value1));
                        ArDB.Add(sd1);
                    }
                    catch (Exception eRead)
                    {
                        continue;
                    }
                }

                arDB = ArDB;
                return true;
            }
            catch (Exception eIndex)
            {
                // Other exceptions close the file and return false with an empty list.
                if (readStream != null)
                {
                    readStream.Close();
                }

                arDB = ArDB;
                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end GetBlock(Ust_Class...

        /// <returns>arDB где он</returns>
        public bool GetBlock(Trend_Class mySet, long Count, out ArrayList arDB)
        {
            // Reads trend records like GetBlock(Ust_Class): the same 7-byte layout, stepping over
            // the parent pen's directories, on <directory>\<pen>\<trend>.trd files. Unlike the ust
            // reader, a single record with an impossible date ends the whole call with false.
            lock(this)//Потокозащищённость
            {
            ArrayList ArDB = new ArrayList();
            arDB = ArDB;

            FileStream readStream = null;

            try
            {
                // Starts in the directory SetIndex(Trend_Class) stored.
                long Dev_index = mySet.iD;
                long _Count = 0;
                byte[] data = new byte[(Math.Abs(Count) * L_set)];

                // Stops when enough records are read or when the parent pen's list is exhausted.
                while (Dev_index >= (0) && Dev_index < mySet.ParentPen.arD.Length &&
                    _Count < Math.Abs(Count))
                {
                    if (this.BreakFlag || mySet.iR == -1)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        return true; //Обрыв
                    }

                    // The trend file path in the pen's subfolder.
                    String strFileName = mySet.ParentPen.arD[Dev_index] + "\\" + mySet.ParentPen.Name +
                        "\\" + mySet.Name + fileextTrend;

                    if (File.Exists(strFileName))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                        if (readStream == null)
                        {
                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // A position past the file end fails the call.
                        if (mySet.iR > readStream.Length)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // The split offset for this directory, recomputed when it is outside the
                        // file.
                        mySet.iW = mySet.ar_iW[Dev_index];

                        if (mySet.iW < 0 || mySet.iW > readStream.Length)
                        {
                            long _index;

                            if (!GetIndex(readStream, L_set, out _index))
                            {
                                readStream.Close();
                                return false;
                            }

                            mySet.iW = _index;
                        }

                        #region Вычисление размера записей для чтения из нужного файла
                        long Count1 = Math.Abs(Count) - _Count;

                        long Count2 = 0;
                        long index2 = 0;

                        // Forward reads stop at the split when starting before it, or run to the
                        // end and wrap to 0 when starting after it.
                        if (Count >= 0)
                        {
                            if (mySet.iR < mySet.iW)
                            {
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > mySet.iW)
                                {
                                    Count1 = ((long)Math.Floor((decimal)
                                        (mySet.iW - mySet.iR)) / L_set);
                                }
                            }
                            else if (mySet.iR == mySet.iW && mySet.iW == readStream.Length)
                            {
                                // A position at a split that equals the file length: there is
                                // nothing more here, and the loop moves to the next directory.
                                Count1 = 0;
                                Count2 = 0;
                            }
                            else
                            {
                                // Example: length 70, iW = 28, iR = 63 and Count 3 give Count1 = 1
                                // to the end and Count2 = 2 from offset 0.
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > readStream.Length)
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (readStream.Length - mySet.iR) / L_set);

                                    Count2 = Count - _Count - Count1;

                                    if ((Count2 * L_set) > mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(mySet.iW) / L_set);
                                    }
                                }
                            }

                            readStream.Seek(mySet.iR, SeekOrigin.Begin);
                        }
                        else
                        {
                            long index1;

                            // Backward before the split ends at iR inclusive, wrapping to the file
                            // end when the start would fall below 0.
                            if (mySet.iR < mySet.iW)
                            {
                                index1 = mySet.iR + ((Count + _Count + 1) * L_set);

                                // Wrapped records come from the end of the file, never below the
                                // split.
                                if (index1 < 0)
                                {
                                    index1 = 0;
                                    Count1 = ((long)Math.Floor((decimal)mySet.iR) / L_set) + 1;
                                    Count2 = Math.Abs(Count + _Count) - Count1;

                                    if ((readStream.Length - (Count2 * L_set)) < mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)
                                            (readStream.Length - mySet.iW) / L_set);
                                    }

                                    index2 = readStream.Length - (Count2 * L_set);
                                }
                            }
                            else
                            {
                                // Backward from at or after the split: the block stays at or above
                                // iW.
                                if ((Count1 * L_set) > (mySet.iR - mySet.iW))
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (mySet.iR - mySet.iW) / L_set);
                                    index1 = mySet.iW;
                                }
                                else
                                {
                                    index1 = mySet.iR - (Count1 * L_set);
                                }
                            }

                            readStream.Seek(index1, SeekOrigin.Begin);
                        }
                        #endregion

                        #region Чтение из нужного файла

                        // Backward chunks fill the buffer from the back.
                        if (Count >= 0)
                        {
                            readStream.Read(data, (int)(_Count * L_set), (int)(Count1 * L_set));
                        }
                        else
                        {
                            readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count1) * L_set),
                                (int)(Count1 * L_set));
                        }

                        #endregion

                        #region Глобальные смещения

                        // iR advances by the number of records read.
                        if (Count != 0)
                        {
                            mySet.iR += ((Count / Math.Abs(Count)) * Count1 * L_set);
                        }
                        else
                        {
                            mySet.iR = mySet.iR + L_set;
                        }

                        _Count += Count1;

                        // The second, wrapped chunk is read only if no abort is pending.
                        if (Count2 > 0 && !this.BreakFlag)
                        {
                            readStream.Seek(index2, SeekOrigin.Begin);

                            if (Count >= 0)
                            {
                                readStream.Read(data, (int)(_Count * L_set), (int)(Count2 * L_set));
                            }
                            else
                            {
                                readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count2) * L_set),
                                    (int)(Count2 * L_set));
                            }

                            if (Count > 0)
                            {
                                mySet.iR = index2 + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count < 0)
                            {
                                mySet.iR = readStream.Length + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count == 0)
                            {
                                mySet.iR = index2 + L_set;
                            }

                            _Count += Count2;
                        }

                        #endregion
                    }

                    // Too few records, or a backward read past offset 0, moves the position.
                    if (_Count < Math.Abs(Count) || mySet.iR == (-L_set))
                    {//Если непрочитано необходимое число записей
                        // Wraps within the same file while it has an older part.
                        if (mySet.iW != readStream.Length && mySet.iR != mySet.iW)
                        {
                            if (Count > 0)
                            {
                                mySet.iR = 0;
                            }
                            else
                            {
                                mySet.iR = readStream.Length - L_set;
                            }
                        }
                        else
                        {
                            // Otherwise moves to the next or previous directory.
                            Dev_index += (Math.Abs(Count) / (Count));

                            if (Dev_index >= (0) && Dev_index < mySet.ParentPen.arD.Length)
                            {
                                // Going forward, the next file starts at its oldest record.
                                if (Count > 0)
                                {
                                    if (File.Exists(mySet.ParentPen.arD[Dev_index] + "\\" +
                                         mySet.ParentPen.Name + "\\" + mySet.Name + fileextTrend))
                                    {
                                        FileInfo FI = new FileInfo(mySet.ParentPen.arD[Dev_index] + "\\" +
                                            mySet.ParentPen.Name + "\\" + mySet.Name + fileextTrend);

                                        if (FI.Length != mySet.ar_iW[Dev_index])
                                        {
                                            mySet.iR = mySet.ar_iW[Dev_index];
                                        }
                                        else
                                        {
                                            mySet.iR = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Going backward, the previous file starts at its newest
                                    // record.
                                    mySet.iR = mySet.ar_iW[Dev_index] - L_set;
                                }

                                mySet.iD = Dev_index;
                            }
                            else
                            {
                                // There are no more directories.
                                mySet.iR = -1;
                                break;
                            }
                        }
                    }
                }

                readStream.Close();

                float Value1 = 0;

                long index;

                // For backward reads the filled records sit at the end of the buffer.
                if (Count >= 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Abs(Count) - _Count;
                }

                // Records are decoded oldest first; an abort stops the decoding early.
                for (int i = 1; i <= _Count; i++)
                {
                    if (this.BreakFlag)
                    {
                        break;    //Обрыв
                    }

                    // A date that cannot be built throws to the outer catch, which ends the call
                    // with false.
                    DateTime Date1 = new DateTime(2000 + data[(index + i - 1) * L_set],
                        data[(index + i - 1) * L_set + 1], data[(index + i - 1) * L_set + 2],
                        data[(index + i - 1) * L_set + 3], data[(index + i - 1) * L_set + 4],
                        data[(index + i - 1) * L_set + 5]);

                    // The trend value byte at offset 6.
                    byte Value2 = data[(index + i - 1) * L_set + 6];

                    // Nonzero gives true.
                    SetData sd1 = new SetData(Date1, Convert.ToBoolean(Value2));
                    ArDB.Add(sd1);
                }

                arDB = ArDB;
                return true;
            }
            catch (Exception eIndex)
            {
                // An exception closes the file and returns false with the records decoded so far.
                if (readStream != null)
                {
                    readStream.Close();
                }

                arDB = ArDB;
                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end GetBlock(Trend_Class...

        /// <returns>BreakFlag</returns>
        public bool GetBlock(Event_Class mySet, long Count, out ArrayList arDB)
        {
            // Reads event records from the position SetIndex(Event_Class) stored. It walks the
            // event's own directory list from SetInfo(Event_Class) over <directory>\<event>.evt
            // files with 7-byte records, and returns SetData items oldest first, following the
            // same forward, backward and wrap rules as GetBlock(Pen_Class).
            lock(this)//Потокозащищённость
            {
            ArrayList ArDB = new ArrayList();
            arDB = ArDB;

            FileStream readStream = null;

            try
            {
                // Starts in the directory that SetIndex stored on the event.
                long Dev_index = mySet.iD;
                long _Count = 0;
                byte[] data = new byte[(Math.Abs(Count) * L_set)];

                // Bounded by the event's own directory list.
                while (Dev_index >= (0) && Dev_index < mySet.arD.Length &&
                    _Count < Math.Abs(Count))
                {
                    if (this.BreakFlag || mySet.iR == -1)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        return true; //Обрыв
                    }

                    // The event file sits directly in the data directory.
                    String strFileName = mySet.arD[Dev_index] + "\\" + mySet.Name +
                        fileextEvent;

                    if (File.Exists(strFileName))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                        if (readStream == null)
                        {
                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // A read position past the file end fails the call.
                        if (mySet.iR > readStream.Length)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // The split offset of this event file, recomputed from the file when it is
                        // out of range.
                        mySet.iW = mySet.ar_iW[Dev_index];

                        if (mySet.iW < 0 || mySet.iW > readStream.Length)
                        {
                            long _index;

                            if (!GetIndex(readStream, L_set, out _index))
                            {
                                readStream.Close();
                                return false;
                            }

                            mySet.iW = _index;
                        }

                        #region Вычисление размера записей для чтения из нужного файла
                        // Count1, Count2 and index2 describe the direct part and the wrapped part
                        // of this read.
                        long Count1 = Math.Abs(Count) - _Count;

                        long Count2 = 0;
                        long index2 = 0;

                        // Forward reads: limited by the split before it, or running to the end and
                        // wrapping to offset 0 after it.
                        if (Count >= 0)
                        {
                            // A position before the split reads at most (iW − iR)/7 records.
                            if (mySet.iR < mySet.iW)
                            {
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > mySet.iW)
                                {
                                    Count1 = ((long)Math.Floor((decimal)
                                        (mySet.iW - mySet.iR)) / L_set);
                                }
                            }
                            else
                            {
                                // From at or after the split, the records up to the file end come
                                // first, then up to iW/7 records from offset 0.
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > readStream.Length)
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (readStream.Length - mySet.iR) / L_set);

                                    Count2 = Count - _Count - Count1;

                                    if ((Count2 * L_set) > mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(mySet.iW) / L_set);
                                    }
                                }
                            }

                            readStream.Seek(mySet.iR, SeekOrigin.Begin);
                        }
                        else
                        {
                            long index1;

                            // Backward before the split: the block ends at iR, inclusive.
                            if (mySet.iR < mySet.iW)
                            {
                                index1 = mySet.iR + ((Count + _Count + 1) * L_set);

                                // Wraps to the end of the file when the block would start below
                                // offset 0.
                                if (index1 < 0)
                                {
                                    index1 = 0;
                                    Count1 = ((long)Math.Floor((decimal)mySet.iR) / L_set) + 1;
                                    Count2 = Math.Abs(Count + _Count) - Count1;

                                    if ((readStream.Length - (Count2 * L_set)) < mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)
                                            (readStream.Length - mySet.iW) / L_set);
                                    }

                                    index2 = readStream.Length - (Count2 * L_set);
                                }
                            }
                            else
                            {
                                // Backward after the split never reads below iW.
                                if ((Count1 * L_set) > (mySet.iR - mySet.iW))
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (mySet.iR - mySet.iW) / L_set);
                                    index1 = mySet.iW;
                                }
                                else
                                {
                                    index1 = mySet.iR - (Count1 * L_set);
                                }
                            }

                            readStream.Seek(index1, SeekOrigin.Begin);
                        }
                        #endregion

                        #region Чтение из нужного файла

                        // Forward chunks append; backward chunks fill from the end of the buffer.
                        if (Count >= 0)
                        {
                            readStream.Read(data, (int)(_Count * L_set), (int)(Count1 * L_set));
                        }
                        else
                        {
                            readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count1) * L_set),
                                (int)(Count1 * L_set));
                        }

                        #endregion

                        #region Глобальные смещения

                        // Moves iR past the records read, in the direction of the read.
                        if (Count != 0)
                        {
                            mySet.iR += ((Count / Math.Abs(Count)) * Count1 * L_set);
                        }
                        else
                        {
                            mySet.iR = mySet.iR + L_set;
                        }

                        _Count += Count1;

                        // The wrapped chunk is read only if no abort is pending.
                        if (Count2 > 0 && !this.BreakFlag)
                        {
                            readStream.Seek(index2, SeekOrigin.Begin);

                            if (Count >= 0)
                            {
                                readStream.Read(data, (int)(_Count * L_set), (int)(Count2 * L_set));
                            }
                            else
                            {
                                readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count2) * L_set),
                                    (int)(Count2 * L_set));
                            }

                            if (Count > 0)
                            {
                                mySet.iR = index2 + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count < 0)
                            {
                                mySet.iR = readStream.Length + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count == 0)
                            {
                                mySet.iR = index2 + L_set;
                            }

                            _Count += Count2;
                        }

                        #endregion
                    }

                    // Fewer records than requested, or a backward run past offset 0.
                    if (_Count < Math.Abs(Count) || mySet.iR == (-L_set))
                    {//Если непрочитано необходимое число записей
                        // Wraps inside the file while it has an older part and the position is not
                        // at the split.
                        if (mySet.iW != readStream.Length && mySet.iR != mySet.iW)
                        {
                            if (Count > 0)
                            {
                                mySet.iR = 0;
                            }
                            else
                            {
                                mySet.iR = readStream.Length - L_set;
                            }
                        }
                        else
                        {
                            // Steps to the neighbouring event directory.
                            Dev_index += (Math.Abs(Count) / (Count));

                            if (Dev_index >= (0) && Dev_index < mySet.arD.Length)
                            {
                                // Going forward, the next directory starts at its oldest event
                                // record.
                                if (Count > 0)
                                {
                                    if (File.Exists(mySet.arD[Dev_index] + "\\" + mySet.Name +
                                        fileextEvent))
                                    {
                                        FileInfo FI = new FileInfo(mySet.arD[Dev_index] + "\\" + mySet.Name +
                                            fileextEvent);

                                        if (FI.Length != mySet.ar_iW[Dev_index])
                                        {
                                            mySet.iR = mySet.ar_iW[Dev_index];
                                        }
                                        else
                                        {
                                            mySet.iR = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Going backward, the previous directory starts at its newest
                                    // event record, iW − 7.
                                    mySet.iR = mySet.ar_iW[Dev_index] - L_set;
                                }

                                mySet.iD = Dev_index;
                            }
                            else
                            {
                                // The directories are exhausted.
                                mySet.iR = -1;
                                break;
                            }
                        }
                    }
                }

                readStream.Close();
                long index;

                // Offset, in records, of the first filled slot.
                if (Count >= 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Abs(Count) - _Count;
                }

                // Decodes the records oldest first.
                for (int i = 1; i <= _Count; i++)
                {
                    if (this.BreakFlag)
                    {
                        break;    //Обрыв
                    }

                    // A record time made from its six bytes; an impossible date ends the call
                    // through the outer catch.
                    DateTime Date1 = new DateTime(2000 + data[(index + i - 1) * L_set],
                        data[(index + i - 1) * L_set + 1], data[(index + i - 1) * L_set + 2],
                        data[(index + i - 1) * L_set + 3], data[(index + i - 1) * L_set + 4],
                        data[(index + i - 1) * L_set + 5]);

                    // The event's value byte at offset 6.
                    byte Value1 = data[(index + i - 1) * L_set + 6];

                    // Stored as a bool: nonzero gives true.
                    SetData sd1 = new SetData(Date1, Convert.ToBoolean(Value1));
                    ArDB.Add(sd1);
                }

                arDB = ArDB;
                return true;
            }
            catch (Exception eIndex)
            {
                // An exception closes the file and returns false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                arDB = ArDB;
                return false;
            }
            }//end lock(this)//Потокозащищённость
        }

        /// <returns>BreakFlag</returns>
        public bool GetBlock(Relay_Class mySet, long Count, out ArrayList arDB)
        {
            // Reads relay records from the position SetIndex(Relay_Class) stored, over
            // <directory>\<relay>.rel files with 7-byte records in the relay's own directory list.
            // It follows the same rules as the event reader and returns SetData items oldest
            // first.
            lock(this)//Потокозащищённость
            {
            ArrayList ArDB = new ArrayList();
            arDB = ArDB;

            FileStream readStream = null;

            try
            {
                // Starts in the directory stored on the relay.
                long Dev_index = mySet.iD;
                long _Count = 0;
                byte[] data = new byte[(Math.Abs(Count) * L_set)];

                // Bounded by the relay's own directory list.
                while (Dev_index >= (0) && Dev_index < mySet.arD.Length &&
                    _Count < Math.Abs(Count))
                {
                    if (this.BreakFlag || mySet.iR == -1)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        return true; //Обрыв
                    }

                    // The relay file path.
                    String strFileName = mySet.arD[Dev_index] + "\\" + mySet.Name +
                        fileextRele;

                    if (File.Exists(strFileName))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                        if (readStream == null)
                        {
                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // A position past the end fails the call.
                        if (mySet.iR > readStream.Length)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            arDB = ArDB;    //Обрыв
                            return false;
                        }

                        // The split offset of this relay file.
                        mySet.iW = mySet.ar_iW[Dev_index];

                        // Recomputed from the file when out of range.
                        if (mySet.iW < 0 || mySet.iW > readStream.Length)
                        {
                            long _index;

                            if (!GetIndex(readStream, L_set, out _index))
                            {
                                readStream.Close();
                                return false;
                            }

                            mySet.iW = _index;
                        }

                        #region Вычисление размера записей для чтения из нужного файла
                        // The number of records still wanted.
                        long Count1 = Math.Abs(Count) - _Count;

                        long Count2 = 0;
                        long index2 = 0;

                        // Forward reads, limited by the split or wrapping at the end of the file.
                        if (Count >= 0)
                        {
                            if (mySet.iR < mySet.iW)
                            {
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > mySet.iW)
                                {
                                    Count1 = ((long)Math.Floor((decimal)
                                        (mySet.iW - mySet.iR)) / L_set);
                                }
                            }
                            else
                            {
                                // The records to the file end come first, then the rest from
                                // offset 0, up to iW/7 records.
                                if ((mySet.iR + (((Count - 1) - _Count) * L_set)) > readStream.Length)
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (readStream.Length - mySet.iR) / L_set);

                                    Count2 = Count - _Count - Count1;

                                    if ((Count2 * L_set) > mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)(mySet.iW) / L_set);
                                    }
                                }
                            }

                            readStream.Seek(mySet.iR, SeekOrigin.Begin);
                        }
                        else
                        {
                            long index1;

                            // Backward before the split, ending at iR inclusive.
                            if (mySet.iR < mySet.iW)
                            {
                                index1 = mySet.iR + ((Count + _Count + 1) * L_set);

                                // Wraps to the end of the file below offset 0.
                                if (index1 < 0)
                                {
                                    index1 = 0;
                                    Count1 = ((long)Math.Floor((decimal)mySet.iR) / L_set) + 1;
                                    Count2 = Math.Abs(Count + _Count) - Count1;

                                    if ((readStream.Length - (Count2 * L_set)) < mySet.iW)
                                    {
                                        Count2 = (long)Math.Floor((decimal)
                                            (readStream.Length - mySet.iW) / L_set);
                                    }

                                    index2 = readStream.Length - (Count2 * L_set);
                                }
                            }
                            else
                            {
                                // Backward after the split, clamped at iW.
                                if ((Count1 * L_set) > (mySet.iR - mySet.iW))
                                {
                                    Count1 = (long)Math.Floor((decimal)
                                        (mySet.iR - mySet.iW) / L_set);
                                    index1 = mySet.iW;
                                }
                                else
                                {
                                    index1 = mySet.iR - (Count1 * L_set);
                                }
                            }

                            readStream.Seek(index1, SeekOrigin.Begin);
                        }
                        #endregion

                        #region Чтение из нужного файла

                        // Backward chunks are written from the end of the buffer.
                        if (Count >= 0)
                        {
                            readStream.Read(data, (int)(_Count * L_set), (int)(Count1 * L_set));
                        }
                        else
                        {
                            readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count1) * L_set),
                                (int)(Count1 * L_set));
                        }

                        #endregion

                        #region Глобальные смещения

                        // Advances iR by the records read.
                        if (Count != 0)
                        {
                            mySet.iR += ((Count / Math.Abs(Count)) * Count1 * L_set);
                        }
                        else
                        {
                            mySet.iR = mySet.iR + L_set;
                        }

                        _Count += Count1;

                        // Reads the wrapped part if no abort is pending.
                        if (Count2 > 0 && !this.BreakFlag)
                        {
                            readStream.Seek(index2, SeekOrigin.Begin);

                            if (Count >= 0)
                            {
                                readStream.Read(data, (int)(_Count * L_set), (int)(Count2 * L_set));
                            }
                            else
                            {
                                readStream.Read(data, (int)((Math.Abs(Count) - _Count - Count2) * L_set),
                                    (int)(Count2 * L_set));
                            }

                            if (Count > 0)
                            {
                                mySet.iR = index2 + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count < 0)
                            {
                                mySet.iR = readStream.Length + ((Count / Math.Abs(Count)) * Count2 * L_set);
                            }

                            if (Count == 0)
                            {
                                mySet.iR = index2 + L_set;
                            }

                            _Count += Count2;
                        }

                        #endregion
                    }

                    // Not enough records yet, or a backward run past offset 0.
                    if (_Count < Math.Abs(Count) || mySet.iR == (-L_set))
                    {//Если непрочитано необходимое число записей
                        // Wraps in the same file when it has an older part.
                        if (mySet.iW != readStream.Length && mySet.iR != mySet.iW)
                        {
                            if (Count > 0)
                            {
                                mySet.iR = 0;
                            }
                            else
                            {
                                mySet.iR = readStream.Length - L_set;
                            }
                        }
                        else
                        {
                            // Moves to the neighbouring relay directory.
                            Dev_index += (Math.Abs(Count) / (Count));

                            if (Dev_index >= (0) && Dev_index < mySet.arD.Length)
                            {
                                // Going forward, the next directory starts at its oldest record.
                                if (Count > 0)
                                {
                                    if (File.Exists(mySet.arD[Dev_index] + "\\" + mySet.Name +
                                        fileextRele))
                                    {
                                        FileInfo FI = new FileInfo(mySet.arD[Dev_index] + "\\" + mySet.Name +
                                            fileextRele);

                                        if (FI.Length != mySet.ar_iW[Dev_index])
                                        {
                                            mySet.iR = mySet.ar_iW[Dev_index];
                                        }
                                        else
                                        {
                                            mySet.iR = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Going backward, the previous directory starts at its newest
                                    // record.
                                    mySet.iR = mySet.ar_iW[Dev_index] - L_set;
                                }

                                mySet.iD = Dev_index;
                            }
                            else
                            {
                                // No directories remain.
                                mySet.iR = -1;
                                break;
                            }
                        }
                    }
                }

                readStream.Close();
                long index;

                // Backward results sit at the end of the buffer.
                if (Count >= 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Abs(Count) - _Count;
                }

                // Decodes the records in ascending time order.
                for (int i = 1; i <= _Count; i++)
                {
                    if (this.BreakFlag)
                    {
                        break;    //Обрыв
                    }

                    // Six time bytes; year 2000 plus the first byte.
                    DateTime Date1 = new DateTime(2000 + data[(index + i - 1) * L_set],
                        data[(index + i - 1) * L_set + 1], data[(index + i - 1) * L_set + 2],
                        data[(index + i - 1) * L_set + 3], data[(index + i - 1) * L_set + 4],
                        data[(index + i - 1) * L_set + 5]);

                    // The relay value byte at offset 6.
                    byte Value1 = data[(index + i - 1) * L_set + 6];

                    // Any nonzero byte becomes true.
                    SetData sd1 = new SetData(Date1, Convert.ToBoolean(Value1));
                    ArDB.Add(sd1);
                }

                arDB = ArDB;
                return true;
            }
            catch (Exception eIndex)
            {
                // An exception closes the file and returns false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                arDB = ArDB;
                return false;
            }
            }//end lock(this)//Потокозащищённость
        }

        /// <returns>strRazm</returns>
        public bool ReadSets(FileStream readStream, String sName, out String strRazm)
        {
            // Looks up one entry in a pen.txt text file. The file is read as two-line blocks: a
            // header line that starts with the braced name, then its value line, whose trimmed
            // text is returned. For example, the lines {P1} and " X " give X. Returns false when
            // the name is absent or reading fails. After the null check, every path closes the
            // reader, which also closes the stream.
            lock(this)//Потокозащищённость
            {
            strRazm = "";

            // A null stream returns false without creating a reader.
            if (readStream == null)
            {
                return false;
            }

            StreamReader sr = new StreamReader(readStream);

            try
            {
                String str;

                // Reads headers until a match is found or the file ends.
                while ((str = sr.ReadLine()) != null)
                {
                    // An abort closes the reader and returns true.
                    if (this.BreakFlag)
                    {
                        sr.Close();
                        return this.BreakFlag;  //Обрыв
                    }

                    // IndexOf(...) == 0 means the line starts with the braced name.
                    if (str.IndexOf("{" + sName + "}") == 0)
                    {
                        str = sr.ReadLine();
                        break;
                    }

                    // On a non-match the value line is skipped, so the next ReadLine lands on the
                    // next header.
                    sr.ReadLine();
                }

                // On a match, str now holds the value line.
                if (str != null)
                {
                    strRazm = str.Trim();
                }

                if (sr != null)
                {
                    sr.Close();
                }

                // str is null only when the file ended without a match, or when the matching
                // header was its last line.
                return (str == null) ? false : true;
            }
            catch (Exception eEx)
            {
                // Any read error closes the reader and returns false.
                if (sr != null)
                {
                    sr.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end ReadSets(FileStream...

        /// <returns>Value,Gister,Type,Major,TimeOut</returns>
        public bool ReadSets(FileStream readStream, String sName, String sParentName,
            out float Value, out float Gister, out byte Type, out byte Major, out int TimeOut)
        {
            // Reads one Ust_Class entry from a ust.txt file made of six-line blocks. Each block
            // holds a {parent|name} header; Value, Gister and TimeOut each written as twelve
            // decimal digits, three per byte; and Type and Major as hexadecimal bytes. The outputs
            // stay 0 when the entry is missing.
            lock(this)//Потокозащищённость
            {
            Value = 0;
            Gister = 0;
            Type = 0;
            Major = 0;
            TimeOut = 0;

            // A null stream returns false with all outputs at 0.
            if (readStream == null)
            {
                return false;
            }

            // Closing this reader also closes readStream.
            StreamReader sr = new StreamReader(readStream);

            try
            {
                String str;

                // Scans header lines, each followed by five data lines.
                while ((str = sr.ReadLine()) != null)
                {
                    if (this.BreakFlag)
                    {
                        sr.Close();
                        return this.BreakFlag;  //Обрыв
                    }

                    // The header must start with the pen name, a bar and the ust name, for example
                    // {P1|U1}.
                    if (str.IndexOf("{" + sParentName + "|" + sName + "}") == 0)
                    {
                        #region Value исторического ключа
                        str = sr.ReadLine();
                        String str2;
                        // Four bytes, reused for each numeric field.
                        byte[] B = new byte[4];

                        for (int i = 0; i < B.Length; i++)
                        {
                            if (this.BreakFlag)
                            {
                                sr.Close();
                                readStream.Close();
                                return this.BreakFlag;  //Обрыв
                            }

                            // Each group of three digits is one byte: 000000128063 gives the bytes
                            // 0, 0, 128, 63, which as a float on a little-endian machine is 1.0. A
                            // line shorter than twelve characters makes Substring throw, and the
                            // call returns false.
                            str2 = str.Substring(i * 3, 3);
                            B[i] = Convert.ToByte(str2);
                        }

                        // fixed pins the array, and the float is read from its four bytes in
                        // machine byte order.
                        unsafe
                        {
                            fixed (byte *pb = &B[0])
                            {
                                float *pf = (float *)pb;
                                Value = *pf;
                            }
                        }
                        #endregion

                        #region Value гистерезиса
                        // The Gister line uses the same twelve-digit form.
                        str = sr.ReadLine();

                        for (int i = 0; i < B.Length; i++)
                        {
                            if (this.BreakFlag)
                            {
                                sr.Close();
                                readStream.Close();
                                return this.BreakFlag;  //Обрыв
                            }

                            str2 = str.Substring(i * 3, 3);
                            B[i] = Convert.ToByte(str2);
                        }

                        unsafe
                        {
                            fixed (byte *pb = &B[0])
                            {
                                float *pf = (float *)pb;
                                Gister = *pf;
                            }
                        }
                        #endregion

                        #region Type
                        // Type and Major are single hexadecimal bytes, so a line of 1F gives 31;
                        // spaces around the text are trimmed first.
                        str = sr.ReadLine();
                        str = str.Trim();
                        Type = Convert.ToByte(str, 16);
                        #endregion

                        #region Major
                        str = sr.ReadLine();
                        str = str.Trim();
                        Major = Convert.ToByte(str, 16);
                        #endregion

                        #region TimeOut
                        // The TimeOut line uses the twelve-digit form too, read as an int.
                        str = sr.ReadLine();

                        for (int i = 0; i < B.Length; i++)
                        {
                            if (this.BreakFlag)
                            {
                                sr.Close();
                                readStream.Close();
                                return this.BreakFlag;  //Обрыв
                            }

                            str2 = str.Substring(i * 3, 3);
                            B[i] = Convert.ToByte(str2);
                        }

                        unsafe
                        {
                            fixed (byte *pb = &B[0])
                            {
                                int *pf = (int *)pb;
                                TimeOut = *pf;
                                // This break leaves the outer while loop, so str is not null and
                                // the method returns true.
                                break;
                            }
                        }
                        #endregion
                    }

                    // A non-matching block is skipped by reading its five remaining lines.
                    for (int i = 1; i <= 5; i++)
                    {
                        sr.ReadLine();
                    }
                }

                if (sr != null)
                {
                    sr.Close();
                }

                // false when the file ended without a match.
                return (str == null) ? false : true;
            }
            catch (Exception eEx)
            {
                // A parse or read error closes the reader and returns false.
                if (sr != null)
                {
                    sr.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end ReadSets(FileStream...

        /// <returns>Value,Type</returns>
        public bool ReadSets(FileStream readStream, String sName, String sParentName,
            out float Value, out byte Type, out int TimeTrend)
        {
            // Reads one Trend_Class entry from trend.txt. Its blocks have four lines: the
            // {parent|name} header, Value as twelve digits decoded to a float, Type as a
            // hexadecimal byte, and TimeTrend as twelve digits decoded to an int.
            lock(this)//Потокозащищённость
            {
            // All outputs stay 0 if the entry is not found.
            Value = 0;
            Type = 0;
            TimeTrend = 0;

            if (readStream == null)
            {
                return false;
            }

            // Closing the reader also closes the stream.
            StreamReader sr = new StreamReader(readStream);

            try
            {
                String str;

                while ((str = sr.ReadLine()) != null)
                {
                    if (this.BreakFlag)
                    {
                        sr.Close();
                        return this.BreakFlag;  //Обрыв
                    }

                    // The header has the form {pen|trend}.
                    if (str.IndexOf("{" + sParentName + "|" + sName + "}") == 0)
                    {
                        #region Value исторического ключа
                        // The Value line: four groups of three decimal digits.
                        str = sr.ReadLine();
                        String str2;
                        byte[] B = new byte[4];

                        for (int i = 0; i < B.Length; i++)
                        {
                            if (this.BreakFlag)
                            {
                                sr.Close();
                                readStream.Close();
                                return this.BreakFlag;  //Обрыв
                            }

                            // Each three-digit group becomes one byte; a non-number throws, and
                            // the call returns false.
                            str2 = str.Substring(i * 3, 3);
                            B[i] = Convert.ToByte(str2);
                        }

                        // The four bytes are read as a float in machine byte order.
                        unsafe
                        {
                            fixed (byte *pb = &B[0])
                            {
                                float *pf = (float *)pb;
                                Value = *pf;
                            }
                        }
                        #endregion

                        #region Type
                        // Type is a hexadecimal byte on its own line.
                        str = sr.ReadLine();
                        str = str.Trim();
                        Type = Convert.ToByte(str, 16);
                        #endregion

                        #region TimeTrend
                        // TimeTrend uses the twelve-digit form.
                        str = sr.ReadLine();

                        for (int i = 0; i < B.Length; i++)
                        {
                            if (this.BreakFlag)
                            {
                                sr.Close();
                                readStream.Close();
                                return this.BreakFlag;  //Обрыв
                            }

                            str2 = str.Substring(i * 3, 3);
                            B[i] = Convert.ToByte(str2);
                        }

                        unsafe
                        {
                            fixed (byte *pb = &B[0])
                            {
                                // The four bytes are read as an int.
                                int *pf = (int *)pb;
                                TimeTrend = *pf;
                                // This break ends the outer loop with str still set, so the method
                                // returns true.
                                break;
                            }
                        }
                        #endregion
                    }

                    // A non-matching header is followed by three more lines, which are skipped
                    // here.
                    for (int i = 1; i <= 3; i++)
                    {
                        sr.ReadLine();
                    }
                }

                if (sr != null)
                {
                    sr.Close();
                }

                // false when the file ended without a match.
                return (str == null) ? false : true;
            }
            catch (Exception eEx)
            {
                if (sr != null)
                {
                    sr.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end ReadSets(FileStream...

        /// <returns>PD</returns>
        public bool Search(Pen_Class myPen, DateTime DT_start, DateTime DT_finish,
            double Value_start, double Value_finish, byte Err, bool Next, out DB.PenData PD)
        {
            // Scans a pen's records in time order for the next one whose value lies in
            // [Value_start, Value_finish] and whose error byte suits Err, and returns it in PD.
            // With Next false, the scan start (iDS, iS) is found from DT_start and the expected
            // scan size is computed for progress. With Next true, the scan resumes after the
            // previous hit, because iS has already moved past it. Progress from 0 to 100 goes to
            // ParentDevice.CopyValue, and 100 also marks an end without a hit.
            lock(this)//Потокозащищённость
            {

            FileStream readStream = null;

            // A new search resets progress and the record counter.
            if (!Next)
            {
                myPen.ParentDevice.CopyValue = 0;
                SearchCount = 0;
            }

            // PD starts with the MinValue time and value, so a failed search returns a
            // recognisable empty result.
            PD = new PenData(DateTime.MinValue, double.MinValue, 0);

            // Err chooses the kind of record: 0 for records whose error byte is 0, 1 for a nonzero
            // error byte other than 0xbe and 0xbf; any other value fails at once.
            if (Err > 1)
            {
                return false;
            }

            try
            {
                String strFileName;
                bool flag;
                long vp1, vp2;
                byte[] data;

                if (!Next)
                {
                    #region Установка начального индекса поисковой операции

                    vp1 = -1;
                    vp2 = -1;
                    long iDS1 = (-1);
                    long iDS2 = (-1);

                    // A start time after the pen's first record is looked up with GetIndex type 1,
                    // which gives the first record at or after DT_start, in the directory whose
                    // range contains it.
                    if (DT_start != DateTime.MinValue && DT_start > myPen.StartTime)
                    {
                        int i = 0;

                        for (; i < myPen.arD.Length; i++)
                        {
                            if (DT_start >= myPen.arDT1[i] && DT_start <= myPen.arDT2[i])
                            {
                                strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                if (File.Exists(strFileName))
                                {
                                    readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                                    // On success the stream is closed, and the directory index and
                                    // offset become the scan start.
                                    if (GetIndex(readStream, DT_start, 1, myPen.ar_iW[i], L_pen, out vp1))
                                    {
                                        readStream.Close();
                                        iDS1 = i;
                                        break;
                                    }

                                    if (readStream != null)
                                    {
                                        readStream.Close();
                                    }
                                }
                            }
                        }

                        // No directory contains DT_start, or no lookup succeeded: the search ends
                        // with progress at 100.
                        if (i >= myPen.arD.Length)
                        {
                            myPen.ParentDevice.CopyValue = 100;
                            return false;
                        }
                    }
                    else
                    {
                        // Without a usable start time, the scan starts at the oldest record of the
                        // first directory that has a pen file: the split offset when the file has
                        // an older part, otherwise 0.
                        for (int i = 0; i < myPen.ar_iW.Length; i++)
                        {
                            if (myPen.ar_iW[i] != -1)
                            {
                                strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                if (File.Exists(strFileName))
                                {
                                    FileInfo FI = new FileInfo(strFileName);

                                    if (myPen.ar_iW[i] != FI.Length)
                                    {
                                        vp1 = myPen.ar_iW[i];
                                    }
                                    else
                                    {
                                        vp1 = 0;
                                    }

                                    iDS1 = i;
                                    break;
                                }
                            }
                        }
                    }

                    // The end point (vp2, iDS2) is worked out the same way and serves only to size
                    // the progress; the scan loop stops at the end of the last directory.
                    if (DT_finish == DateTime.MinValue || DT_finish >= myPen.EndTime)
                    {
                        for (int i = myPen.ar_iW.Length - 1; i >= 0; i--)
                        {
                            if (myPen.ar_iW[i] != -1)
                            {
                                strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                if (File.Exists(strFileName))
                                {
                                    FileInfo FI = new FileInfo(strFileName);

                                    if (myPen.ar_iW[i] != FI.Length)
                                    {
                                        vp2 = myPen.ar_iW[i];
                                    }
                                    else
                                    {
                                        vp2 = 0;
                                    }

                                    iDS2 = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        int i = 0;

                        for (; i < myPen.arD.Length; i++)
                        {
                            if (DT_finish >= myPen.arDT1[i] && DT_finish <= myPen.arDT2[i])
                            {
                                strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                if (File.Exists(strFileName))
                                {
                                    readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                                    // GetIndex type -1 gives the last record at or before
                                    // DT_finish; adding one record length makes vp2 an exclusive
                                    // end.
                                    if (GetIndex(readStream, DT_finish, -1, myPen.ar_iW[i], L_pen, out
                                        vp2))
                                    {
                                        readStream.Close();
                                        vp2 += L_pen;
                                        iDS2 = i;
                                        break;
                                    }

                                    if (readStream != null)
                                    {
                                        readStream.Close();
                                    }
                                }
                            }
                        }

                        // No directory contains DT_finish: the search ends with progress at 100.
                        if (i >= myPen.arD.Length)
                        {
                            myPen.ParentDevice.CopyValue = 100;
                            return false;
                        }
                    }

                    SearchSize = 0;

                    // A search over the whole time span uses PointCount, the record total from
                    // SetInfo: 1000 records give 15000 bytes.
                    if ((DT_start == DateTime.MinValue || DT_start >= myPen.StartTime) &&
                        (DT_finish == DateTime.MinValue || DT_finish <= myPen.EndTime))
                    {//Если поиск по всем данным
                        SearchSize = myPen.PointCount * L_pen;
                    }
                    else if (iDS1 == iDS2)
                    {//Запись в одном файле
                        // Both ends in one file: a plain difference, or, when the start lies after
                        // the end in the circular file, the bytes from vp1 to the file end plus
                        // those from 0 to vp2.
                        if (vp1 <= vp2)
                        {
                            SearchSize = vp2 - vp1;
                        }
                        else
                        {
                            strFileName = myPen.arD[iDS1] + "\\" + myPen.Name + fileextPen;

                            if (File.Exists(strFileName))
                            {
                                FileInfo FI = new FileInfo(strFileName);
                                SearchSize = (FI.Length - vp1) + vp2;
                            }
                        }
                    }
                    else
                    {//Запись в двух файлах
                        SearchSize = 0;

                        // Across several files: the first counts from vp1 to its split offset,
                        // wrapping through the file end if needed. The last counts from its split
                        // to vp2, and files in between count their full length.
                        for (long i = iDS1; i <= iDS2; i++)
                        {
                            if (i == iDS1)
                            {
                                if (vp1 < myPen.ar_iW[i])
                                {
                                    SearchSize += myPen.ar_iW[i] - vp1;
                                }
                                else
                                {
                                    strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                    if (File.Exists(strFileName))
                                    {
                                        FileInfo FI = new FileInfo(strFileName);
                                        SearchSize += (FI.Length - vp1) + myPen.ar_iW[i];
                                    }
                                }
                            }

                            if (i == iDS2)
                            {
                                if (vp2 > myPen.ar_iW[i])
                                {
                                    SearchSize += vp2 - myPen.ar_iW[i];
                                }
                                else
                                {
                                    strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                    if (File.Exists(strFileName))
                                    {
                                        FileInfo FI = new FileInfo(strFileName);
                                        SearchSize += (FI.Length - myPen.ar_iW[i]) + vp2;
                                    }
                                }
                            }

                            if (i != iDS1 && i != iDS2)
                            {
                                strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                                if (File.Exists(strFileName))
                                {
                                    FileInfo FI = new FileInfo(strFileName);
                                    SearchSize += FI.Length;
                                }
                            }
                        }
                    }

                    // The scan position is kept on the pen (directory iDS, offset iS), so later
                    // calls with Next true pick it up.
                    myPen.iDS = iDS1;
                    myPen.iS = vp1;
                    #endregion
                }

                // double.MinValue as the upper limit means no upper limit.
                if (Value_finish == double.MinValue)
                {
                    Value_finish = double.MaxValue;
                }

                flag = false;
                // для отсоединения поиска 
                if (BreakFlag)
                {
                    // An abort before scanning returns the flag, true, with PD still empty.
                    return this.BreakFlag;
                }
                DateTime DTmin;
                double Value;
                byte Err1;

                // A buffer for one 15-byte record.
                data = new byte[L_pen];

                // The outer loop walks directories; the inner loop walks the records of one file
                // from iS until the split offset is reached again.
                while (!flag)
                {
                    // An iDS past the directory list throws here, and the catch returns false.
                    strFileName = myPen.arD[myPen.iDS] + "\\" + myPen.Name + fileextPen;

                    if (!File.Exists(strFileName))
                    {
                        break;
                    }

                    readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                    readStream.Seek(myPen.iS, SeekOrigin.Begin);

                    while (!flag)
                    {
                        if (this.BreakFlag)
                        {
                            readStream.Close();
                            return this.BreakFlag;    //Обрыв
                        }

                        // One record per pass, decoded like GetBlock's: six time bytes, a float at
                        // offset 6, the error byte at 14.
                        readStream.Read(data, 0, data.Length);

                        DTmin = new DateTime(2000 + data[0],
                            data[1], data[2], data[3], data[4], data[5]);

                        unsafe
                        {
                            fixed (byte *pd = &data[6])
                            {
                                float *pf = (float *)pd;
                                Value = *pf;
                            }
                        }

                        // The value has to lie within the inclusive range.
                        if (Value >= Value_start && Value <= Value_finish)
                        {
                            Err1 = data[14];

                            // With Err 0, only records whose error byte is 0 match; with Err 1,
                            // any nonzero error byte matches except 0xbe and 0xbf.
                            if ((Err1 == Err && Err == 0) || ((Err1 > 0) && Err == 1 && (Err1 != (0xbe)) && (Err1 != (0xbf))))
                            {
                                PD.DT = DTmin;
                                PD.Value = Value;
                                PD.Error = Err1;
                                flag = true;
                            }
                        }

                        #region Процесс выполнения операции
                        SearchCount++;

                        if (SearchSize != 0)
                        {
                            // Progress is 100·records·15/SearchSize in integer arithmetic before
                            // rounding: 250 records in a 15000-byte search give 25.
                            myPen.ParentDevice.CopyValue = (byte)(Math.Round((double)
                                ((100 * SearchCount * L_pen) / SearchSize)));
                        }
                        #endregion

                        // iS moves past the record just checked, so after a hit it already points
                        // at the following record for the next call.
                        myPen.iS += L_pen;

                        // In a file with an older part, reaching the end wraps to offset 0 to
                        // continue with the newer records.
                        if (myPen.ar_iW[myPen.iDS] != readStream.Length
                            && myPen.iS == readStream.Length)
                        {
                            myPen.iS = 0;
                        }

                        // Reaching the split offset means the newest record of this file has been
                        // checked.
                        if (myPen.iS == myPen.ar_iW[myPen.iDS])
                        {
                            break;
                        }
                    }

                    readStream.Close();

                    // No hit in this file: move to the next directory and start at its oldest
                    // record.
                    if (!flag)
                    {
                        // After the last directory the scan ends without a hit.
                        if ((myPen.iDS + 1) >= myPen.arD.Length)
                        {
                            break;
                        }

                        myPen.iDS++;

                        if (File.Exists(myPen.arD[myPen.iDS] + "\\" + myPen.Name + fileextPen))
                        {
                            FileInfo FI = new FileInfo(myPen.arD[myPen.iDS] + "\\" + myPen.Name + fileextPen);

                            if (FI.Length != myPen.ar_iW[myPen.iDS])
                            {
                                myPen.iS = myPen.ar_iW[myPen.iDS];
                            }
                            else
                            {
                                myPen.iS = 0;
                            }
                        }
                    }
                }

                // The search ran out of records, so progress is set to complete.
                if (!flag)
                {
                    myPen.ParentDevice.CopyValue = 100;
                }

                return flag;
            }
            catch (Exception eSearch)
            {
                // An exception closes the file and returns false; PD keeps its empty values.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end Search(Pen_Class...

        /// <returns>Size</returns>
        public bool GetSize(out long Size)
        {
            // Totals the sizes of the files in the DB folder and in its direct subdirectories;
            // files in deeper folders are not counted. A missing folder gives 0 and true, and an
            // access error gives false with the partial sum.
            lock(this)//Потокозащищённость
            {
            Size = 0;

            try
            {
                // Name is the DB folder set by AddArhive.
                String strDir = Name;
                DirectoryInfo dir = new DirectoryInfo(strDir);

                if (!dir.Exists)
                {
                    return true;
                }

                // Files at the top level of the folder.
                FileInfo[] File = dir.GetFiles();

                for (int i = 0; i < File.Length; i++)
                {
                    Size += File[i].Length;
                }

                // One level of subdirectories is added; their own subfolders are not.
                DirectoryInfo[] SubDir = dir.GetDirectories();

                foreach (DirectoryInfo info in SubDir)
                {
                    File = info.GetFiles();

                    for (int i = 0; i < File.Length; i++)
                    {
                        Size += File[i].Length;
                    }
                }

                return true;
            }
            catch (Exception eSize)
            {
                return false;
            }
            }//end lock (this)
        }//end GetSize(out...

        /// <returns>Size</returns>
        public bool GetSize(String sName, bool Old, out long Size)
        {
            // Gives the same total for any folder given by path, again one subdirectory level
            // deep, with 0 and true for a missing folder.
            lock(this)//Потокозащищённость
            {
            Size = 0;

            try
            {
                String strDir;

                if (Old)
                {
                    strDir = sName;
                }
                else
                {
                    strDir = sName;
                }

                DirectoryInfo dir = new DirectoryInfo(strDir);

                if (!dir.Exists)
                {
                    return true;
                }

                FileInfo[] File = dir.GetFiles();

                for (int i = 0; i < File.Length; i++)
                {
                    Size += File[i].Length;
                }

                // Only the direct subdirectories are added.
                DirectoryInfo[] SubDir = dir.GetDirectories();

                foreach (DirectoryInfo info in SubDir)
                {
                    File = info.GetFiles();

                    for (int i = 0; i < File.Length; i++)
                    {
                        Size += File[i].Length;
                    }
                }

                return true;
            }
            catch (Exception eSize)
            {
                // A failure returns false with whatever was summed so far.
                return false;
            }
            }//end lock (this)
        }//end GetSize(String...

        /// <returns>StartT,EndT</returns>
        public bool GetPenDataTime(Pen_Class myPen, out DateTime StartT,
            out DateTime EndT)
        {
            // Finds the first and last record times of a pen. It places the pen at the earliest
            // possible time with type 1 and reads one record, then at the latest possible time
            // with type -1 and reads one more. It moves the pen's read position as a side effect,
            // always returns true, and leaves MinValue in each output for which no record was
            // read.
            ArrayList ArPD = new ArrayList();
            StartT = DateTime.MinValue;
            EndT = DateTime.MinValue;

            // With DateTime.MinValue and type 1, SetIndex lands on the oldest record of the
            // earliest directory.
            SetIndex(myPen, DateTime.MinValue, 1);
            GetBlock(myPen, 1, out ArPD);

            // GetBlock reads one record forward from there; an empty result leaves StartT at
            // MinValue.
            if (ArPD.Count > 0)
            {
                StartT = ((PenData)ArPD[0]).DT;
            }

            ArPD.Clear();

            // With DateTime.MaxValue and type -1, SetIndex lands on the newest record of the
            // latest directory.
            SetIndex(myPen, DateTime.MaxValue, -1);
            GetBlock(myPen, 1, out ArPD);

            if (ArPD.Count > 0)
            {
                EndT = ((PenData)ArPD[0]).DT;
            }

            // The result of both lookups is reported only through the outputs.
            return true;
        }

        /// <returns>myPen</returns>
        public bool SetInfo(Pen_Class myPen)
        {
            // Builds a pen's per-directory index. For each directory in arD it finds the split
            // offset of the pen file and the oldest and newest record times. It sorts the usable
            // directories by oldest time into myPen.arD, arDT1, arDT2 and ar_iW, and sets
            // StartTime, EndTime and PointCount. It then loads the pen's text settings and the
            // split offsets of every Ust and Trend file, so its Ust and Trend items must already
            // be on the pen.
            lock(this)//Потокозащищённость
            {
            DateTime StartTime = DateTime.MinValue;
            DateTime EndTime = DateTime.MinValue;
            long PointCount = 0;

            FileStream readStream = null;

            try
            {
                // The DB folder from AddArhive must still exist.
                if (!Directory.Exists(Name))
                {
                    return false;
                }

                // arD comes from AddArhive; an empty list gives false.
                if (this.arD.Length == 0)
                {
                    return false;
                }
                #region Формирование архива парциальных архивов

                long _index;
                long n = 0;
                DateTime DT;
                DateTime DT2 = DateTime.MinValue;
                bool f;
                // Dw, Dmin and Dmax hold the split offset and the oldest and newest times of each
                // directory in arD's order.
                long[] Dw = new long[this.arD.Length];
                DateTime[] Dmin = new DateTime[this.arD.Length];
                DateTime[] Dmax = new DateTime[this.arD.Length];
                DateTime DTR = DateTime.MinValue;
                String strFile;
                int Count1 = 0;

                for (int i = 0; i < this.arD.Length; i++)
                {
                    // Directories without a usable file keep Dw at -1 and are dropped during
                    // sorting.
                    Dw[i] = (-1);
                    Dmin[i] = DateTime.MinValue;
                    Dmax[i] = DateTime.MinValue;

                    #region Открытие имени i-го файла
                    strFile = this.arD[i] + "\\" + myPen.Name + fileextPen;

                    if (!File.Exists(strFile))
                    {
                        continue;
                    }
                    #endregion

                    #region Открытие архива
                    readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                    // A file shorter than one 15-byte record holds no record.
                    if (readStream == null || readStream.Length < L_pen)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        continue;
                    }
                    #endregion

                    #region Чтение его индекса
                    // A file whose split cannot be found, for example because a probed record is
                    // unreadable, is skipped.
                    if (!GetIndex(readStream, L_pen, out _index))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        continue;
                    }
                    #endregion

                    #region Чтение минимального для него времени
                    // The pen's iW serves as scratch space for the split offset of the file being
                    // read.
                    myPen.iW = _index;

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    long n1, n2;

                    // A split equal to the length means the file is one rising run: the oldest
                    // record is at 0 and the newest in the last record. Otherwise the oldest
                    // record is at the split and the newest just before it. Example: length 150
                    // and split 60 give the oldest at 60 and the newest at 45.
                    if (myPen.iW == readStream.Length || myPen.iW == readStream.Length)
                    {
                        n1 = 0;
                        n2 = readStream.Length - L_pen;
                    }
                    else
                    {
                        n1 = myPen.iW;
                        n2 = myPen.iW - L_pen;
                    }

                    // Both end records must be readable for the directory to count.
                    f = GetDT(readStream, n1, out DT);

                    if (f)
                    {
                        f = GetDT(readStream, n2, out DTR);
                    }

                    if (f)
                    {
                        // PointCount adds the file's whole records, including any older part: 150
                        // bytes count as 10.
                        n = (long)Math.Floor((decimal)(readStream.Length) / L_pen);
                    }

                    if (f)
                    {
                        // StartTime keeps the earliest oldest-record time over all files, and
                        // EndTime the latest newest-record time.
                        if (StartTime == DateTime.MinValue || StartTime > DT)
                        {
                            StartTime = DT;
                        }

                        if (EndTime == DateTime.MinValue || EndTime < DTR)
                        {
                            EndTime = DTR;
                        }

                        PointCount += n;

                        Dw[i] = _index;
                        Dmin[i] = DT;
                        Dmax[i] = DTR;
                        Count1++;
                    }

                    #endregion

                    if (readStream != null)
                    {
                        readStream.Close();
                    }
                }

                #region Сортировка по возрастанию
                // Selection sort by earliest time. mAR1 holds the start times still to be placed,
                // mAR2 all start times by directory position, and mAR3 receives directory
                // positions in ascending time order. IndexOf gives the first directory that has
                // the chosen time.
                ArrayList mAR1 = new ArrayList();
                ArrayList mAR2 = new ArrayList();
                ArrayList mAR3 = new ArrayList();

                for (int i = 0; i < this.arD.Length; i++)
                {
                    if (Dw[i] != -1)
                    {
                        mAR1.Add(Dmin[i]);
                    }

                    mAR2.Add(Dmin[i]);
                }

                _index = 0;

                while (mAR1.Count > 0)
                {
                    DateTime mDMin = DateTime.MaxValue;

                    for (int i = 0; i < mAR1.Count; i++)
                    {
                        if ((DateTime)mAR1[i] < mDMin)
                        {
                            mDMin = (DateTime)mAR1[i];
                        }
                    }

                    mAR3.Add(mAR2.IndexOf(mDMin));
                    _index++;

                    // ArrayList.Remove takes out only the first equal value, so each pass places
                    // one directory.
                    mAR1.Remove(mDMin);
                }

                mAR1.Clear();
                mAR1.TrimToSize();
                mAR2.Clear();
                mAR2.TrimToSize();
                #endregion

                #region Формирование итогового архива
                // The pen's arrays are rebuilt with only the sorted, usable directories. Index j
                // means the same directory in all four arrays and in the Ust and Trend ar_iW
                // arrays built below.
                myPen.arD = new String[mAR3.Count];
                myPen.arDT1 = new DateTime[mAR3.Count];
                myPen.arDT2 = new DateTime[mAR3.Count];
                myPen.ar_iW = new long[mAR3.Count];

                for (int i = 0; i < mAR3.Count; i++)
                {
                    myPen.arD[i] = arD[(int)mAR3[i]];
                    myPen.arDT1[i] = Dmin[(int)mAR3[i]];
                    myPen.arDT2[i] = Dmax[(int)mAR3[i]];
                    myPen.ar_iW[i] = Dw[(int)mAR3[i]];
                }

                // The time span and record total over all of the pen's files.
                myPen.StartTime = StartTime;
                myPen.EndTime = EndTime;
                myPen.PointCount = PointCount;
                #endregion
                #endregion

                #region Получение аргумента канала

                // The pen's text value is searched from the newest directory backward, so the
                // latest pen.txt that names the pen wins.
                for (int i = myPen.arD.Length - 1; i >= 0; i--)
                {
                    if (File.Exists(myPen.arD[i] + "\\" + filenamePen))
                    {
                        readStream = new FileStream(myPen.arD[i] + "\\" +
                            filenamePen, FileMode.Open, FileAccess.Read);

                        String strRazm;

                        // ReadSets closes the stream through its reader; the Close here runs on an
                        // already closed stream.
                        if (ReadSets(readStream, myPen.Name, out strRazm))
                        {
                            myPen.StrRazm = strRazm;

                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            break;
                        }

                        if (readStream != null)
                        {
                            readStream.Close();
                        }
                    }
                }
                #endregion

                #region Чтение настроек
                float Value, Gister;
                byte Type, Major;
                int TimeOut;

                // Each Ust gets an ar_iW sized to the sorted directory list. Its settings come
                // from the newest ust.txt that has a {pen|ust} block.
                for (int j = 0; j < myPen.Ust.Count; j++)
                {
                    ((Ust_Class)myPen.Ust[j]).ar_iW = new long[myPen.arD.Length];

                    for (int i = myPen.arD.Length - 1; i >= 0; i--)
                    {
                        strFile = myPen.arD[i] + "\\" + filenameUst;

                        if (File.Exists(strFile))
                        {
                            readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                            if (ReadSets(readStream, ((Ust_Class)myPen.Ust[j]).Name,
                                ((Ust_Class)myPen.Ust[j]).ParentPen.Name, out Value, out Gister,
                                out Type, out Major, out TimeOut))
                            {
                                ((Ust_Class)myPen.Ust[j]).Value = Value;
                                ((Ust_Class)myPen.Ust[j]).Gister = Gister;
                                ((Ust_Class)myPen.Ust[j]).Type = Type;
                                ((Ust_Class)myPen.Ust[j]).Major = Major;
                                ((Ust_Class)myPen.Ust[j]).TimeOut = TimeOut;

                                if (readStream != null)
                                {
                                    readStream.Close();
                                }

                                break;
                            }

                            if (readStream != null)
                            {
                                readStream.Close();
                            }
                        }
                    }
                }
                #endregion

                #region Чтение исторических ключей
                // Each Trend gets an ar_iW sized the same way. Its settings come from the newest
                // trend.txt that has a {pen|trend} block, with TimeOut carrying TimeTrend.
                for (int j = 0; j < myPen.Trend.Count; j++)
                {
                    ((Trend_Class)myPen.Trend[j]).ar_iW = new long[myPen.arD.Length];

                    for (int i = myPen.arD.Length - 1; i >= 0; i--)
                    {
                        strFile = myPen.arD[i] + "\\" + filenameTrend;

                        if (File.Exists(strFile))
                        {
                            readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                            if (ReadSets(readStream, ((Trend_Class)myPen.Trend[j]).Name,
                                ((Trend_Class)myPen.Trend[j]).ParentPen.Name, out Value,
                                out Type, out TimeOut))
                            {
                                ((Trend_Class)myPen.Trend[j]).Value = Value;
                                ((Trend_Class)myPen.Trend[j]).Type = Type;
                                ((Trend_Class)myPen.Trend[j]).TimeTrend = TimeOut;

                                if (readStream != null)
                                {
                                    readStream.Close();
                                }

                                break;
                            }

                            if (readStream != null)
                            {
                                readStream.Close();
                            }
                        }
                    }
                }
                #endregion

                #region Формирование индексной карты настроек
                // For every directory and item, ar_iW[j] is the split offset of
                // <directory>\<pen>\<item>, or -1 when the file is missing, shorter than one
                // 7-byte record or unreadable. SetIndex skips the -1 entries.
                for (int j = 0; j < myPen.arD.Length; j++)
                {
                    #region Формирование индексной карты нормализованных ключей
                    for (int i = 0; i < myPen.Ust.Count; i++)
                    {
                        ((Ust_Class)myPen.Ust[i]).ar_iW[j] = -1;

                        #region Открытие имени i-го клюа j-го файла
                        strFile = myPen.arD[j] + "\\" + myPen.Name +
                            "\\" + ((Ust_Class)myPen.Ust[i]).Name + fileextUst;

                        if (!File.Exists(strFile))
                        {
                            continue;
                        }
                        #endregion

                        #region Открытие архива
                        readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                        // A ust file under 7 bytes keeps -1.
                        if (readStream == null || readStream.Length < L_set)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            continue;
                        }
                        #endregion

                        #region Чтение его индекса
                        // A found split offset is stored for this directory, otherwise -1 remains.
                        if (GetIndex(readStream, L_set, out _index))
                        {
                            ((Ust_Class)myPen.Ust[i]).ar_iW[j] = _index;
                        }

                        if (readStream != null)
                        {
                            readStream.Close();
                        }
                        #endregion
                    }
                    #endregion

                    #region Формирование индексной карты исторических ключей
                    for (int i = 0; i < myPen.Trend.Count; i++)
                    {
                        ((Trend_Class)myPen.Trend[i]).ar_iW[j] = -1;

                        #region Открытие имени i-го клюа j-го файла
                        strFile = myPen.arD[j] + "\\" + myPen.Name +
                            "\\" + ((Trend_Class)myPen.Trend[i]).Name + fileextTrend;

                        if (!File.Exists(strFile))
                        {
                            continue;
                        }
                        #endregion

                        #region Открытие архива
                        readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                        // A trend file under 7 bytes keeps -1.
                        if (readStream == null || readStream.Length < L_set)
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }

                            continue;
                        }
                        #endregion

                        #region Чтение его индекса
                        // Stores the trend file's split offset for directory j.
                        if (GetIndex(readStream, L_set, out _index))
                        {
                            ((Trend_Class)myPen.Trend[i]).ar_iW[j] = _index;
                        }

                        if (readStream != null)
                        {
                            readStream.Close();
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion

                return true;
            }
            catch (Exception eSetInfo)
            {
                // Any exception closes the open file and returns false, leaving the pen's arrays
                // as far as they got.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetInfo(Pen_Class...

        /// <returns>myEvent</returns>
        public bool SetInfo(Event_Class myEvent)
        {
            // Indexes an event the way SetInfo(Pen_Class) indexes a pen, for
            // <directory>\<event>.evt files with 7-byte records. It fills and sorts the event's
            // arD, arDT1, arDT2 and ar_iW in the same way, but stores no time span or point count
            // on the event and reads no text settings.
            lock(this)//Потокозащищённость
            {
            DateTime StartTime = DateTime.MinValue;
            DateTime EndTime = DateTime.MinValue;
            long PointCount = 0;

            FileStream readStream = null;

            try
            {
                if (!Directory.Exists(Name))
                {
                    return false;
                }

                // Needs the directory list from AddArhive.
                if (this.arD.Length == 0)
                {
                    return false;
                }
                #region Формирование архива парциальных архивов

                long _index;
                long n = 0;
                DateTime DT;
                DateTime DT2 = DateTime.MinValue;
                bool f;
                long[] Dw = new long[this.arD.Length];
                DateTime[] Dmin = new DateTime[this.arD.Length];
                DateTime[] Dmax = new DateTime[this.arD.Length];
                DateTime DTR = DateTime.MinValue;
                String strFile;
                int Count1 = 0;

                // Checks each directory's event file in name order.
                for (int i = 0; i < this.arD.Length; i++)
                {
                    Dw[i] = (-1);
                    Dmin[i] = DateTime.MinValue;
                    Dmax[i] = DateTime.MinValue;

                    #region Открытие имени i-го файла
                    strFile = this.arD[i] + "\\" + myEvent.Name + fileextEvent;

                    if (!File.Exists(strFile))
                    {
                        continue;
                    }
                    #endregion

                    #region Открытие архива
                    readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                    // A file shorter than one 7-byte record is skipped.
                    if (readStream == null || readStream.Length < L_set)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        continue;
                    }
                    #endregion

                    #region Чтение его индекса
                    // The split offset, found on 7-byte records.
                    if (!GetIndex(readStream, L_set, out _index))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        continue;
                    }
                    #endregion

                    #region Чтение минимального для него времени
                    myEvent.iW = _index;

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    long n1, n2;

                    // Split equal to the length: oldest at 0 and newest at length − 7. Otherwise
                    // the oldest is at the split and the newest at split − 7.
                    if (myEvent.iW == readStream.Length || myEvent.iW == readStream.Length)
                    {
                        n1 = 0;
                        n2 = readStream.Length - L_set;
                    }
                    else
                    {
                        n1 = myEvent.iW;
                        n2 = myEvent.iW - L_set;
                    }

                    f = GetDT(readStream, n1, out DT);

                    if (f)
                    {
                        f = GetDT(readStream, n2, out DTR);
                    }

                    if (f)
                    {
                        n = (long)Math.Floor((decimal)(readStream.Length) / L_set);
                    }

                    if (f)
                    {
                        if (StartTime == DateTime.MinValue || StartTime > DT)
                        {
                            StartTime = DT;
                        }

                        if (EndTime == DateTime.MinValue || EndTime < DTR)
                        {
                            EndTime = DTR;
                        }

                        PointCount += n;

                        // Records the directory as usable together with its times.
                        Dw[i] = _index;
                        Dmin[i] = DT;
                        Dmax[i] = DTR;
                        Count1++;
                    }

                    #endregion

                    if (readStream != null)
                    {
                        readStream.Close();
                    }
                }

                #region Сортировка по возрастанию
                // Orders the usable directories by their oldest event time.
                ArrayList mAR1 = new ArrayList();
                ArrayList mAR2 = new ArrayList();
                ArrayList mAR3 = new ArrayList();

                for (int i = 0; i < this.arD.Length; i++)
                {
                    if (Dw[i] != -1)
                    {
                        mAR1.Add(Dmin[i]);
                    }

                    mAR2.Add(Dmin[i]);
                }

                _index = 0;

                while (mAR1.Count > 0)
                {
                    DateTime mDMin = DateTime.MaxValue;

                    for (int i = 0; i < mAR1.Count; i++)
                    {
                        if ((DateTime)mAR1[i] < mDMin)
                        {
                            mDMin = (DateTime)mAR1[i];
                        }
                    }

                    mAR3.Add(mAR2.IndexOf(mDMin));
                    _index++;

                    mAR1.Remove(mDMin);
                }

                mAR1.Clear();
                mAR1.TrimToSize();
                mAR2.Clear();
                mAR2.TrimToSize();
                #endregion

                #region Формирование итогового архива
                // Rebuilds the event's arrays in time order, keeping only the usable directories.
                myEvent.arD = new String[mAR3.Count];
                myEvent.arDT1 = new DateTime[mAR3.Count];
                myEvent.arDT2 = new DateTime[mAR3.Count];
                myEvent.ar_iW = new long[mAR3.Count];

                for (int i = 0; i < mAR3.Count; i++)
                {
                    myEvent.arD[i] = arD[(int)mAR3[i]];
                    myEvent.arDT1[i] = Dmin[(int)mAR3[i]];
                    myEvent.arDT2[i] = Dmax[(int)mAR3[i]];
                    myEvent.ar_iW[i] = Dw[(int)mAR3[i]];
                }
                #endregion
                #endregion

                return true;
            }
            catch (Exception eSetInfo)
            {
                // An exception closes the file and returns false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetInfo(Event_Class...

        /// <returns>myRele</returns>
        public bool SetInfo(Relay_Class myRele)
        {
            // Indexes a relay the same way as SetInfo(Event_Class), for <directory>\<relay>.rel
            // files with 7-byte records. It fills the relay's sorted arD, arDT1, arDT2 and ar_iW.
            lock(this)//Потокозащищённость
            {
            DateTime StartTime = DateTime.MinValue;
            DateTime EndTime = DateTime.MinValue;
            long PointCount = 0;

            FileStream readStream = null;

            try
            {
                if (!Directory.Exists(Name))
                {
                    return false;
                }

                // Needs the directory list from AddArhive.
                if (this.arD.Length == 0)
                {
                    return false;
                }
                #region Формирование архива парциальных архивов

                long _index;
                long n = 0;
                DateTime DT;
                DateTime DT2 = DateTime.MinValue;
                bool f;
                long[] Dw = new long[this.arD.Length];
                DateTime[] Dmin = new DateTime[this.arD.Length];
                DateTime[] Dmax = new DateTime[this.arD.Length];
                DateTime DTR = DateTime.MinValue;
                String strFile;
                int Count1 = 0;

                for (int i = 0; i < this.arD.Length; i++)
                {
                    Dw[i] = (-1);
                    Dmin[i] = DateTime.MinValue;
                    Dmax[i] = DateTime.MinValue;

                    #region Открытие имени i-го файла
                    strFile = this.arD[i] + "\\" + myRele.Name + fileextRele;

                    if (!File.Exists(strFile))
                    {
                        continue;
                    }
                    #endregion

                    #region Открытие архива
                    readStream = new FileStream(strFile, FileMode.Open, FileAccess.Read);

                    // A relay file under 7 bytes holds no record.
                    if (readStream == null || readStream.Length < L_set)
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        continue;
                    }
                    #endregion

                    #region Чтение его индекса
                    // The split offset of the relay file.
                    if (!GetIndex(readStream, L_set, out _index))
                    {
                        if (readStream != null)
                        {
                            readStream.Close();
                        }

                        continue;
                    }
                    #endregion

                    #region Чтение минимального для него времени
                    myRele.iW = _index;

                    if (this.BreakFlag)
                    {
                        readStream.Close();
                        return this.BreakFlag;    //Обрыв
                    }

                    long n1, n2;

                    // Picks the oldest and newest records from the split, as in the other SetInfo
                    // overloads.
                    if (myRele.iW == readStream.Length || myRele.iW == readStream.Length)
                    {
                        n1 = 0;
                        n2 = readStream.Length - L_set;
                    }
                    else
                    {
                        n1 = myRele.iW;
                        n2 = myRele.iW - L_set;
                    }

                    f = GetDT(readStream, n1, out DT);

                    if (f)
                    {
                        f = GetDT(readStream, n2, out DTR);
                    }

                    if (f)
                    {
                        n = (long)Math.Floor((decimal)(readStream.Length) / L_set);
                    }

                    if (f)
                    {
                        if (StartTime == DateTime.MinValue || StartTime > DT)
                        {
                            StartTime = DT;
                        }

                        if (EndTime == DateTime.MinValue || EndTime < DTR)
                        {
                            EndTime = DTR;
                        }

                        PointCount += n;

                        // Marks the directory as usable.
                        Dw[i] = _index;
                        Dmin[i] = DT;
                        Dmax[i] = DTR;
                        Count1++;
                    }

                    #endregion

                    if (readStream != null)
                    {
                        readStream.Close();
                    }
                }

                #region Сортировка по возрастанию
                // Selection sort of the usable directories by their oldest relay time.
                ArrayList mAR1 = new ArrayList();
                ArrayList mAR2 = new ArrayList();
                ArrayList mAR3 = new ArrayList();

                for (int i = 0; i < this.arD.Length; i++)
                {
                    if (Dw[i] != -1)
                    {
                        mAR1.Add(Dmin[i]);
                    }

                    mAR2.Add(Dmin[i]);
                }

                _index = 0;

                while (mAR1.Count > 0)
                {
                    DateTime mDMin = DateTime.MaxValue;

                    for (int i = 0; i < mAR1.Count; i++)
                    {
                        if ((DateTime)mAR1[i] < mDMin)
                        {
                            mDMin = (DateTime)mAR1[i];
                        }
                    }

                    mAR3.Add(mAR2.IndexOf(mDMin));
                    _index++;

                    mAR1.Remove(mDMin);
                }

                mAR1.Clear();
                mAR1.TrimToSize();
                mAR2.Clear();
                mAR2.TrimToSize();
                #endregion

                #region Формирование итогового архива
                // The relay's arrays, ordered by time.
                myRele.arD = new String[mAR3.Count];
                myRele.arDT1 = new DateTime[mAR3.Count];
                myRele.arDT2 = new DateTime[mAR3.Count];
                myRele.ar_iW = new long[mAR3.Count];

                for (int i = 0; i < mAR3.Count; i++)
                {
                    myRele.arD[i] = arD[(int)mAR3[i]];
                    myRele.arDT1[i] = Dmin[(int)mAR3[i]];
                    myRele.arDT2[i] = Dmax[(int)mAR3[i]];
                    myRele.ar_iW[i] = Dw[(int)mAR3[i]];
                }
                #endregion
                #endregion

                return true;
            }
            catch (Exception eSetInfo)
            {
                // An exception closes the file and returns false.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return false;
            }
            }//end lock(this)//Потокозащищённость
        }//end SetInfo(Relay_Class...

        /// <summary>
        /// Counts pen records with times between DTmin and DTmax by classifying each directory's
        /// range. A range fully inside counts the whole file. A range that overlaps one end looks
        /// that end up with GetIndex and counts from or to the split offset. A range that covers
        /// both ends counts between two lookups. Returns 0 for an empty interval or on any error.
        /// </summary>
        public long GetPointCount(Pen_Class myPen, DateTime DTmin, DateTime DTmax)
        {
            lock(this)//Потокозащищённость
            {
            // An interval that ends before it starts holds nothing.
            if (DTmax < DTmin)
            {
                return 0;
            }

            FileStream readStream = null;
            String strFileName;
            long count = 0;
            long n1, n2;

            try
            {
                // The four tests below cannot match together; a directory entirely outside the
                // interval matches none of them and adds nothing.
                for (int i = 0; i < myPen.ar_iW.Length; i++)
                {
                    // Whole file inside the interval: all of its whole records count, 150 bytes
                    // giving 10.
                    if (myPen.arDT1[i] >= DTmin && myPen.arDT2[i] <= DTmax)
                    {//INTERVAL
                        strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                        if (File.Exists(strFileName))
                        {
                            FileInfo FI = new FileInfo(strFileName);
                            count += (long)Math.Floor((decimal)(FI.Length / L_pen));
                        }
                    }

                    // Case 1: the file starts inside and ends after DTmax. n1 is the last record
                    // at or before DTmax, and records are counted from the oldest, at the split,
                    // through n1. Example: length 150, split 60: n1 = 105 counts (105−60+15)/15 =
                    // 4, and n1 = 30 wraps and counts (150−60+30+15)/15 = 9.
                    if (myPen.arDT1[i] >= DTmin && myPen.arDT2[i] > DTmax &&
                        myPen.arDT1[i] <= DTmax)
                    {//1
                        strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                        if (File.Exists(strFileName))
                        {
                            readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                            if (GetIndex(readStream, DTmax, -1, myPen.ar_iW[i], L_pen, out n1))
                            {
                                if (myPen.ar_iW[i] != -1)
                                {
                                    if (n1 >= myPen.ar_iW[i])
                                    {
                                        count += (long)Math.Floor(((decimal)
                                            (n1 - myPen.ar_iW[i] + L_pen) / L_pen));
                                    }
                                    else
                                    {
                                        count += (long)Math.Floor(((decimal)
                                            (readStream.Length - myPen.ar_iW[i] + n1 + L_pen) / L_pen));
                                    }
                                }
                                else
                                {
                                    count += (long)Math.Floor(((decimal)(n1 + L_pen) / L_pen));
                                }
                            }

                            readStream.Close();
                        }
                    }

                    // Case 2: the file starts before DTmin and ends inside. n1 is the first record
                    // at or after DTmin, and records from n1 to the newest count. With split 60,
                    // n1 = 90 counts (150−90+60)/15 = 8, and n1 = 30 counts (60−30)/15 = 2.
                    if (myPen.arDT1[i] < DTmin && myPen.arDT2[i] <= DTmax &&
                        myPen.arDT2[i] >= DTmin)
                    {//2
                        strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                        if (File.Exists(strFileName))
                        {
                            readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                            if (GetIndex(readStream, DTmin, 1, myPen.ar_iW[i], L_pen, out n1))
                            {
                                if (myPen.ar_iW[i] != -1)
                                {
                                    if (n1 >= myPen.ar_iW[i])
                                    {
                                        count += (long)Math.Floor(((decimal)
                                            (readStream.Length - n1 + myPen.ar_iW[i]) / L_pen));
                                    }
                                    else
                                    {
                                        count += (long)Math.Floor(((decimal)
                                            (myPen.ar_iW[i] - n1) / L_pen));
                                    }
                                }
                                else
                                {
                                    count += (long)Math.Floor((decimal)
                                        ((readStream.Length - n1) / L_pen));
                                }
                            }

                            readStream.Close();
                        }
                    }

                    // Case 3: the file covers the whole interval. The first record at or after
                    // DTmin and the last at or before DTmax bound the count: n1 = 75 and n2 = 105
                    // give (105−75+15)/15 = 3. n2 + 15 below n1 means the range wraps through the
                    // end of the file.
                    if (myPen.arDT1[i] < DTmin && myPen.arDT2[i] > DTmax)
                    {//3
                        strFileName = myPen.arD[i] + "\\" + myPen.Name + fileextPen;

                        if (File.Exists(strFileName))
                        {
                            readStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

                            if (GetIndex(readStream, DTmin, 1, myPen.ar_iW[i], L_pen, out n1) &&
                                GetIndex(readStream, DTmax, -1, myPen.ar_iW[i], L_pen, out n2))
                            {
                                if (myPen.ar_iW[i] != -1)
                                {
                                    if (n2 + L_pen >= n1)
                                    {
                                        count += (uint)Math.Floor(((decimal)
                                            (n2 - n1 + L_pen) / L_pen));
                                    }
                                    else
                                    {
                                        count += (uint)Math.Floor(((decimal)
                                            (readStream.Length - n1 + n2 + L_pen) / L_pen));
                                    }
                                }
                                else
                                {
                                    count += (uint)Math.Floor(((decimal)(n2 - n1 + L_pen) / L_pen));
                                }
                            }

                            readStream.Close();
                        }
                    }
                }

                return count;
            }
            catch (Exception eGetPointCount)
            {
                // Any exception closes the open file and returns 0.
                if (readStream != null)
                {
                    readStream.Close();
                }

                return 0;
            }
            }//end lock (this)
        }//end GetPointCount(Pen_Class..

        #region ALL DBUtill

        /// <returns>Value from readStream in k pos,flags</returns>
        private bool CheckDT(System.IO.FileStream readStream, long k, DateTime DT, out byte r)
        {
            lock (this)//Потокозащищённость
            {
                r = 0;

                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);

                    byte[] data = new byte[6];
                    readStream.Read(data, 0, data.Length);

                    if (2000 + data[0] != DT.Year)
                    {
                        r = (byte)(Convert.ToByte(DT.Year > 2000 + data[0]) + 1);
                    }

                    if ((data[1] != DT.Month) && (r == 0))
                    {
                        r = (byte)(Convert.ToByte(DT.Month > data[1]) + 1);
                    }

                    if (data[2] != DT.Day && r == 0)
                    {
                        r = (byte)(Convert.ToByte((DT.Day > data[2])) + 1);
                    }

                    if (data[3] != DT.Hour && r == 0)
                    {
                        r = (byte)(Convert.ToByte(DT.Hour > data[3]) + 1);
                    }

                    if (data[4] != DT.Minute && r == 0)
                    {
                        r = (byte)(Convert.ToByte(DT.Minute > data[4]) + 1);
                    }

                    if (data[5] != DT.Second)
                    {
                        r = (byte)(Convert.ToByte(DT.Second > data[5]) + 1);
                    }

                    return true;
                }
                catch (Exception eCheckDT)
                {
                    return false;
                }
            }//end lock (this)
        }//end CheckDT(System.IO...

        /// <returns>Value from readStream in k pos,flags</returns>
        private bool CheckDT(System.IO.FileStream readStream, long k, DateTime DT1, out DateTime DT2, out byte r)
        {
            // Reads the six time bytes at k, returns them as DT2 and compares them with DT1: r is
            // 0 when the times are equal, 1 when DT1 is earlier than the record and 2 when it is
            // later. It returns false when the year, month or day byte is zero (which includes
            // bytes left at zero by a short read) or when the date cannot exist.
            lock (this)//Потокозащищённость
            {
                r = 0;
                DT2 = DateTime.MinValue;

                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);

                    byte[] data = new byte[6];
                    readStream.Read(data, 0, data.Length);

                    // Zero in the year, month or day byte counts as no record.
                    for (int i = 0; i < 3; i++)
                    {
                        if (data[i] == 0)
                        {
                            return false;
                        }
                    }

                    // Year 2000 plus the first byte; an impossible month or day throws, and the
                    // method returns false.
                    DT2 = new DateTime(2000 + data[0], data[1], data[2],
                        data[3], data[4], data[5]);

                    if (DT1 != DT2)
                    {
                        r = (byte)(Convert.ToByte(DT1 > DT2) + 1);
                    }

                    return true;
                }
                catch (Exception eCheckDT)
                {
                    return false;
                }
            }//end lock (this)
        }//end CheckDT(System.IO...

        /// <returns>DT,Err</returns>
        private bool GetDT(System.IO.FileStream readStream, long k, byte L, out DateTime DT,
            out byte Err)
        {
            // Reads a whole record of L bytes at k and returns its time and its last byte in Err.
            // That byte is the error byte at offset 14 for 15-byte pen records, and the value byte
            // at offset 6 for 7-byte records. It fails when the year, month or day byte is zero or
            // the date cannot exist.
            lock (this)//Потокозащищённость 
            {
                DT = DateTime.MinValue;
                Err = 0;

                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);

                    // A new buffer per call, so nothing carries over between reads.
                    byte[] data = new byte[L];
                    readStream.Read(data, 0, data.Length);

                    for (int i = 0; i < 3; i++)
                    {
                        if (data[i] == 0)
                        {
                            return false;
                        }
                    }

                    // The last byte is read only after the time has been built successfully.
                    DT = new DateTime(2000 + data[0], data[1], data[2],
                        data[3], data[4], data[5]);
                    Err = data[L - 1];

                    return true;
                }
                catch (Exception eGetDT)
                {
                    return false;
                }
            }//end lock (this)
        }//end GetDT(System.IO...

        /// <returns>DT</returns>
        private bool GetDT(System.IO.FileStream readStream, long k, out DateTime DT)
        {
            // Six-byte version without the trailing byte, used where only the time matters. It
            // applies the same zero-byte and date checks and returns false on any read error.
            lock (this)//Потокозащищённость
            {
                DT = DateTime.MinValue;

                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);

                    byte[] data = new byte[6];
                    readStream.Read(data, 0, data.Length);

                    // A zero year, month or day byte means no record.
                    for (int i = 0; i < 3; i++)
                    {
                        if (data[i] == 0)
                        {
                            return false;
                        }
                    }

                    // The record time, with the year stored as an offset from 2000.
                    DT = new DateTime(2000 + data[0], data[1], data[2],
                        data[3], data[4], data[5]);

                    return true;
                }
                catch (Exception eGetDT)
                {
                    return false;
                }
            }//end lock (this)
        }//end GetDT(System.IO...

        /// <returns>DT,Err</returns>
        private bool GetDT(System.IO.FileStream readStream, long k, byte L, 
            out DateTime DT, out byte Err, DateTime dateTimeReff)
        {
           lock (this)//Потокозащищённость
            {
                DT = DateTime.MinValue;
                Err = 0;

                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);

                    byte[] data = new byte[L];
                    readStream.Read(data, 0, data.Length);

                    for (int i = 0; i < 3; i++)
                    {
                        if (data[i] == 0)
                        {
                            return false;
                        }
                    }

                    DT = new DateTime(2000 + data[0], data[1], data[2],
                        data[3], data[4], data[5]);

                    Err = data[L - 1];

                    if (DT.Date != dateTimeReff.Date)
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception eGetDT)
                {
                    return false;
                }
            }//end lock (this)
        }//end GetDT(System.IO...

        /// <returns>DT</returns>
        private bool GetDT(System.IO.FileStream readStream, long k, out DateTime DT, DateTime dateTimeReff)
        {
            lock (this)//Потокозащищённость
            {
                DT = DateTime.MinValue;

                try
                {
                    readStream.Seek(k, SeekOrigin.Begin);

                    byte[] data = new byte[6];
                    readStream.Read(data, 0, data.Length);

                    for (int i = 0; i < 3; i++)
                    {
                        if (data[i] == 0)
                        {
                            return false;
                        }
                    }

                    DT = new DateTime(2000 + data[0], data[1], data[2],
                        data[3], data[4], data[5]);

                    if (DT.Date != dateTimeReff.Date)
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception eGetDT)
                {
                    return false;
                }
            }//end lock (this)
        }//end GetDT(System.IO...

        #endregion
    }    
}
