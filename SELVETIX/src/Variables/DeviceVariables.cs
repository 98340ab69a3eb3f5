/*
 * Keeps the state of one recording device in the viewer: name, type, network address and lists of
 * pens, events and relays, reports and screens. LoadProject drives a load: it reads
 * Device.selvetix, opens the archive through DataBase.Initiate, lets FromDBDevice rebuild the
 * lists, fills series for the saved time range and overlays settings from the project's Pens and
 * Reports folders; SaveProject writes that layout back. LoadLastProjName and SaveCurrProjName keep
 * a four-line file naming the last project and device. The first entry of Screen serves as the
 * current screen for every drawing and loading step.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace SELVETIX.Variables
{
    /// <summary>
    /// Name and the StrToInt, StrToByte and StrToDateTime helpers are not declared here and come
    /// from the base class chain.
    /// </summary>
    public class DeviceVariables : NamesClass
    {
        public DBTree.Device_Variables DBDevice;                                                // указатель на данные прибора
        /// <summary>
        /// Set by the DeviceName setter; nothing in this class resets it, so whoever reacts to it
        /// has to clear it.
        /// </summary>
        public bool DeviceName_New;                                                             // признак, что имя прибора изменилось
        public bool PrjName_New;                                                                // признак, что загрузили новый проект( новое имя проекта)
        public bool LoadBreakFlag;                                                              // разрешение загрузки проекта или подпрограммы
        /// <summary>
        /// Compared against the constants of the nested ScreenTypes class below, which is separate
        /// from the ScreenTypes enum in Constants_Enums.
        /// </summary>
        public byte ScreenType;
        public static class ScreenTypes { public const byte SuperPMT59 = 1; }   // значения ScreenType: 1 - диаграммная бумага
        public byte DevType;

        /// <summary>
        /// Returns the later of the system clock and the stored rNow_Time, raising the stored value
        /// as the clock moves on, so readings never go backwards; after Set_Time to 12:00 with the
        /// clock at 11:58, reads return 12:00 until the clock passes it.
        /// </summary>
        public System.DateTime Now_Time
        {
            get
            {
                // Locking on this shares the lock with Set_Time, so a comparison cannot interleave
                // with a write of the stored time.
                lock (this)
                {
                    System.DateTime aTime = System.DateTime.Now;
                    if (aTime > rNow_Time)
                        rNow_Time = aTime;
                }
                return rNow_Time;
            }
        }
        /// <summary>
        /// Stores any value; because Now_Time only raises it, a past value is overtaken at the next
        /// read while a future one holds reads at that time.
        /// </summary>
        public void Set_Time(System.DateTime rNow_Time) 
        {
            lock(this)
                this.rNow_Time=rNow_Time;
        }    
        public string DeviceName
        {
            get { return Name; }
            set
            {
                // Only a real change sets DeviceName_New, so assigning the same name again leaves
                // the flag alone.
                if(Name != value)
                {
                    DeviceName_New = true;
                    Name = value;
                }
            }
        }
        /// <summary>
        /// An empty string is ignored and the previous name stays.
        /// </summary>
        public void Set_DeviceName(string val)
        {
            if(val.Length > 0)
                DeviceName = val;
        }
        /// <summary>
        /// StrToInt reports success through n; the value is taken only when n is 0 and the number
        /// lies from 1 to 254, so 0, 255 or unreadable text leave Type unchanged.
        /// </summary>
        public void Set_Type(string val)
        {
            byte n = 0;

            int retRes = StrToInt(val, out n);
            if((retRes>0)&&(retRes<255)&&(n==0))
                Type = (byte)retRes;
        }
        public void Set_DeviceType( string val ) {  DeviceType = val;  }
        public void Set_ZavNumber( string val ) {  ZavNumber = val;  }
        /// <summary>
        /// Same check as Set_Type but with the range 1 to 240.
        /// </summary>
        public void Set_DevAddr(string val)
        {               
            byte n = 0;

            int retRes = StrToInt(val, out n);
            if((retRes>0)&&(retRes<241)&&(n==0))
            {  
                // запишем событие об изменении сетевого адреса
                Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs("Изменён сетевой адрес прибора: " + DevAddr.ToString()+" >> "+retRes.ToString(), 0));
				// Assigned only after the message is built, so the text carries the old and new
				// address, for example 1 >> 5.
				DevAddr = (byte)retRes;
            }
        }
        /// <summary>
        /// Unlike Set_DevAddr, this property neither checks the range nor raises a change event.
        /// </summary>
        public byte DevAddress 
        {
            get { return DevAddr; }
            set { DevAddr = value; }
        }
        /// <summary>
        /// Starts at 1, the lowest address Set_DevAddr accepts.
        /// </summary>
        private byte DevAddr = 1;
        /// <summary>
        /// Filled by LoadProject from the last part of the first line of Device.selvetix and
        /// written back by SaveProject.
        /// </summary>
        public string KonfName = "";        

        private string pPrjName = Constants_Enums.DefaultPrjName;         // имя текущего проекта
        /// <summary>
        /// The setter sets PrjName_New only when the value differs; LoadProject and SaveProject
        /// store the project folder path here, LoadLastProjName the first line of its file.
        /// </summary>
        public string PrjName
        {
            get { return pPrjName; }
            set
            {
                if(value != pPrjName)
                {
                    pPrjName = value; PrjName_New = true;
                }
            }
        }

        /// <summary>
        /// Field initializers run before this body, so the lists already exist; one screen is
        /// created at once because FromDBDevice, LoadProject and the drawing methods all go through
        /// SelectedScreen. The AddScreen message fires during construction, so only handlers
        /// already attached to EVENTEvent receive it.
        /// </summary>
        public DeviceVariables()
        {
            ITsLoadPrjNow = true;
            Pen.TrimToSize();
            Screen.TrimToSize();
            AddScreen("");
            Event.TrimToSize();
            Set_DeviceName("Архив РМТ 59");
        }

        /// <summary>
        /// Replaces pens, events and reports with copies of the archive tree, keeping a link to
        /// each source node; any exception returns false, leaving the lists as far as they were
        /// rebuilt.
        /// </summary>
        public bool FromDBDevice(DBTree.Device_Variables DBDevice)
        {
            try
            {
                this.DBDevice = DBDevice;
                Set_DeviceName(DBDevice.Name);

                // Clearing first also restarts the colours: AddPen colours by position, so the
                // first pen loaded is blue again.
                Pen.Clear(); Pen.TrimToSize();
                foreach(DBTree.Pen_Class DBPen in DBDevice.Pen)
                {
                    // Pens with fewer than two archived points are skipped, so Pen may hold fewer
                    // entries than DBDevice.Pen.
                    if(DBPen.PointCount > 1)
                    {
                        PenClass newPen = AddPen(DBPen.Name);
                        newPen.DBPen = DBPen;
                        newPen.StrRazm = DBPen.StrRazm;
                        newPen.StartTime = DBPen.StartTime; newPen.EndTime = DBPen.EndTime;
                        newPen.PointCount = DBPen.PointCount;
                        foreach(DBTree.Ust_Class DBUst in DBPen.Ust)
                        {
                            PenClass.UstClass newUst = newPen.AddUst(DBUst.Name);
                            newUst.DBUst = DBUst;
                            newUst.Value = DBUst.Value; newUst.Gister = DBUst.Gister;
                            newUst.Set_Type(DBUst.Type);
                            newUst.Major = DBUst.Major; newUst.TimeOut = DBUst.TimeOut;
                        }
                        foreach(DBTree.Trend_Class DBTrend in DBPen.Trend)
                        {
                            PenClass.TrendClass newTrend=newPen.AddTrend(DBTrend.Name);
                            newTrend.DBTrend = DBTrend;
                            newTrend.Value = DBTrend.Value; newTrend.Set_Type(DBTrend.Type);
                            newTrend.TimeTrend = DBTrend.TimeTrend;
                        }
                    }
                }

                Event.Clear(); Event.TrimToSize();
                foreach(DBTree.Event_Class DBEvent in DBDevice.Event)
                {// загружаем массив событий (ДПК)
                    EventClass newEvent = AddEvent(DBEvent.Name);
                    newEvent.IsItRelay = false; newEvent.DBEvent = DBEvent;
                    // After AddEvent, Pen.Count + Event.Count - 1 is the event's place in a
                    // numbering that puts pens first: with 3 pens the first event gets 3, the
                    // second 4. Each archive event becomes a discrete pen on the first screen.
                    SelectedScreen().AddDPen(Pen.Count+Event.Count-1, 0);
                }
                // Relays go into the same Event list after the events, start unchecked and are not
                // added to the screen.
                foreach(DBTree.Relay_Class DBRelay in DBDevice.Relay)
                {// загружаем массив реле
                    EventClass newEvent = AddEvent(DBRelay.Name);
                    newEvent.IsItRelay = true; newEvent.DBRelay = DBRelay; newEvent.Checked = false;
                }
                // Reports and their pages are rebuilt from scratch; each page receives its report
                // through the constructor argument before its values are copied.
                Report.Clear(); Report.TrimToSize();
                foreach(DBTree.Report_Class DBRep in DBDevice.Report)
                {
                    ReportClass newRep = AddReport(DBRep.Name);
                    newRep.DBRep = DBRep;
                    newRep.Razm = DBRep.Razm;
                    newRep.RazmInt = DBRep.RazmInt;
                    newRep.Set_RepPeriod(DBRep.RepPeriodID);
                    newRep.PageList.Clear(); newRep.PageList.TrimToSize();
                    foreach(DBTree.ReportPage_Class DBPage in DBRep.PageList)
                    {
                        ReportClass.ReportPageClass rPage = new ReportClass.ReportPageClass(newRep);
                        newRep.PageList.Add(rPage);
                        rPage.onEvent = DBPage.onEvent; rPage.offEvent = DBPage.offEvent;
                        rPage.Average = DBPage.Average;
                        rPage.MinVal = DBPage.MinVal; rPage.MinValTime = DBPage.MinValTime;
                        rPage.MaxVal = DBPage.MaxVal; rPage.MaxValTime = DBPage.MaxValTime;
                        rPage.Integr = DBPage.SummIntegr;
                        rPage.BreaksCount = DBPage.BreaksCount;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public int MaxPenCount = 42;
        /// <summary>
        /// Untyped list; readers cast each item to PenClass, and the add methods lock SyncRoot
        /// while changing it.
        /// </summary>
        public System.Collections.ArrayList Pen = new System.Collections.ArrayList();
        /// <summary>
        /// Index is one above the largest Index present rather than the count, so it stays unique
        /// after removals: with indexes 1, 2 and 5 the new pen gets 6; an empty list gives 1.
        /// </summary>
        public PenClass AddPen(string Name)
        {
            int new_Index = 0, res_Index, color=0;
            lock(Pen.SyncRoot)
            {
                foreach(PenClass penclass in Pen)
                    if(penclass.Index > new_Index) new_Index = penclass.Index;
                new_Index = new_Index + 1;

                res_Index = Pen.Add(new PenClass(this, Name));
                ((PenClass)Pen[res_Index]).Index = new_Index;

                color = res_Index + 1;                              // начинаем с синего
                // Colours cycle over ColorList entries 1 to 27 and skip entry 0, white: the pen at
                // position 26 gets 27, the one at position 27 gets 28 - 27 = 1, blue again.
                while(color > Constants_Enums.ColorList.Length-1)
                    color = color - (Constants_Enums.ColorList.Length-1);
                ((PenClass)Pen[res_Index]).Set_color((byte)color);
                Pen.TrimToSize();
            }
            return ((PenClass)Pen[res_Index]);
        }

        public int MaxEventCount = 31; 
        public System.Collections.ArrayList Event = new System.Collections.ArrayList();
        /// <summary>
        /// Same numbering and colouring as AddPen; events and relays share this sequence, so relays
        /// added after events continue their Index and colour run.
        /// </summary>
        public EventClass AddEvent(string Name)
        {
            int new_Index = 0;
            int res_Index;
            int color;
            lock(Event.SyncRoot)
            {
                foreach(EventClass eventclass in Event)
                    if(eventclass.Index > new_Index) 
                        new_Index = eventclass.Index;
                new_Index = new_Index + 1;

                res_Index = Event.Add(new EventClass(this, Name));
                ((EventClass)Event[res_Index]).Index = new_Index;

                color = res_Index + 1;                              // начинаем с синего
                while(color > Constants_Enums.ColorList.Length-1)
                    color = color - (Constants_Enums.ColorList.Length-1);
                ((EventClass)Event[res_Index]).Set_color((byte)color);
                Event.TrimToSize();
            }
            return ((EventClass)Event[res_Index]);
        }

        public int MaxReportCount = 42;
        public System.Collections.ArrayList Report = new System.Collections.ArrayList();
        /// <summary>
        /// Makes the name unique before adding: i starts at Count + 1 and is raised before each
        /// suffix is appended to the already changed name. With 2 reports and "A" taken, the name
        /// becomes "A4"; if "A4" is also taken, "A45".
        /// </summary>
        public ReportClass AddReport(string name)
        {
            byte i;
            byte needAdd = 1;
            string searchName;
            int new_Index = 0;

            i = (byte)(Report.Count + 1);
            searchName = name;

            lock(Report.SyncRoot)
            {
                while(needAdd == 1)
                {   
                    // Names are compared with ==, which is ordinal and case-sensitive, so "a" and
                    // "A" count as different.
                    needAdd = 0;                                        // проверяем введенное имя на уникальность

                    foreach(ReportClass rep in Report)                  // пробегаем по списку имеющихся имен 
                        if(rep.Name == searchName)                      // если искомое имя найдено в списке,
                        {           
                            // i is a byte, so the suffix wraps to 0 after 255.
                            i = (byte)(i + 1);                          // то  изменяем имя
                            searchName = searchName + i.ToString();
                            needAdd = 1;                                // и запустим еще один цикл по списку на выявление подобных имен
                            break;
                        }
                }

                foreach(ReportClass reportclass in Report)
                    if(reportclass.Index > new_Index) new_Index = reportclass.Index;
                new_Index = new_Index + 1;

                ((ReportClass)Report[Report.Add(new ReportClass(this, searchName))]).Index = new_Index;
                Report.TrimToSize();
            }
            // запишем событие об добавлении отчёта
            Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs("Добавлен отчёт: " + searchName + ".", 0));
            // The new report was appended last inside the lock, so Count - 1 finds it; the change
            // message carries the final, possibly suffixed name.
            return (ReportClass)Report[Report.Count - 1];
        }

        public int MaxScreenCount = 10;
        public System.Collections.ArrayList Screen = new System.Collections.ArrayList();
        /// <summary>
        /// The caption is built from Count + 1, so the first screen is "Экран 1"; Index follows the
        /// same largest-plus-one rule as the other lists.
        /// </summary>
        public void AddScreen(string need) 
        {
            byte i;
            string name;
            int new_Index = 0;

            i = (byte)(Screen.Count + 1);
            name="Экран "+i.ToString();

            lock(Screen.SyncRoot)
            {
                foreach(ScreenClass scr in Screen)
                    if(scr.Index > new_Index)
                        new_Index = scr.Index;
                new_Index = new_Index + 1;

                ((ScreenClass)Screen[Screen.Add(new ScreenClass(this, name))]).Index = new_Index;
                Screen.TrimToSize();
            }
            // запишем событие об добавлении экрана
            Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs("Добавлен экран: " + name + ".", 0));
        }

        /// <summary>
        /// Sizes the first screen to the main form's SimpleTabPage from origin 0,0, one pixel
        /// smaller in each direction; does nothing when no screen exists.
        /// </summary>
        public void ShowScreen()
        {// показ на весь окно прибора
            int x = 0, y = 0, width = 0, height = 0;
            if (SelectedScreen() == null) { return; }
            x = 0; y = 0;
            width = MainForm.MForm.SimpleTabPage.Width - 1;
            height = MainForm.MForm.SimpleTabPage.Height - 1;
            SelectedScreen().ShowScreen(x, y, width, height);

        }
        /// <summary>
        /// Refuses to hide, returning false, while either the graph form or the discrete form
        /// reports FirstDraw; a missing screen counts as success.
        /// </summary>
        public bool HideScreen()
        {
            if (SelectedScreen() == null) { return true; }
            if ((MainForm.MForm.GraphikF.FirstDraw) || (MainForm.MForm.DiskretF.FirstDraw))
            { return false; }
            SelectedScreen().HideScreen();
            return true;
        }
        public void ReDrawScreen()
        {// перерисовка в текущем режиме
            if (SelectedScreen() == null) { return; }
            SelectedScreen().ReDrawScreen();
        }

        /// <summary>
        /// Backing value of Now_Time, set to the moment the object is created.
        /// </summary>
        public System.DateTime rNow_Time = System.DateTime.Now;

        /// <summary>
        /// Always the first screen; there is no separate selection index, so the name refers to
        /// position 0.
        /// </summary>
        public ScreenClass SelectedScreen()
        {
            if(Screen.Count == 0) { return null; }
            return (ScreenClass)Screen[0];
        }
        public bool ITsLoadPrjNow=true;                                                         // это загрузка проекта?
        
        /// <summary>
        /// One archive reader per device; LoadProject calls its Initiate to open the archive named
        /// in the project.
        /// </summary>
        public DB.BD DataBase = new DB.BD();

        public string PVersion = "", ZavNum = "", DevName = "";
        /// <summary>
        /// Defaults written into the last-project file when it has to be created; LoadLastProjName
        /// then overwrites them from that file.
        /// </summary>
        public byte Type = 34;
        public string DeviceType = "[34]PMT 5901";
        public string ZavNumber = "123456";

        // загрузка имени последнего проекта
        public bool LoadLastProjName()
        {
            // The file holds four lines: project name, Type as a number, DeviceType and ZavNumber;
            // aZavNumber receives the second line, the type number.
            string aZavNumber = "";

            byte retRes = 0, n = 0;

            StreamWriter sw = null; StreamReader sr = null;
            
            System.Collections.ArrayList InZavNumbers = new System.Collections.ArrayList();
            try
            {
                // проверим папку проектов
                if (!Directory.Exists(@"\Hard Disk\Projects")) { 
                    // запишем событие об не оказалось папки - проект
                    Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Папка 'Projects' не найдена. Создана новая.", 0));
                    // Missing folder and missing file are each reported through ErrorEvent and
                    // then created, so a first start ends with defaults instead of failing.
                    Directory.CreateDirectory(@"\Hard Disk\Projects\");
                }

                // проверяем существует ли файл с именем последнего проекта
                if (!File.Exists(@"\Hard Disk\Projects\LastProjName.selvetix"))
                {
                    // запишем событие об создании файла
                    Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Файл имени последнего проекта не найден. Создан новый.", 0));
                    // A new file gets DefaultPrjName and the current Type, DeviceType and
                    // ZavNumber, so the read below finds four lines in a freshly created file.
                    FileStream fs = File.Create(@"\Hard Disk\Projects\LastProjName.selvetix");
                    sw = new StreamWriter(fs);
                    sw.WriteLine(Constants_Enums.DefaultPrjName);
                    sw.WriteLine(this.Type.ToString());
                    sw.WriteLine(this.DeviceType);
                    sw.WriteLine(this.ZavNumber);
                    // sw is set to null after closing so the finally block does not close it a
                    // second time.
                    sw.Flush(); sw.Close(); sw = null;
                }
                // загружаем имя из файла
                sr = new StreamReader(@"\Hard Disk\Projects\LastProjName.selvetix");
                // StreamReader.ReadLine returns null past the end of the file, so a shorter file
                // leaves null in the later fields.
                this.PrjName = sr.ReadLine();   // имя проекта уже было, поэтому просто записали
                aZavNumber = sr.ReadLine();
                // Type changes only when StrToByte reports n of 0; otherwise the default 34 or the
                // previous value stays.
                retRes = StrToByte(aZavNumber, out n);
                if (n == 0) this.Type = retRes;
                this.DeviceType = sr.ReadLine();
                this.ZavNumber = sr.ReadLine();
            }
            catch(Exception e)
            {
                // запишем событие об ошибке загрузки имени
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Сбой загрузки имени проекта. " + e.Message, 0));
                // Any failure, including folder or file creation, is reported with the exception
                // text and returns false; the finally block still closes the streams.
                return false;
            }
            finally
            {
                if(sw != null) { sw.Flush(); sw.Close(); }
                if(sr != null) { sr.Close(); }
            }
            return true;
        }
        // сохранение текущего имени проекта
        public bool SaveCurrProjName()
        {
            StreamWriter sw = null;
            try
            {
                // проверим папку проектов
                if (!Directory.Exists(@"\Hard Disk\Projects"))
                    Directory.CreateDirectory(@"\Hard Disk\Projects");
                // создаем файл, в него запишем текущее имя проекта
                FileStream fs = File.Create(@"\Hard Disk\Projects\LastProjName.selvetix");
                // File.Create truncates an existing file, so the four lines fully replace the
                // previous content in the order LoadLastProjName reads them.
                sw = new StreamWriter(fs);
                sw.WriteLine(this.PrjName);
                sw.WriteLine(this.Type.ToString());
                sw.WriteLine(this.DeviceType);
                sw.WriteLine(this.ZavNumber);
            }
            catch(Exception e)
            {
                // запишем событие об ошибке сохранения имени
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Сбой сохранения имени проекта. " + e.Message, 0));
                return false;
            }
            finally
            {
                // Flush and Close in finally push the lines to disk on success as well.
                if(sw != null) { sw.Flush(); sw.Close(); }
            }
            return true;
        }
        // сохранение текущего проекта
        public bool SaveProject(string PrjName)
        {
            StreamWriter sw = null;
            try
            {
                // если каталог с таким именем существует, то удаляем его
                if(Directory.Exists(PrjName))
                    Directory.Delete(PrjName, true);

                // The folder was deleted recursively just before, so settings of pens or reports
                // no longer present do not survive in it.
                Directory.CreateDirectory(PrjName);
                // PrjName becomes the folder path itself, the same value LoadProject stores.
                this.PrjName = PrjName;

                FileStream fs = File.Create(PrjName + @"\Device.selvetix");
                // Device.selvetix has three lines: \DevName\KonfName, then the end and the start
                // of the shown range as dd.MM.yyyy HH:mm:ss, the order LoadProject reads them
                // back.
                sw = new StreamWriter(fs);

                // в первой строке пишем конфигурацию прибора 
                sw.WriteLine(@"\" + DevName + @"\" + KonfName);

                // дата окончания показываемого диапазона
                sw.WriteLine(SelectedScreen().CurMaxTime.ToString("dd.MM.yyyy HH:mm:ss"));
                // дата начала показываемого диапазона
                sw.WriteLine(SelectedScreen().CurMinTime.ToString("dd.MM.yyyy HH:mm:ss"));
                // Closed before the pens and reports write their own settings.
                sw.Flush(); sw.Close(); sw = null;

                // записываем перья и реле
                int i;
                // Every pen saves its settings, but only reports without an archive node are
                // written, because archive reports are rebuilt by FromDBDevice on load.
                lock(Pen.SyncRoot)
                    for(i = 0;i < Pen.Count;i++)
                        ((PenClass)Pen[i]).SaveSettings();

                // записали отчеты, котрые не сохранены в проекте
                lock(Report.SyncRoot)
                    foreach(ReportClass report in Report)
                        if ((object)report.DBRep == null) report.SaveSettings();
            }
            catch
            { return false; }
            finally
            {
                if(sw != null) { sw.Flush(); sw.Close(); }
            }
            return true;
        }
        // загрузка выбранного проекта (для инициализации также использовать!!!)
        public bool LoadProject(string PrjName)
        {
            // fileName first holds the archive line of Device.selvetix, later the text each
            // FromArhToSeries returns.
            string fileName = "";
            DBTree.Device_Variables DBDevice;

            int i = 0, AddedSeries=0;

            byte n=0;
            System.Collections.ArrayList TrendList = new System.Collections.ArrayList();
            try
            {
                // A missing folder returns false before PrjName is touched; a missing
                // Device.selvetix returns false after PrjName is already set.
                if(!Directory.Exists(PrjName)) { return false; }

                this.PrjName = PrjName;
                FileInfo fi = new FileInfo(PrjName + @"\Device.selvetix");
                if(!fi.Exists) { return false; }

                StreamReader sr = fi.OpenText();
                try
                {
                    fileName = sr.ReadLine();
                    // The first line is appended to ArhivesDIR to locate the archive; Initiate
                    // runs before the line is split into names.
                    DBDevice = DataBase.Initiate(Constants_Enums.ArhivesDIR + fileName);      // это и есть загрузка архива
                    // сохраним имена прибора и конфигурации
                    i = fileName.LastIndexOf(@"\");
                    if (fileName.Length > i + 1) this.KonfName = fileName.Substring(i + 1);
                    this.DevName = fileName.Substring(0, i);
                    i = this.DevName.LastIndexOf(@"\");
                    if (this.DevName.Length > i + 1) this.DevName = this.DevName.Substring(i + 1);

                    // Returns false here; the inner finally still closes the reader.
                    if(DBDevice == null) { return false; }                      // не удалось загрузить Device из arh.xml
                    if(!FromDBDevice(DBDevice))
                        return false;                                           // не удалось загрузить всё из Device
                    // дата окончания показываемого диапазона
                    SelectedScreen().CurMaxTime = StrToDateTime(sr.ReadLine(), out n);
                    // дата начала показываемого диапазона
                    SelectedScreen().CurMinTime = StrToDateTime(sr.ReadLine(), out n);

                    // The shown position starts at the end of the saved range, and dMin and dMax
                    // are reset before series are filled.
                    AddedSeries = 0;
                    SelectedScreen().TimeToShow = SelectedScreen().CurMaxTime;
                    SelectedScreen().dMin = 0;
                    SelectedScreen().dMax = 0;
                    foreach(PenClass p in Pen)
                    {
                        // FromArhToSeries loads points between the saved start and end for the
                        // pen, each of its setpoints and each trend; a non-empty return counts in
                        // AddedSeries.
                        fileName = p.FromArhToSeries(SelectedScreen().CurMinTime,  SelectedScreen().CurMaxTime );
                        if(fileName.Length > 0) { AddedSeries++; }
                        foreach(PenClass.UstClass ust in p.Ust)
                        {
                            fileName = ust.FromArhToSeries(SelectedScreen().CurMinTime,  SelectedScreen().CurMaxTime );
                            if(fileName.Length > 0) { AddedSeries++; }
                        }
                        foreach(PenClass.TrendClass trend in p.Trend)
                        {
                            fileName = trend.FromArhToSeries(SelectedScreen().CurMinTime,  SelectedScreen().CurMaxTime );
                            if(fileName.Length > 0) { AddedSeries++; }
                        }
                    }
                    // Events and relays load their series over the same range.
                    foreach(EventClass ev in Event)
                    {
                        fileName = ev.FromArhToSeries(SelectedScreen().CurMinTime,  SelectedScreen().CurMaxTime);
                        if(fileName.Length > 0) { AddedSeries++; }
                    }
                    // All pens rebuilt from the archive join the first screen's Pen list; discrete
                    // drawing is switched on only when FromDBDevice put at least one event on the
                    // screen as a DPen.
                    SelectedScreen().Pen.AddRange(Pen);
                    if (SelectedScreen().DPen.Count > 0)
                    {
                        SelectedScreen().Graphic.Set_DiskrEnable(1);
                    }
                    else SelectedScreen().Graphic.Set_DiskrEnable(0);
                }
                finally
                {
                    if(sr != null) sr.Close();
                }

                // A throwaway pen used only to read each saved settings folder, so its name can be
                // matched before any real pen is changed.
                PenClass NamePen = new PenClass(this, "NNN");
                bool PenOk = true;

                if(Directory.Exists(PrjName + @"\Pens"))
                {
                    string[] PensDir = Directory.GetDirectories(PrjName + @"\Pens");
                    foreach(string PenD in PensDir)
                    {
                        PenOk = true;
                        NamePen.LoadSettings(PenD);
                        // A saved pen whose name matches an archive pen restores only display
                        // settings on that pen; width and line style pass through ToString because
                        // their setters take text.
                        foreach(PenClass p in Pen)
                            if(p.Name == NamePen.Name)
                            {
                                p.Comments = NamePen.Comments;
                                p.Set_color(NamePen.color);
                                p.Set_width(NamePen.width.ToString());
                                p.Set_GMode(NamePen.GMode);
                                p.Set_LineStyle(NamePen.LineStyle.ToString());
                                PenOk = false;
                                break;
                            }
                        // A saved pen with no matching name is added as "need" and then takes all
                        // its settings from its folder.
                        if(PenOk) AddPen("need").LoadSettings(PenD);
                    }
                }

                if(Directory.Exists(PrjName + @"\Reports"))
                {
                    string[] PensDir = Directory.GetDirectories(PrjName + @"\Reports");
                    foreach(string PenD in PensDir)
                    {
                        // Each saved report is added as "need" and loaded from its folder;
                        // AddReport first makes "need" unique and raises the report message for
                        // each one.
                        AddReport("need").LoadSettings(PenD);
                    }
                }
            }
            catch
            {
                // Any exception, including one from the pen or report folders, returns false even
                // though the archive part may already be loaded.
                return false;
            }
            return true;
        }
    }
}
