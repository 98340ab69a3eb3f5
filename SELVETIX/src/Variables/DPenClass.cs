/*
 * Defines two things: discrete-signal entries for a device's charts, and the device events behind
 * some of them. A DPenClass refers either to one parameter of a device pen (its value, its error
 * state, one Ust or one Trend) or to a device event. It is chosen by a flat index over the
 * device's Pen list and then its Event list. EventClass reads state changes from the device
 * database and turns each true-state stretch into a shaded chart alarm zone. Its Checked property
 * adds or removes the matching DPenClass on the selected screen, matched by Name. Both classes
 * store their settings as text files with one field per line.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SELVETIX.Variables
{
	/// <summary>
	/// One discrete signal on a screen. At most one of the Pen family and Event is filled in by the
	/// constructor, and Name is built from whichever was found.
	/// </summary>
	public class DPenClass : NamesClass
	{
		public DeviceVariables ParentDevice;

		/// <summary>
		/// Ust and Trend are always sub-items of this Pen, so they are only resolved, in the
		/// constructor or in LoadSettings, while Pen is set.
		/// </summary>
		public PenClass Pen = null;
		public PenClass.UstClass Ust = null;
		public PenClass.TrendClass Trend = null;
		/// <summary>
		/// Set when the entry shows the pen's error state (Par == 1) rather than its value.
		/// </summary>
		public bool Error = false;

		public EventClass Event = null;

		public int Xhi;
		public int Xlo;

		public int DataIndex;
		public bool LastPoint = false;

        /// <summary>
        /// Returns the most specific object resolved, checking Ust and Trend before their owning
        /// Pen and Event last. Returns null when the constructor or LoadSettings matched nothing.
        /// </summary>
        public NamesClass GetNamesObject()
        {
            if (Ust != null) return Ust;
            if (Trend != null) return Trend;
            if (Pen != null) return Pen;
            if (Event != null) return Event;
            return null;
        }

        public DPenClass() { }

        /// <summary>
        /// PenIndex below Pen.Count selects a pen, and higher values are shifted into the Event
        /// list. With 3 pens and 2 events, PenIndex 4 gives Event[1], while PenIndex 5 gives 2,
        /// which is out of range, so nothing is set and Name is left untouched.
        /// </summary>
        public DPenClass(int PenIndex, int Par, DeviceVariables ParentDevice)
        {
            this.ParentDevice = ParentDevice;
            if (PenIndex < ParentDevice.Pen.Count)
            {
                Pen = (PenClass)ParentDevice.Pen[PenIndex];
            }
            else
            {
                PenIndex -= ParentDevice.Pen.Count;
                if (PenIndex < ParentDevice.Event.Count)
                {
                    Event = (EventClass)ParentDevice.Event[PenIndex];
                }
            }
            if (Pen != null)
            {
                // Par 0 is the pen value and 1 its error flag. Later values index Ust and then
                // Trend. With 2 Ust and 3 Trend entries, Par 3 gives Ust[1], Par 5 gives
                // Trend[5-2-2] = Trend[1], and Par 7 matches neither, so only Pen is set and Name
                // is not assigned.
                switch (Par)
                {
                    case 0:
                        Name = Pen.Name + " | Значение";
                        break;
                    case 1:
                        Error = true;
                        Name = Pen.Name + " | " + Constants_Enums.ErrorCaption;
                        break;
                    default:
                        if ((Par - 2) < Pen.Ust.Count)
                        {
                            Ust = (PenClass.UstClass)Pen.Ust[Par - 2];
                            Name = Pen.Name + " | " + Ust.Name;
                        }
                        else
                        {
                            // Subtracting Ust.Count makes the trend numbering continue directly
                            // after the last setpoint.
                            if ((Par - 2 - Pen.Ust.Count) < Pen.Trend.Count)
                            {
                                Trend = (PenClass.TrendClass)Pen.Trend[Par - 2 - Pen.Ust.Count];
                                Name = Pen.Name + " | " + Trend.Name;
                            }
                        }
                        break;
                }
            }
            else if (Event != null)
            {
                Name = Event.Name;
            }
        }

        /// <summary>
        /// True when any referenced object has been flagged Deleted, so a single deleted pen,
        /// sub-item or event marks the whole entry.
        /// </summary>
        public bool deleted()
        {
            if (Pen != null && Pen.Deleted) return true;
            if (Ust != null && Ust.Deleted) return true;
            if (Trend != null && Trend.Deleted) return true; ;
            if (Event != null && Event.Deleted) return true;
            return false;
        }

        #region Save/Load
        /// <summary>
        /// Writes DPen.selvetix as six lines in a fixed order: Name, then the Index of Pen, Ust and
        /// Trend, then the error flag as 1 or 0, then the Index of Event. Any unset reference is
        /// written as the literal "null". LoadSettings reads the lines back in this same order, so
        /// the two methods must change together.
        /// </summary>
        public void SaveSettings(string Dir)
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                if (!System.IO.Directory.Exists(Dir))
                {
                    System.IO.Directory.CreateDirectory(Dir);
                }
                // File.Create overwrites any earlier file. Closing the writer in finally also
                // closes this stream.
                System.IO.FileStream fs = System.IO.File.Create(Dir + "\\DPen.selvetix");
                streamWriter = new System.IO.StreamWriter(fs);

                streamWriter.WriteLine(Name);
                if (Pen != null) streamWriter.WriteLine(Pen.Index.ToString()); else streamWriter.WriteLine("null");
                if (Ust != null) streamWriter.WriteLine(Ust.Index.ToString()); else streamWriter.WriteLine("null");
                if (Trend != null) streamWriter.WriteLine(Trend.Index.ToString()); else streamWriter.WriteLine("null");
                if (Error) streamWriter.WriteLine("1"); else streamWriter.WriteLine("0");
                if (Event != null) streamWriter.WriteLine(Event.Index.ToString()); else streamWriter.WriteLine("null");
            }
            catch (Exception Ex)
            {
                // Failures are reported through the error event and not rethrown, so callers
                // cannot tell from this method whether the save succeeded.
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка сохр. параметров дискр. сигн. " + Name + "." + Ex.Message, 0));
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
        }

        /// <summary>
        /// Returns false without raising an error event when the folder or file is missing. Returns
        /// true even when no stored index matches a current object. References are matched by each
        /// object's Index field, not by list position.
        /// </summary>
        public bool LoadSettings(string Dir)
        {
            string value = "";
            System.IO.StreamReader sr = null;
            byte err = 0;
            int Num;
            bool res = true;
            try
            {
                if (!System.IO.Directory.Exists(Dir)) return false;
                if (!System.IO.File.Exists(Dir + "\\DPen.selvetix")) return false;
                sr = new System.IO.StreamReader(Dir + "\\DPen.selvetix");

                Set_Name(sr.ReadLine());

                value = sr.ReadLine();
                // A "null" line leaves the field as it was before loading; it is not cleared.
                if (value != "null")
                {
                    Num = StrToInt(value, out err);
                    if (err == 0)
                    {
                        // The device list is locked while it is scanned so its contents stay fixed
                        // during the search.
                        lock (ParentDevice.Pen.SyncRoot)
                        {
                            foreach (PenClass pen in ParentDevice.Pen)
                            {
                                if (pen.Index == Num)
                                {
                                    Pen = pen;
                                    break;
                                }
                            }
                        }
                    }
                }
                value = sr.ReadLine();
                if (value != "null")
                {
                    Num = StrToInt(value, out err);
                    // A stored Ust index is only looked up inside the pen resolved just above.
                    // Without a pen it is ignored.
                    if (err == 0 && Pen != null)
                    {
                        lock (Pen.Ust.SyncRoot)
                        {
                            foreach (PenClass.UstClass ust in Pen.Ust)
                            {
                                if (ust.Index == Num)
                                {
                                    Ust = ust;
                                    break;
                                }
                            }
                        }
                    }
                }
                value = sr.ReadLine();
                if (value != "null")
                {
                    Num = StrToInt(value, out err);
                    if (err == 0 && Pen != null)
                    {
                        lock (Pen.Trend.SyncRoot)
                        {
                            foreach (PenClass.TrendClass trend in Pen.Trend)
                            {
                                if (trend.Index == Num)
                                {
                                    Trend = trend;
                                    break;
                                }
                            }
                        }
                    }
                }

                value = sr.ReadLine();
                // Any line other than "1", including a missing line, clears Error.
                if (value == "1") Error = true; else Error = false;

                value = sr.ReadLine();
                if (value != "null")
                {
                    Num = StrToInt(value, out err);
                    if (err == 0)
                    {
                        lock (ParentDevice.Event.SyncRoot)
                        {
                            foreach (EventClass _event in ParentDevice.Event)
                            {
                                if (_event.Index == Num)
                                {
                                    Event = _event;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка загр. параметров дискр. сигн. " + Name + "." + Ex.Message, 0));
                res = false;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return res;
        }
        #endregion
	}

    /// <summary>
    /// A device event or relay whose archived on/off history is drawn as translucent alarm zones on
    /// a chart.
    /// </summary>
    public class EventClass : NamesClass
    {
        public DeviceVariables ParentDevice;
        /// <summary>
        /// Ccolor is recomputed from color by Set_color. The two initial values are not derived
        /// from each other.
        /// </summary>
        public System.Drawing.Color Ccolor = System.Drawing.Color.Cyan;

        public byte color = 8;
        private bool pChecked = true;
        public string Comments = "";

        /// <summary>
        /// SetDBIndex and GetBlock use DBEvent when it is set and fall back to DBRelay. With
        /// neither set, both return false.
        /// </summary>
        public DBTree.Event_Class DBEvent = null;
        public DBTree.Relay_Class DBRelay = null;
        public bool IsItRelay = false;

        /// <summary>
        /// Chart alarm zones rebuilt by FromArhToSeries. Set_color and Checked change them in
        /// place.
        /// </summary>
        public ArrayList AlZones = new ArrayList();

        /// <summary>
        /// Index names the settings folder Events\&lt;Index&gt; used by the Load, Save and Delete
        /// methods, and DPenClass files store it as well.
        /// </summary>
        public int Index;
        public uint IndexDB;

        public EventClass(DeviceVariables ParentDevice, string name)
        {
            Name = name;
            this.ParentDevice = ParentDevice;
        }

        /// <summary>
        /// Values past the palette are clamped to the last entry. With 16 colors, 20 becomes 15.
        /// Zones use alpha 100 so the plot shows through them.
        /// </summary>
        public void Set_color(byte val)
        {
            if (val >= Constants_Enums.ColorList.Length) val = (byte)(Constants_Enums.ColorList.Length - 1);
            color = val;
            Ccolor = (System.Drawing.Color)Constants_Enums.ColorList[color];
            foreach (C1.Win.C1Chart.AlarmZone alzone in AlZones)
            {
                alzone.BackColor = alzone.ForeColor = System.Drawing.Color.FromArgb(100, Ccolor);
            }
        }

        public byte Get_color() { return color; }

        public bool Checked
        {
            get { return pChecked; }
            set
            {
                // Acts only on an actual change, so setting the current value again does nothing.
                if (value != pChecked)
                {
                    pChecked = value;
                    foreach (C1.Win.C1Chart.AlarmZone alzone in AlZones) alzone.Visible = value;
                    int i;
                    if (value)
                    {
                        // When a DPen with the same Name is already on the screen, it returns
                        // early, and Set_DiskrEnable is skipped as well.
                        foreach (DPenClass dpen in ParentDevice.SelectedScreen().DPen)
                        {
                            if (dpen.Name == Name) return;
                        }
                        i = ParentDevice.Event.IndexOf(this);
                        // Pen.Count + i is the flat index the DPenClass constructor maps back to
                        // Event[i]. Par 0 is passed because events use no parameter.
                        ParentDevice.SelectedScreen().AddDPen(ParentDevice.Pen.Count + i, 0);
                        ParentDevice.SelectedScreen().Graphic.Set_DiskrEnable(1);
                    }
                    else
                    {
                        foreach (DPenClass dpen in ParentDevice.SelectedScreen().DPen)
                        {
                            if (dpen.Name == Name)
                            {
                                // Returning right after Remove stops the foreach before it
                                // advances over the collection it just changed.
                                ParentDevice.SelectedScreen().DPen.Remove(dpen);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Positions the database read cursor at DT for this event or relay. IDtype is passed
        /// through unchanged.
        /// </summary>
        public bool SetDBIndex(DateTime DT, int IDtype)
        {
            bool res = false;
            if (DBEvent != null)
                res = ParentDevice.DataBase.SetIndex(DBEvent, DT, IDtype);
            else if (DBRelay != null)
                res = ParentDevice.DataBase.SetIndex(DBRelay, DT, IDtype);
            return res;
        }

        /// <summary>
        /// Requests Count records from the current database position into tmpList and returns the
        /// database call's success flag.
        /// </summary>
        public bool GetBlock(int Count, ref ArrayList tmpList)
        {
            bool res = false;
            if (DBEvent != null)
                res = ParentDevice.DataBase.GetBlock(DBEvent, Count, ref tmpList);
            else if (DBRelay != null)
                res = ParentDevice.DataBase.GetBlock(DBRelay, Count, ref tmpList);
            return res;
        }

        /// <summary>
        /// Rebuilds SerieArray with only the state changes between MinT and MaxT, then builds one
        /// alarm zone per true-state stretch. Returns "" on success or when there is no data, and
        /// an error text otherwise.
        /// </summary>
        public string FromArhToSeries(DateTime MinT, DateTime MaxT)
        {
            string res = "";
            try
            {
                int i;
                C1.Win.C1Chart.AlarmZone _alzone;
                DateTime ZoneNear = new DateTime();
                DateTime ZoneFar;
                bool ZoneFound = false;
                ArrayList tmpList = new ArrayList();

                SerieArray.Clear();
                AlZones.Clear();

                if (!SetDBIndex(MinT, 1))
                {
                    return "";
                }
                DateTime minT = MinT;
                bool EvState = false;

                // Reads blocks of 1000 records until the read time passes MaxT or 5000 changes are
                // collected. DoEvents keeps the UI responsive during long reads.
                while ((minT < MaxT) && (SerieArray.Count < 5000))
                {
                    Application.DoEvents();
                    if (!GetBlock(1000, ref tmpList))
                    {
                        res = Name + ": " + Constants_Enums.ArhLListGetDataErr;
                        break;
                    }

                    if (tmpList.Count == 0)
                    {
                        break;
                    }

                    Application.DoEvents();
                    // Drops records dated before MinT from the end of the block, but always keeps
                    // one so that tmpList[Count - 1] stays valid below.
                    while (((DB.SetData)tmpList[tmpList.Count - 1]).DT < MinT)
                    {
                        if (tmpList.Count <= 1) break;
                        tmpList.RemoveAt(tmpList.Count - 1);
                    }

                    if (tmpList.Count > 0)
                    {
                        // The time of the last record moves the loop's read time forward toward
                        // MaxT.
                        minT = ((DB.SetData)tmpList[tmpList.Count - 1]).DT;
                        // The first record seeds both the series and the current state. After that
                        // only changes are appended. States F,F,T,T,F keep the first F, the first
                        // T and the last F.
                        if (SerieArray.Count == 0)
                        {
                            SerieArray.Add(((DB.SetData)tmpList[0]));
                            EvState = ((DB.SetData)tmpList[0]).State;
                        }
                    }

                    foreach (DB.SetData _set in tmpList)
                    {
                        if (_set.State != EvState)
                        {
                            SerieArray.Add(_set);
                            EvState = _set.State;
                        }
                    }
                }

                if (SerieArray.Count > 0)
                {
                    // Checking the last entry first avoids a scan when nothing is later than MaxT.
                    // Otherwise everything from the first late entry onward is cut.
                    if (((DB.SetData)SerieArray[SerieArray.Count - 1]).DT > MaxT)
                    {
                        for (i = 0; i < SerieArray.Count; i++)
                        {
                            if (((DB.SetData)SerieArray[i]).DT > MaxT)
                            {
                                SerieArray.RemoveRange(i, SerieArray.Count - i);
                                break;
                            }
                        }
                    }
                }
                else return "";

                // For the series F@t0, T@t1, F@t2, T@t3, entry 2 opens a zone at t1 and entry 3
                // closes it at t2. Entry 4 is true but also last, so it opens a zone that runs to
                // MaxT.
                if (SerieArray.Count > 0)
                {
                    i = 0;
                    foreach (DB.SetData _set in SerieArray)
                    {
                        i++;
                        if (_set.State && (i < SerieArray.Count))
                        {
                            ZoneNear = _set.DT;
                            ZoneFound = true;
                        }
                        else if (ZoneFound || _set.State)
                        {
                            ZoneFound = false;
                            if (_set.State)
                            {
                                ZoneNear = _set.DT;
                                ZoneFar = MaxT;
                            }
                            else ZoneFar = _set.DT;

                            _alzone = new C1.Win.C1Chart.AlarmZone();
                            _alzone.BackColor = _alzone.ForeColor = System.Drawing.Color.FromArgb(100, Ccolor);
                            _alzone.Shape = C1.Win.C1Chart.AlarmZoneShapeEnum.Rectangle;
                            _alzone.UpperExtent = 12000;
                            _alzone.LowerExtent = -12000;
                            // Zone edges are set as OLE Automation date values.
                            _alzone.NearExtent = ZoneNear.ToOADate();
                            _alzone.FarExtent = ZoneFar.ToOADate();
                            // New zones take the current Checked state, so hidden events stay
                            // hidden after a rebuild.
                            _alzone.Visible = Checked;
                            AlZones.Add(_alzone);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Exceptions are returned as message text instead of being thrown.
                return Constants_Enums.ErrorCaption + ": " + Ex.Message;
            }
            return res;
        }
        #region Load/Save

        /// <summary>
        /// Reads Events\&lt;Index&gt;\Event.selvetix line by line: name, color, relay flag and
        /// comment. A missing folder returns false silently, while a missing file also raises an
        /// error event. An unparsable color or relay line leaves the earlier value in place.
        /// </summary>
        public bool LoadSettings()
        {
            string value = "";
            System.IO.StreamReader sr = null;
            byte err = 0, Num;
            string EvDir = Constants_Enums.PrjDir + ParentDevice.PrjName + "\\Events\\" + Index.ToString();
            bool res = true;
            try
            {
                if (!System.IO.Directory.Exists(EvDir)) return false;
                if (!System.IO.File.Exists(EvDir + "\\Event.selvetix"))
                {
                    Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Файл события не найден. Загрузка настроек невозможна.", 0));
                    return false;
                }
                sr = new System.IO.StreamReader(EvDir + "\\Event.selvetix");

                Set_Name(sr.ReadLine());
                value = sr.ReadLine();
                Num = StrToByte(value, out err);
                if (err == 0)
                {
                    // Goes through Set_color so the value is clamped and any existing zones are
                    // recolored.
                    Set_color(Num);
                }
                value = sr.ReadLine();
                Num = StrToByte(value, out err);
                if (err == 0)
                {
                    if (Num != 0) IsItRelay = true; else IsItRelay = false;
                }
                value = sr.ReadLine();
                // A missing comment line leaves Comments unchanged.
                if (value != null) Comments = value;
            }
            catch (Exception Ex)
            {
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка загр. параметров события " + Name + "." + Ex.Message, 0));
                res = false;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
            return res;
        }

        /// <summary>
        /// Writes the same four lines in the order LoadSettings reads them, overwriting any earlier
        /// file.
        /// </summary>
        public bool SaveSettings()
        {
            System.IO.StreamWriter streamWriter = null;
            string Dir = Constants_Enums.PrjDir + ParentDevice.PrjName + "\\Events\\" + Index.ToString();
            bool res = true;
            try
            {
                if (!System.IO.Directory.Exists(Dir))
                {
                    System.IO.Directory.CreateDirectory(Dir);
                }
                System.IO.FileStream fs = System.IO.File.Create(Dir + "\\Event.selvetix");
                streamWriter = new System.IO.StreamWriter(fs);

                streamWriter.WriteLine(Name);
                streamWriter.WriteLine(color.ToString());
                if (IsItRelay) streamWriter.WriteLine("1"); else streamWriter.WriteLine("0");
                streamWriter.WriteLine(Comments);

            }
            catch (Exception Ex)
            {
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка сохр. параметров события " + Name + "." + Ex.Message, 0));
                res = false;
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// Removes the event's whole settings folder recursively. Errors are reported through the
        /// error event only.
        /// </summary>
        public void DeleteSettings()
        {
            string Dir = Constants_Enums.PrjDir + ParentDevice.PrjName + "\\Events\\" + Index.ToString();
            try
            {
                if (System.IO.Directory.Exists(Dir))
                {
                    System.IO.Directory.Delete(Dir, true);
                }
            }
            catch (Exception Ex)
            {
                Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка удал. файла параметров события " + Name + "." + Ex.Message, 0));
            }
        }
        #endregion
    }

}
