/*
 * Holds the in-memory tree for one device. A Device_Variables owns lists of pens, relays, events
 * and reports, each pen owns its setpoints and trends, and every node except DirObj keeps a
 * reference to its owner. Each Add method appends to its list while holding that list's SyncRoot
 * lock and returns the new node. AddPen, AddEvent, AddUst and AddTrend also give a numbered name
 * when the supplied name is null. Report_Class alone touches disk: its constructor splits
 * Report.selvetix under ReportDIR\name into fixed-length pages, decodes each page with ReadReport
 * into a ReportPage_Class, then reads RepInfo.selvetix.
 */
using System;
using System.Collections;

#pragma warning disable 660,661

namespace DBTree
{
	// Архив
	public class DirObj
	{
		public string Dir="";
		public string File="";
		public long FirstDataIndex=0;
		public long LastDataIndex=0;
		/// <summary>
		/// MinTime starts at DateTime.MaxValue and MaxTime at DateTime.MinValue, so the range stays
		/// inverted until times are stored in it.
		/// </summary>
		public DateTime MinTime=DateTime.MaxValue;
		public DateTime MaxTime=DateTime.MinValue;
		public DirObj(string Dir)
		{
			this.Dir=Dir;
		}
	} //DirObj;

	//реле
	public class Relay_Class
	{
		public Device_Variables ParentDevice;
		internal string [] arD=null;
		internal long [] ar_iW=null;
		internal DateTime[] arDT1=null;
		internal DateTime[] arDT2=null;

		public string Name="";             //имя реле
		internal long iW = -1;            //запись
		internal long iR = -1;            //чтение
		internal long iS = -1;
		internal long iD = -1;			//направление записи

		public ArrayList ArhArray=new ArrayList();		//все архивы для этого пера
		public Relay_Class (Device_Variables ParentDevice,string name)
		{
			Name=name;
			this.ParentDevice=ParentDevice;
		} //Relay_Class

	} //Relay_Class;
	//уставка
	public class Ust_Class
	{
		public Pen_Class ParentPen;
		internal long [] ar_iW=null;

		public byte Type;				//1 - >  ;            2 - >=      ;       3 - <  ;     4 - <= ;
		public byte Major;				//0 - Лог      ;       1 - мажорная

		public int TimeOut=0;				//задержка на срабатывание в секундах

		public string Name="";             //имя уставки
		internal long iW = -1;            //запись
		internal long iR = -1;            //чтение
		internal long iS = -1;
		internal long iD = -1;			//направление записи

		public double Value=80;
		public double Gister=5;
		public ArrayList ArhArray=new ArrayList();		//все архивы для этого пера
		public Ust_Class (Pen_Class ParentPen,string name)
		{
			this.ParentPen=ParentPen;
			Name=name;
		} //Ust_Class

	} //Ust_Class;
	//тренд
	public class Trend_Class
	{
		public Pen_Class ParentPen;
		internal long [] ar_iW=null;

		public byte Type;				//0-трендовая уставка на уменьшение 1 - на увеличение

		public string Name="";             //имя тренда
		internal long iW = -1;            //запись
		internal long iR = -1;            //чтение
		internal long iS = -1;
		internal long iD = -1;			//направление записи

		public double Value=10;
		public int TimeTrend=30;
		public ArrayList ArhArray=new ArrayList();		//все архивы для этого пера
		public Trend_Class (Pen_Class ParentPen,string name)
		{
			this.ParentPen=ParentPen;
			Name=name;
		} //Trend_Class

	} //Trend_Class;
	//перо
	public class Pen_Class
	{
		public Device_Variables ParentDevice;
		public int PenIndex;

		public int DirIntSch;			//x-DIR, 0-Int
		internal string [] arD=null;
		internal long [] ar_iW=null;
		internal DateTime[] arDT1=null;
		internal DateTime[] arDT2=null;
		public long PointCount=0;	//кол-во точек

		public string Name="";             //имя пера
		internal long iW = -1;            //запись
		internal long iR = -1;            //чтение
		internal long iS = -1;
		internal long iD = -1;			//направление записи
		internal long iDS = -1;          //позиция поиска в FindAr

		public string StrRazm="°C";               //строка размерности величины в этом перу
		/// <summary>
		/// NonSerialized marks these limits to be skipped by any serializer that honours that
		/// attribute.
		/// </summary>
		[NonSerialized]public int MaxUstCount=10;
		public ArrayList Ust=new ArrayList();
		[NonSerialized]public int MaxTrendCount=10;
		public ArrayList Trend=new ArrayList();
		public DateTime StartTime=DateTime.MinValue;
		public DateTime EndTime=DateTime.MinValue;

		/// <summary>
		/// Adds a setpoint owned by this pen. A null Name is replaced by a 1-based number, so a
		/// third setpoint added with null becomes Уставка3. TrimToSize after each add keeps the
		/// capacity equal to the count.
		/// </summary>
		public Ust_Class AddUst (string Name)
		{
			lock(Ust.SyncRoot)
			{
				int index=Ust.Add(new Ust_Class(this,Name));
				if (((Ust_Class)Ust[index]).Name==null)
				{
					((Ust_Class)Ust[index]).Name="Уставка"+(index+1).ToString();
				}
				Ust.TrimToSize();
				return ((Ust_Class)Ust[index]);
			}
		} //AddUst

		/// <summary>
		/// Follows the same pattern as AddUst, with Тренд as the default-name prefix.
		/// </summary>
		public Trend_Class AddTrend (string Name)
		{
			lock(Trend.SyncRoot)
			{
				int index=Trend.Add(new Trend_Class(this,Name));
				if (((Trend_Class)Trend[index]).Name==null)
				{
					((Trend_Class)Trend[index]).Name="Тренд"+(index+1).ToString();
				}
				Trend.TrimToSize();
				return ((Trend_Class)Trend[index]);
			}
		} //AddTrend

		public Pen_Class (Device_Variables ParentDevice,string name)
		{
			Name=name;
			this.ParentDevice=ParentDevice;
			Ust.TrimToSize();
			Trend.TrimToSize();
		} //Pen_Class

	} //Pen_Class

	//событие
	public class Event_Class
	{
		public Device_Variables ParentDevice;
		internal string [] arD=null;
		internal long [] ar_iW=null;
		internal DateTime[] arDT1=null;
		internal DateTime[] arDT2=null;
		public string Name="";             //имя события
		internal long iW = -1;            //запись
		internal long iR = -1;            //чтение
		internal long iS = -1;
		internal long iD = -1;			//направление записи

		public ArrayList ArhArray=new ArrayList();		//все архивы для этого события
		public Event_Class (Device_Variables ParentDevice,string name)
		{
			Name=name;
			this.ParentDevice=ParentDevice;
		} //Event_Class
	} //Event_Class;

	public class ReportPage_Class
	{
		public Report_Class ParentReport;

		public DateTime 
			onEvent=new DateTime(1,1,1),    
			offEvent=new DateTime(1,1,1);		//начало, конец интегрирования

		public double Average;					//среднее, м^3/час
		public double MinVal;					//минимум м^3/час
		public double MaxVal;					//макс	м^3/час
		public double SummIntegr;				//всего за период, м^3
		public int BreaksCount;					//кол-во обрывов 

		public DateTime
			MinValTime=DateTime.Now,     
			MaxValTime=DateTime.Now;			//когда было максимальное значение, когда минимальное значение

		public string Name="";					//имя страницы, может не содержать информации
		public ReportPage_Class(Report_Class ParentReport)
		{
			this.ParentReport=ParentReport;
		}
	}
	//отчёты
	public class Report_Class
	{
		public Device_Variables ParentDevice;
		public int Index=0;                //it's repIndex+1
		public uint FileIndex;
		/// <summary>
		/// Decodes page FileIndex of ReportDIR\Name\Report.selvetix into the ref arguments while
		/// holding a lock on this report. It returns false when the index is negative, the folder
		/// or file is missing, the file is too short for the page, or any step throws. Ref
		/// arguments assigned before a throw keep their new values.
		/// </summary>
		public bool ReadReport(long FileIndex,ref DateTime onEvent,ref DateTime offEvent,
			ref double Average,ref int AveragePC,ref double MaxVal,ref DateTime MaxValTime,
			ref double MinVal,ref DateTime MinValTime,ref double SummIntegr,ref int BreaksCount)
		{
			lock(this)
			{
				if(FileIndex<0)
				{
					return false;
				}

				System.IO.FileStream stream=null;
				string path=ParentDevice.ReportDIR+"\\"+Name;
				bool flg=true;
				try
				{
					if(!System.IO.Directory.Exists(path))
					{
						return false;
					}

					if(!System.IO.File.Exists(path+"\\Report.selvetix"))
					{
						return false;
					}

					stream=new System.IO.FileStream(path+"\\Report.selvetix",System.IO.FileMode.Open,System.IO.FileAccess.Read);
					if(stream==null)
					{
						return false;
					}

					// Pages are PageLength bytes placed back to back. With the default 50, page 2
					// starts at byte 100 and is read only when the file holds at least 150 bytes.
					long offset=FileIndex*PageLength;
					if(stream.Length>=offset+PageLength)
					{
						stream.Seek(offset,System.IO.SeekOrigin.Begin);

						byte[] buffer=new byte[PageLength];
						stream.Read(buffer,0,buffer.Length);

						// Each timestamp is six bytes: a year offset added to 1792, then month,
						// day, hour, minute and second. A zero month or day makes the DateTime
						// constructor throw, and the catch turns that into false.
						onEvent=new DateTime(1792+buffer[0],buffer[1],buffer[2],buffer[3],buffer[4],buffer[5]);
						offEvent=new DateTime(1792+buffer[6],buffer[7],buffer[8],buffer[9],buffer[10],buffer[11]);

						// Each four-byte field is copied byte by byte into a float or int in the
						// machine's native byte order, and each float widens to double. The
						// offsets are 12 Average, 16 AveragePC, 20 MaxVal, 24 MaxValTime, 30
						// MinVal, 34 MinValTime, 40 SummIntegr and 44 BreaksCount, so bytes 48 and
						// 49 are never read.
						unsafe
						{
							float val=0;
							byte* p=(byte*)&val;
							for(int i=0;i<4;i++)
							{
								*p=buffer[12+i];
								p++;
							}
							Average=val;

							int ival=0;
							p=(byte*)&ival;
							for(int i=0;i<4;i++)
							{
								*p=buffer[16+i];
								p++;
							}
							AveragePC=ival;

							p=(byte*)&val;
							for(int i=0;i<4;i++)
							{
								*p=buffer[20+i];
								p++;
							}
							MaxVal=val;
							MaxValTime=new DateTime(1792+buffer[24],buffer[25],buffer[26],buffer[27],buffer[28],buffer[29]);

							p=(byte*)&val;
							for(int i=0;i<4;i++)
							{
								*p=buffer[30+i];
								p++;
							}
							MinVal=val;
							MinValTime=new DateTime(1792+buffer[34],buffer[35],buffer[36],buffer[37],buffer[38],buffer[39]);

							p=(byte*)&val;
							for(int i=0;i<4;i++)
							{
								*p=buffer[40+i];
								p++;
							}
							SummIntegr=val;

							p=(byte*)&ival;
							for(int i=0;i<4;i++)
							{
								*p=buffer[44+i];
								p++;
							}
							BreaksCount=ival;
						}
					}
					else
					{
						// A file too short for the requested page is reported as failure, not as
						// an exception.
						flg=false;
					}
				}
				catch
				{
					flg=false;
				}
				finally
				{
					if(stream!=null)
					{
						stream.Close();
					}
				}
				return flg;
			}
		}

		public string Name="";             //имя отчёта
		/// <summary>
		/// Page size in bytes. Its initializer runs before the constructor body, so the page count
		/// below already divides by 50.
		/// </summary>
		public byte PageLength=50;      // пока что

		public string Razm="м^3/ч";
		public string RazmInt="м^3";
		public byte RepPeriodID=4;
		public DateTime
			StartInt=new DateTime(1,1,1),    
			EndInt=new DateTime(1,1,1);					//когда начинается и когда заканчивается интегрирование
		public ArrayList PageList=new ArrayList();  //Страницы отчётов

		/// <summary>
		/// When Report.selvetix exists, builds one ReportPage_Class per whole page and fills it
		/// through ReadReport, then reads RepInfo.selvetix. Without Report.selvetix, the report
		/// keeps its defaults and an empty PageList.
		/// </summary>
		public Report_Class (Device_Variables ParentDevice,string name)
		{
			Name=name;
			this.ParentDevice=ParentDevice;
			System.IO.FileStream stream1=null;
			int AveragePC=1;
			double Summ=0;

			if(System.IO.File.Exists(ParentDevice.ReportDIR+"\\"+name+"\\Report.selvetix"))
			{
				//Вычисление количества страниц;
				int pageCount=0;
				stream1=new System.IO.FileStream(ParentDevice.ReportDIR+"\\"+name+"\\Report.selvetix",System.IO.FileMode.Open,System.IO.FileAccess.Read);
				if(stream1==null)
				{
					pageCount=0;
				}
				else
				{
					// Trailing partial bytes are dropped: a 125-byte file with PageLength 50 gives
					// 2 pages.
					pageCount=(int)Math.Floor(((decimal)stream1.Length)/((decimal)PageLength));
				}
				if(stream1!=null)
				{
					stream1.Close();
				}

				ReportPage_Class page=null;
				for (int i=0;i<pageCount;i++)
				{
					page=PageList[PageList.Add(new ReportPage_Class(this))] as ReportPage_Class;

					// The stored Average slot goes into the local Summ instead of page.Average
					// because it is divided by AveragePC below. Summ and AveragePC carry over from
					// page to page, so the division is guarded by this page's readOk.
					bool readOk=ReadReport(i,ref page.onEvent,ref page.offEvent,ref Summ,ref AveragePC,
						ref page.MaxVal,ref page.MaxValTime,ref page.MinVal,ref page.MinValTime,
						ref page.SummIntegr,ref page.BreaksCount);

					if(readOk && AveragePC>0)
					{
						// For example, a stored 120 with an AveragePC of 4 gives page.Average 30.
						// A failed read, or a count of 0 or less, leaves Average at 0.
						page.Average=(Summ/AveragePC);
					}
				}

				// RepInfo.selvetix is read only when Report.selvetix also exists. Its first three
				// lines become Razm, RazmInt and RepPeriodID in that order. Any error is
				// swallowed, and fields not yet reached keep their defaults.
				if (System.IO.File.Exists(ParentDevice.ReportDIR+"\\"+name+"\\RepInfo.selvetix"))
				{
					System.IO.StreamReader sr=null;
					try
					{
						sr=new System.IO.StreamReader(ParentDevice.ReportDIR+"\\"+name+"\\RepInfo.selvetix");
						if(sr!=null)
						{
							Razm=sr.ReadLine();
							RazmInt=sr.ReadLine();
							RepPeriodID=Convert.ToByte(sr.ReadLine());
						}
					}
					catch
					{
					}
					finally
					{
						if(sr!=null)
						{
							sr.Close();
						}
					}
				}
			}
		} //Report_Class

	} //Report_Class;

	//переменные для каждого прибора
	public class Device_Variables
	{
		public ArrayList FastFiles;

		public byte DevType=0;
		public byte CopyValue;
		public string Name="";                //имя прибора
		public string ReportDIR="";           //Отчёты
		public string PVersion="";            //версия программы
		public string ZavNum="";              //заводской номер
		public string DevName="";             //имя прибора
		public string PrjName="";             //имя проекта

		public bool FindEnable=true;
		public bool SecondGraphEnable=true;

		public ArrayList Relay=new ArrayList();		//все реле для этого прибора
		[NonSerialized]public int MaxPenCount=42;      // ограничения для этого проекта
		public ArrayList Pen=new ArrayList();		//все перья для этого прибора

		[NonSerialized]public int MaxEventCount=31;      // ограничения для этого проекта
		public ArrayList Event=new ArrayList();		//все события для этого прибора

		public ArrayList Report=new ArrayList();	//все отчёты для этого прибора
		public ArrayList DirsAr=new ArrayList();	//массив содержащий имя файла+имя каталога + количество точек

		/// <summary>
		/// AddRelay and AddReport keep the supplied name as it is, even null. A new Report_Class
		/// reads its files while the Report lock is held.
		/// </summary>
		public Relay_Class AddRelay (string name)
		{
			lock(Relay.SyncRoot)
			{
				return(Relay_Class)Relay[Relay.Add(new Relay_Class(this,name))];
			}
		} //AddRelay;

		public Report_Class AddReport (string name)
		{
			lock(Report.SyncRoot)
			{
				return(Report_Class)Report[Report.Add(new Report_Class(this,name))];
			}
		} //AddReport

		/// <summary>
		/// PenIndex is the pen's position in Pen when it is added, so the first pen gets 0. A null
		/// name becomes Перо plus the 1-based number, such as Перо1. The new pen is read back after
		/// the lock is released.
		/// </summary>
		public Pen_Class AddPen (string Name)
		{
			int index;
			lock(Pen.SyncRoot)
			{
				index=Pen.Add(new Pen_Class(this,Name));
				Pen.TrimToSize();
				((Pen_Class)Pen[index]).PenIndex=index;
				if (((Pen_Class)Pen[index]).Name==null)
				{
					((Pen_Class)Pen[index]).Name="Перо"+(index+1).ToString();
				}
			}
			return((Pen_Class)Pen[index]);
		} //AddPen

		/// <summary>
		/// Uses the same naming as AddPen, without an index field: a null name becomes Событие plus
		/// the 1-based position.
		/// </summary>
		public Event_Class AddEvent (string Name)
		{
			int index;
			lock(Event.SyncRoot)
			{
				index=Event.Add(new Event_Class(this,Name));
				if (((Event_Class)Event[index]).Name==null)
				{
					((Event_Class)Event[index]).Name="Событие"+(index+1).ToString();
				}
				Event.TrimToSize();
			}
			return((Event_Class)Event[index]);
		} //AddEvent

		public Device_Variables (string Name)
		{
			this.Name=Name;
			Relay.TrimToSize();
			Pen.TrimToSize();
			Event.TrimToSize();
		} //Device_Variables

	}//Device_Variables
} //namespace DBTree;
