/*
 * Keeps the settings of one report built on a function pen, splits that pen's computed values into
 * time pages, and stores or reads settings and page files as text with one value per line.
 * CalcPages pulls each function parameter's samples into its TmpArray and walks all parameters in
 * time order. At every sample time it evaluates pen.Func and adds average, minimum, maximum, time
 * integral and error count into ReportPageClass entries in PageList. Page boundaries come from
 * ReportType, RepPeriod and SyncTime, and the integral's time unit from TimeScale, so the setters
 * must run before CalcPages. LoadSettings reads lines in the order SaveSettings writes them, then
 * recomputes the pen and the pages.
 */
namespace SELVETIX.Variables
{
	public class ReportClass : NamesClass
	{
		public DeviceVariables ParentDevice;
		public DBTree.Report_Class DBRep;
		/// <summary>
		/// Holds ReportPageClass entries; CalcPages clears and refills it, and stops opening new
		/// pages once 10000 exist.
		/// </summary>
		public System.Collections.ArrayList PageList = new System.Collections.ArrayList();
		/// <summary>
		/// Unit labels for the report; they are only saved and loaded here, and Set_Razm and
		/// Set_RazmInt ignore empty strings.
		/// </summary>
		public string Razm = "руб/час";
		public string RazmInt = "руб";
		/// <summary>
		/// Length of one page when ReportType is 0; the 6 hour default matches RepPeriodID 4 in the
		/// table used by Set_RepPeriod.
		/// </summary>
		public System.TimeSpan RepPeriod = new System.TimeSpan(6, 0, 0);
		public byte RepPeriodID = 4;
		/// <summary>
		/// Offset from midnight that page boundaries are aligned to; Set_SyncTime keeps it equal to
		/// SyncHour hours.
		/// </summary>
		public System.TimeSpan SyncTime = new System.TimeSpan(0, 0, 0);
		/// <summary>
		/// Report interval; the constructor copies the selected screen's time range, and CalcPages
		/// moves StartInt to the earliest sample and EndInt to the last evaluated time when data
		/// ends.
		/// </summary>
		public System.DateTime StartInt = new System.DateTime(1, 1, 1);
		public System.DateTime EndInt = new System.DateTime(1, 1, 1);
		/// <summary>
		/// Used as the folder name in the save, delete and page read paths.
		/// </summary>
		public int Index;
		public uint FileIndex = 0;

		/// <summary>
		/// Page layout used by CalcPages: 0 by RepPeriod, 1 daily, 2 monthly, 3 yearly, each
		/// aligned to SyncTime.
		/// </summary>
		public byte ReportType = 0;
		public enum RepModeEnum { ByPeriod, Last24hours, LastMonth, LastYear }

		/// <summary>
		/// Only the value 1 lets negative samples into the integral; otherwise only non-negative
		/// samples are integrated.
		/// </summary>
		public byte IntegrNegFlow = 0;

		/// <summary>
		/// Unit of elapsed time in the integral: 0 hours, 1 minutes, 2 seconds; any other value
		/// adds nothing.
		/// </summary>
		public byte TimeScale = 0;

		public byte SyncHour = 0;//Константа синхронизации

		/// <summary>
		/// Its Func combines the parameter pens; the IOParams drive CalcPages and are saved by
		/// name.
		/// </summary>
		public PenClass pen;

		public ReportClass(DeviceVariables ParentDevice, string name)
		{
			Name = name;
			this.ParentDevice = ParentDevice;
			pen = new PenClass(ParentDevice, "pen");
			StartInt = ParentDevice.SelectedScreen().CurMinTime;
			EndInt = ParentDevice.SelectedScreen().CurMaxTime;
		}

		/// <summary>
		/// Statistics of one page: bounds onEvent to offEvent, mean of error-free samples, extremes
		/// with their times, integral and the number of samples with an error state.
		/// </summary>
		public class ReportPageClass : NamesClass
		{
			public ReportClass ParentReport;
			public System.DateTime onEvent = new System.DateTime(1, 1, 1);
			public System.DateTime offEvent = new System.DateTime(1, 1, 1);
			public double Average;
			public double MinVal;
			public System.DateTime MinValTime = System.DateTime.Now;
			public double MaxVal;
			public System.DateTime MaxValTime = System.DateTime.Now;
			public double Integr;
			public int BreaksCount;

			public ReportPageClass(ReportClass ParentReport)
			{
				this.ParentReport = ParentReport;
			}
		}
		//-------------------------------------------------------

		public byte Get_ReportType()
		{
			return ReportType;
		}
		/// <summary>
		/// Values above the last index of Constants_Enums.ReportType are clamped to it; the write
		/// is done under a lock on this object.
		/// </summary>
		public void Set_ReportType(byte val)
		{
			if (val > Constants_Enums.ReportType.Length - 1)
				val = (byte)(Constants_Enums.ReportType.Length - 1);
			byte NewReportType = val;
			if (ReportType != NewReportType)
			{
				lock (this)
				{
					ReportType = NewReportType;
				}
			}
		}

		public byte Get_IntegrNegFlow()
		{
			return IntegrNegFlow;
		}
		/// <summary>
		/// Clamps to the last OnOff index and raises an event only when the value changes; the
		/// event text says disabled for 0 and enabled for anything else.
		/// </summary>
		public void Set_IntegrNegFlow(byte val)
		{
			if (val > Constants_Enums.OnOff.Length - 1)
				val = (byte)(Constants_Enums.OnOff.Length - 1);
			if (IntegrNegFlow != val)
			{
				IntegrNegFlow = val;
				if (IntegrNegFlow == 0) Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs("Отчёт " + Name + "->обратный поток интегратора запрещён", 0));
				else Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs("Отчёт " + Name + "->обратный поток интегратора разрешён", 0));
			}
		}
		public void Set_Razm(string val)
		{
			if (val.Length > 0) Razm = val;
		}

		public byte Get_TimeScale()
		{
			return TimeScale;
		}
		/// <summary>
		/// Clamped to the last Constants_Enums.TimeScale index; an event is raised only on a
		/// change.
		/// </summary>
		public void Set_TimeScale(byte val)
		{
			if (val > Constants_Enums.TimeScale.Length - 1)
				val = (byte)(Constants_Enums.TimeScale.Length - 1);
			if (TimeScale != val)
			{
				TimeScale = val;
				Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs("Отчёт " + Name + "->изменён масштаб по оси времени", 0));
			}
		}
		public void Set_RazmInt(string val)
		{
			if (val.Length > 0) RazmInt = val;
		}

		public byte Get_RepPeriod()
		{
			return RepPeriodID;
		}
		/// <summary>
		/// The ID indexes a table of hours, so ID 4 gives 6 hours and ID 6 gives 12; RepPeriod and
		/// RepPeriodID are replaced together under the lock.
		/// </summary>
		public void Set_RepPeriod(byte val)//Период отчёта
		{
			if (val > Constants_Enums.RepPeriod.Length - 1)
				val = (byte)(Constants_Enums.RepPeriod.Length - 1);
			byte NewRepPeriodID = val;
			if (RepPeriodID != NewRepPeriodID)
			{
				lock (this)
				{
					double[] periods = new double[] { 1, 2, 3, 4, 6, 8, 12 };
					RepPeriod = System.TimeSpan.FromHours(periods[NewRepPeriodID]);
					RepPeriodID = NewRepPeriodID;
				}
			}
		}
		/// <summary>
		/// Accepts only text that parses to an hour below 24, e.g. "5" gives SyncTime 05:00; other
		/// text leaves SyncTime and SyncHour unchanged.
		/// </summary>
		public void Set_SyncTime(string val)//Синхронизация отчёта
		{
			byte Error;
			byte NewSyncHour = 0;
			NewSyncHour = StrToByte(val, out Error);
			if (NewSyncHour >= 0 && NewSyncHour < 24 && Error == 0)
				if (SyncHour != NewSyncHour)
				{
					lock (this)
					{
						SyncTime = System.TimeSpan.FromHours(NewSyncHour);
						SyncHour = NewSyncHour;
					}
				}
		}

		/// <summary>
		/// Returns an empty string on success, "err" when the page limit was reached, and
		/// Constants_Enums.PenAddСalcNoData when no parameter has samples; an exception is shown in
		/// a message box and the partial PageList is kept.
		/// </summary>
		public string CalcPages()
		{
			PageList.Clear();
			PageList.TrimToSize();
			System.DateTime onEvent = new System.DateTime(1, 1, 1);
			System.DateTime offEvent = new System.DateTime(1, 1, 1);
			double sum = 0;
			ulong sum_counter = 0;
			double MinVal = 0;
			System.DateTime MinTime = System.DateTime.Now;
			double MaxVal = 0;
			System.DateTime MaxTime = System.DateTime.Now;
			double integr = 0;
			double LastValue = 0;
			System.DateTime LastValueTime = System.DateTime.Now;
			double seconds;
			int Breaks = 0;
			System.DateTime invDate = System.DateTime.MinValue;
			System.DateTime CurContDT;
			System.DateTime syncTimeStart;
			FuncCalc.TParam minTagP = null;
			DB.PenData pd = null;
			DB.PenData tmppd = null;
			ReportPageClass Page;
			bool isEnd = false;
			bool f = true;
			double CurValue = 0;
			bool FuncError;
			try
			{
				if (pen.Func.IOParams.Count > 0)
				{
					f = true;
					foreach (FuncCalc.TParam CurParametrP in pen.Func.IOParams)
					{
						// Value -11111 with state 190 marks a parameter with no current sample;
						// the same pair is used later when a cursor is out of range.
						CurParametrP.Var.pValue = -11111d;
						CurParametrP.Var.State = 190;
						CurParametrP.Var.TmpArray.Clear();
						// Pens without a database link use their in-memory series; the others read
						// up to 1000 records from StartInt, and if SetDBIndex fails the buffer
						// stays empty.
						if (((PenClass)CurParametrP.Var).DBPen == null) CurParametrP.Var.TmpArray.AddRange(((PenClass)CurParametrP.Var).SerieArray);
						else if (((PenClass)CurParametrP.Var).SetDBIndex(StartInt, 1)) ParentDevice.DataBase.GetBlock(((PenClass)CurParametrP.Var).DBPen, 1000, ref CurParametrP.Var.TmpArray);
						// CurId -1 means the first sample is not reached yet; only the parameter
						// with the earliest first sample starts at 0.
						CurParametrP.CurId = -1;
						if (CurParametrP.Var.TmpArray.Count > 0)
						{
							if (f)
							{
								f = false;
								invDate = ((DB.PenData)CurParametrP.Var.TmpArray[0]).DT;
								minTagP = CurParametrP;
							}
							else if (((DB.PenData)CurParametrP.Var.TmpArray[0]).DT < invDate)
							{
								invDate = ((DB.PenData)CurParametrP.Var.TmpArray[0]).DT;
								minTagP = CurParametrP;
							}
						}
					}

					if (minTagP == null)
					{
						return Constants_Enums.PenAddСalcNoData;
					}

					// The report starts at the first sample, replacing the configured start.
					StartInt = invDate;
					minTagP.CurId = 0;
					// Each pass evaluates the function at invDate from every parameter's current
					// sample, adds the result to the open page or closes it, then advances the
					// parameter with the next earliest sample.
					while (!isEnd)
					{
						//рассчитываем несколько точек результирующей кривой
						foreach (FuncCalc.TParam CurParametrP in pen.Func.IOParams)
						{
							if ((CurParametrP.CurId >= 0) && (CurParametrP.CurId < CurParametrP.Var.TmpArray.Count))
							{
								CurParametrP.Var.pValue = ((DB.PenData)CurParametrP.Var.TmpArray[CurParametrP.CurId]).Value;
								CurParametrP.Var.State = ((DB.PenData)CurParametrP.Var.TmpArray[CurParametrP.CurId]).Error;
							}
							else
							{
								CurParametrP.Var.pValue = -11111d;
								CurParametrP.Var.State = 190;
							}
						}
						// A function error gives value -11111 with the function's error code as
						// state, so the sample counts as a break, not a value.
						CurValue = pen.Func.GetFuncResult(out FuncError);
						if (FuncError) pd = new DB.PenData(invDate, -11111d, pen.Func.LastErrorCode);
						else pd = new DB.PenData(invDate, CurValue, 0);
						// A sample past offEvent closes the open page; on the first pass onEvent
						// and offEvent are both 1/1/1, so no page is added and offEvent becomes
						// StartInt.
						if (invDate > offEvent)
						{
							if (onEvent != offEvent)
							{
								Page = new ReportPageClass(this);
								Page.onEvent = onEvent;
								Page.offEvent = offEvent;
								if (sum_counter > 0) Page.Average = sum / sum_counter;
								else Page.Average = 0;
								Page.MinVal = MinVal;
								Page.MinValTime = MinTime;
								Page.MaxVal = MaxVal;
								Page.MaxValTime = MaxTime;
								Page.Integr = integr;
								Page.BreaksCount = Breaks;
								PageList.Add(Page);
							}
							else offEvent = StartInt;
							// The closing sample opens the next page; an error sample starts it
							// with one break and extremes any valid value will replace, so a page
							// without valid samples keeps them and an Average of 0.
							if (pd.Error == 0)
							{
								sum = pd.Value;
								sum_counter = 1;
								MinVal = pd.Value;
								MaxVal = pd.Value;
								Breaks = 0;
							}
							else
							{
								sum = 0;
								sum_counter = 0;
								MinVal = System.Double.MaxValue;
								MaxVal = System.Double.MinValue;
								Breaks = 1;
							}
							MinTime = pd.DT;
							MaxTime = pd.DT;
							integr = 0;
							// Integration restarts from this sample; a negative value leaves
							// LastValue 0 unless IntegrNegFlow is 1.
							LastValue = 0;
							if ((pd.Error == 0) && ((IntegrNegFlow == 1) || (pd.Value >= 0))) LastValue = pd.Value;
							LastValueTime = pd.DT;
							// The new page starts at the previous boundary and ends at the next
							// boundary after it.
							CurContDT = offEvent;
							onEvent = offEvent;
							syncTimeStart = offEvent.Date.Add(SyncTime);
							switch (ReportType)
							{
								case 0:
									// Example with SyncTime 02:00 and RepPeriod 6 h: from 10:30
									// the boundary steps 02:00, 08:00, 14:00 and stops at 14:00;
									// from 01:00 it stays 02:00 because 01:00 is not before 20:00
									// of the previous day.
									if (CurContDT < syncTimeStart)
									{
										while (CurContDT < syncTimeStart.Subtract(RepPeriod)) syncTimeStart = syncTimeStart.Subtract(RepPeriod);
										offEvent = syncTimeStart;
									}
									else
									{
										while (CurContDT >= syncTimeStart) syncTimeStart = syncTimeStart.Add(RepPeriod);
										offEvent = syncTimeStart;
									}
									break;
								case 1:
									// Daily: the boundary is today's sync time, or tomorrow's once
									// it has passed; months and years work the same way from the
									// first day of the month or year.
									if (CurContDT >= syncTimeStart) offEvent = syncTimeStart.AddDays(1);
									else offEvent = syncTimeStart;
									break;
								case 2:
									syncTimeStart = new System.DateTime(syncTimeStart.Year, syncTimeStart.Month, 1);
									syncTimeStart = syncTimeStart.Add(this.SyncTime);
									if (CurContDT >= syncTimeStart) offEvent = syncTimeStart.AddMonths(1);
									else offEvent = syncTimeStart;
									break;
								case 3:
									syncTimeStart = new System.DateTime(syncTimeStart.Year, 1, 1);
									syncTimeStart = syncTimeStart.Add(this.SyncTime);
									if (CurContDT >= syncTimeStart) offEvent = syncTimeStart.AddYears(1);
									else offEvent = syncTimeStart;
									break;
							}
						}
						else if (pd.Error == 0)
						{
							// Error-free samples inside the page update the sum, count, extremes
							// with their times and the integral.
							sum += pd.Value;
							sum_counter++;
							if (pd.Value < MinVal)
							{
								MinVal = pd.Value;
								MinTime = pd.DT;
							}
							if (pd.Value > MaxVal)
							{
								MaxVal = pd.Value;
								MaxTime = pd.DT;
							}
							if ((IntegrNegFlow == 1) || (pd.Value >= 0))
							{
								// Left rectangle rule: the previous counted value times the
								// elapsed time in TimeScale units, e.g. value 5 held for 30
								// minutes adds 2.5 with TimeScale 0; a sample not later than
								// LastValueTime adds nothing.
								seconds = 0;
								if (pd.DT > LastValueTime)
								{
									switch (TimeScale)
									{
										case 0:
											seconds = pd.DT.Subtract(LastValueTime).TotalHours;
											break;
										case 1:
											seconds = pd.DT.Subtract(LastValueTime).TotalMinutes;
											break;
										case 2:
											seconds = pd.DT.Subtract(LastValueTime).TotalSeconds;
											break;
									}
								}
								integr += LastValue * seconds;
								LastValue = pd.Value;
								LastValueTime = pd.DT;
							}
						}
						else Breaks++;//Для нарушений - подсчёт нарушений
						//Взять следующее значение
						f = true;
						// isEnd stays true unless some parameter still has a following sample; f
						// marks that no candidate is picked yet.
						isEnd = true;
						// With 10000 pages no parameter is advanced, so the loop ends after
						// closing a last page.
						if (PageList.Count < 10000) foreach (FuncCalc.TParam CurParametrP in pen.Func.IOParams)
							{
								if ((CurParametrP.CurId + 1 < CurParametrP.Var.TmpArray.Count) || ((CurParametrP.Var.TmpArray.Count == 0) || ((CurParametrP.CurId >= 0) && (CurParametrP.CurId < CurParametrP.Var.TmpArray.Count))))
								{
									// At the last buffered sample the next block of up to 1000 is
									// read and the current sample is put back at index 0, so CurId
									// 0 still points to it; a pen without a database link or a
									// failed read leaves the buffer empty.
									if ((CurParametrP.CurId + 1 >= CurParametrP.Var.TmpArray.Count) && (CurParametrP.Var.TmpArray.Count > 0) && (CurParametrP.CurId >= 0) && (CurParametrP.CurId < CurParametrP.Var.TmpArray.Count))
									{
										tmppd = ((DB.PenData)CurParametrP.Var.TmpArray[CurParametrP.CurId]);
										CurParametrP.Var.TmpArray.Clear();
										if (((PenClass)CurParametrP.Var).DBPen != null
										&& ParentDevice.DataBase.GetBlock(
										((PenClass)CurParametrP.Var).DBPen, 1000, ref CurParametrP.Var.TmpArray) == false) CurParametrP.Var.TmpArray.Clear();
										CurParametrP.CurId = 0;
										if (CurParametrP.Var.TmpArray.Count > 0) CurParametrP.Var.TmpArray.Insert(0, tmppd);
									}
									// The parameter whose next sample is earliest becomes minTagP
									// and that time the next invDate; on equal times the first
									// parameter in list order wins.
									if (CurParametrP.CurId + 1 < CurParametrP.Var.TmpArray.Count)
									{
										if (f)
										{
											f = false;
											invDate = ((DB.PenData)CurParametrP.Var.TmpArray[CurParametrP.CurId + 1]).DT;
											minTagP = CurParametrP;
											isEnd = false;
										}
										else if (((DB.PenData)CurParametrP.Var.TmpArray[CurParametrP.CurId + 1]).DT < invDate)
										{
											invDate = ((DB.PenData)CurParametrP.Var.TmpArray[CurParametrP.CurId + 1]).DT;
											minTagP = CurParametrP;
											isEnd = false;
										}
									}
								}
							}
						//Конец текущей страницы
						if (isEnd) EndInt = invDate;
						// When data ran out, EndInt was just moved to the last evaluated time;
						// reaching EndInt closes the final page at EndInt and stops the loop.
						if (invDate >= EndInt)
						{
							isEnd = true;
							Page = new ReportPageClass(this);
							Page.onEvent = onEvent;
							Page.offEvent = EndInt;
							if (sum_counter > 0) Page.Average = sum / sum_counter;
							else Page.Average = 0;
							Page.MinVal = MinVal;
							Page.MinValTime = MinTime;
							Page.MaxVal = MaxVal;
							Page.MaxValTime = MaxTime;
							Page.Integr = integr;
							Page.BreaksCount = Breaks;
							PageList.Add(Page);
						}
						if (!isEnd)
						{
							// A cursor at -1 moves onto its first sample here.
							minTagP.CurId++;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(Constants_Enums.ErrorCaption + ": " + e.Message, Constants_Enums.ErrorCaption);
			}
			// The limit is reported even after the final page was added, and the caller gets
			// "err".
			if (PageList.Count > 9999)
			{
				System.Windows.Forms.MessageBox.Show(Constants_Enums.RepAddToManyData, Constants_Enums.ErrorCaption);
				return "err";
			}

			return "";
		}

		/// <summary>
		/// Without the file nothing changes and true is returned; any exception returns false.
		/// </summary>
		public bool LoadSettings(string LoadDir)
		{
			string s = "";
			byte Error = 0;
			bool ret = true;
			try
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(LoadDir + "\\Report.selvetix");
				if (fi.Exists)
				{
					using (System.IO.StreamReader sr = fi.OpenText())
					{
						Set_Name(sr.ReadLine());
						Set_ReportType(StrToByte(sr.ReadLine(), out Error));
						// Assigned directly, so there is no clamping and no event as with
						// Set_IntegrNegFlow.
						IntegrNegFlow = StrToByte(sr.ReadLine(), out Error);
						Razm = sr.ReadLine();
						Set_TimeScale(StrToByte(sr.ReadLine(), out Error));
						RazmInt = sr.ReadLine();
						Set_RepPeriod(StrToByte(sr.ReadLine(), out Error));
						Set_SyncTime(sr.ReadLine());
						StartInt = StrToDateTime(sr.ReadLine(), out Error);
						EndInt = StrToDateTime(sr.ReadLine(), out Error);
						pen.Func.Function = sr.ReadLine();
						s = sr.ReadLine();
						// Each remaining line is a pen name; every device pen with that name is
						// added as parameter D1, D2 and so on, in file order.
						while (s != null)
						{
							foreach (PenClass p in ParentDevice.Pen)
							{
								if (p.Name == s) pen.Func.AddParam("D" + (pen.Func.IOParams.Count + 1).ToString(), p);
							}
							s = sr.ReadLine();
						}
						string calcError = pen.CalcFunc();
						// The pen's time range and point counts are set only when the calculation
						// produced points.
						if (pen.SerieArray.Count > 0)
						{
							pen.StartTime = (pen.SerieArray[0] as DB.PenData).DT;
							pen.EndTime = (pen.SerieArray[pen.SerieArray.Count - 1] as DB.PenData).DT;
							pen.PointCount = pen.SerieArray.Count;
							pen.Pcount = (uint)pen.SerieArray.Count;
							pen.CurPointCount = pen.SerieArray.Count;
						}
						// The chart series is refilled from the computed points.
						pen.Serie.PointData.Clear();
						foreach (DB.PenData pd in pen.SerieArray)
						{
							pen.Serie.X.Add(pd.DT);
							pen.Serie.Y.Add(pd.Value);
						}
						if (calcError.Length == 0) CalcPages();
					}
				}
			}
			catch
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Writes the settings to PrjName\Reports\Index\Report.selvetix, replacing any existing
		/// file, in the order LoadSettings reads; returns false on any exception, and the writer is
		/// flushed and closed either way.
		/// </summary>
		public bool SaveSettings()
		{
			string SaveDir = ParentDevice.PrjName + "\\Reports\\" + this.Index + "";
			System.IO.StreamWriter sw = null;
			bool ret = true;

			try
			{
				if (!System.IO.Directory.Exists(SaveDir)) System.IO.Directory.CreateDirectory(SaveDir);
				sw = new System.IO.StreamWriter(System.IO.File.Create(SaveDir + "\\Report.selvetix"));

				sw.WriteLine(Name);
				sw.WriteLine(ReportType);
				sw.WriteLine(IntegrNegFlow);
				sw.WriteLine(Razm);
				sw.WriteLine(TimeScale);
				sw.WriteLine(RazmInt);
				sw.WriteLine(RepPeriodID);
				// Written as a plain hour number, which Set_SyncTime parses back on load.
				sw.WriteLine(SyncHour);
				sw.WriteLine(StartInt.ToString("dd.MM.yyyy HH:mm:ss"));
				sw.WriteLine(EndInt.ToString("dd.MM.yyyy HH:mm:ss"));
				sw.WriteLine(pen.Func.Function);
				foreach (FuncCalc.TParam CurParametrP in pen.Func.IOParams)
				{
					sw.WriteLine(CurParametrP.Var.Name);
				}
			}
			catch
			{
				ret = false;
			}
			finally
			{
				if (sw != null)
				{
					sw.Flush();
					sw.Close();

				}
			}
			return ret;
		}

		/// <summary>
		/// Removes the settings folder under Constants_Enums.PrjDir and the folder of stored pages
		/// with all contents; a failure raises an error event instead of throwing and skips any
		/// deletion not yet done.
		/// </summary>
		public void DeleteSettings()
		{
			string DeleteDir1 = Constants_Enums.PrjDir + ParentDevice.PrjName + "\\Reports\\" + this.Index + "";
			string DeleteDir2 = "\\Hard Disk\\Reports\\" + ParentDevice.PrjName + "\\" + this.Index + "";

			try
			{
				if (System.IO.Directory.Exists(DeleteDir1)) System.IO.Directory.Delete(DeleteDir1, true);
				if (System.IO.Directory.Exists(DeleteDir2)) System.IO.Directory.Delete(DeleteDir2, true);
			}
			catch (System.Exception e)
			{
				Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка удал. файла параметров отчёта " + Name + "." + e.Message, 0));
			}

		}

		/// <summary>
		/// Reads one stored page from the folder named by the FileIndex argument, which hides the
		/// field of that name; returns false silently when the folder is missing, and with an error
		/// event when the file is missing or reading fails.
		/// </summary>
		public bool ReadReport(string FileIndex,
		 ref System.DateTime onEvent, ref System.DateTime offEvent,
		 ref double Average, ref ulong AveragePC,
		 ref double MaxVal, ref System.DateTime MaxValTime,
		 ref double MinVal, ref System.DateTime MinValTime,
		 ref double SummIntegr,
		 ref int BreaksCount
		)
		{//Считывание файла со страницей отчёта

			string prm;
			byte err = 0;
			int val;
			System.IO.StreamReader sr = null;
			System.DateTime temp;
			double tmp;
			string ReadDir = "\\Hard Disk\\Reports\\" + ParentDevice.PrjName + "\\" + this.Index + "\\" + (FileIndex);
			bool ret = true;

			try
			{
				if (!System.IO.Directory.Exists(ReadDir)) return false;//Не существует файлов отчёта - материализации
				if (!System.IO.File.Exists(ReadDir + "\\Report.selvetix"))
				{
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Файл отчёта не найден. Загрузка невозможна.", 0));
					return false;
				}//Не существует файла параметров отчёта - материализации
				sr = new System.IO.StreamReader(ReadDir + "\\Report.selvetix");

				// Ten lines are read in fixed order; a line that does not parse resets its output
				// to 0 or 1/1/1 without failing the whole read.
				prm = sr.ReadLine();
				temp = StrToDateTime(prm, out err);
				if (err == 0) onEvent = temp;
				else onEvent = new System.DateTime(1, 1, 1);

				prm = sr.ReadLine();
				temp = StrToDateTime(prm, out err);
				if (err == 0) offEvent = temp;
				else offEvent = new System.DateTime(1, 1, 1);

				prm = sr.ReadLine();
				tmp = StrToFloat(prm, out err);
				if (err == 0) Average = tmp;
				else Average = 0;

				prm = sr.ReadLine();
				val = StrToInt(prm, out err);
				if (err == 0) AveragePC = (ulong)val;
				else AveragePC = 0;

				prm = sr.ReadLine();
				tmp = StrToFloat(prm, out err);
				if (err == 0) MaxVal = tmp;
				else MaxVal = 0;

				prm = sr.ReadLine();
				temp = StrToDateTime(prm, out err);
				if (err == 0) MaxValTime = temp;
				else MaxValTime = new System.DateTime(1, 1, 1);

				prm = sr.ReadLine();
				tmp = StrToFloat(prm, out err);
				if (err == 0) MinVal = tmp;
				else MinVal = 0;

				prm = sr.ReadLine();
				temp = StrToDateTime(prm, out err);
				if (err == 0) MinValTime = temp;
				else MinValTime = new System.DateTime(1, 1, 1);

				prm = sr.ReadLine();
				tmp = StrToFloat(prm, out err);
				if (err == 0) SummIntegr = tmp;
				else SummIntegr = 0;

				prm = sr.ReadLine();
				val = StrToInt(prm, out err);
				if (err == 0) BreaksCount = val;
				else BreaksCount = 0;
			}
			catch (System.Exception e)
			{
				Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка чтения отчёта " + Name + "." + e.Message, 0));
				ret = false;
			}
			finally
			{
				if (sr != null) sr.Close();
			}
			return ret;
		}

	}
}
