using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace SELVETIX.Variables
{
	/// <summary>
	/// Класс, содержащий параметры и методы данного экрана
	/// </summary>
	public class ScreenClass : NamesClass
	{	
		/// <summary>
		/// Расположение на экране
		/// </summary>
		public byte		Align = 1;		
		/// <summary>
		/// Скорость прокрутки данных на экране
		/// </summary>
		private int			pScrollSpeed = 50;
		/// <summary>
		/// Событие для всех пользователей, что была изменена скорость
		/// </summary>
		public bool			New_ScrollSpeed;

		/// <summary>
		/// Константная величина - максимальное кол-во аналоговых перьев
		/// </summary>
		[NonSerialized]
		public int			MaxPenCount=12;
		/// <summary>
		/// Массив аналоговых перьев для данного экрана
		/// </summary>
		public ArrayList	Pen = new ArrayList();
		/// <summary>
		/// Константная величина - максимальное кол-во дискретных сигналов
		/// </summary>
		[NonSerialized]
		public int MaxDPenCount=15;
		/// <summary>
		/// Массив дискретных перьев для данного экрана
		/// </summary>
		public ArrayList	DPen = new ArrayList();

		/// <summary>
		/// Объекты с настройками
		/// </summary>
		public GraphicClass		Graphic;
		public GistogramClass	Gistogram;
		public TableClass		Table;

		/// <summary>
		/// Индекс экрана
		/// </summary>
		public int			Index;
		/// <summary>
		/// Родительский архиватор (объект устройства) для данного экрана
		/// </summary>
		public DeviceVariables ParentDevice;

		/// <summary>
		/// Время, с которого нужно отображать данные
		/// </summary>
		public DateTime		TimeToShow=DateTime.Now;
		/// <summary>
		/// Мин. и макс. значение времени, отображаемого на экране в данный момент
		/// </summary>
		public DateTime		CurMinTime=DateTime.Now;
		public DateTime		CurMaxTime=DateTime.Now;

		public bool			UpBtn;
		public bool			DownBtn;

		/// <summary>
		/// Мин. и макс. значения по данному экрану
		/// </summary>
		public double		dMin;
		public double		dMax;
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="ParentDevice">родительский архиватор</param>
		/// <param name="name">имя экрана</param>
		public ScreenClass(DeviceVariables ParentDevice,string name)
		{
			Name=name;
			
			this.ParentDevice=ParentDevice;

			Pen.TrimToSize();
			DPen.TrimToSize();
			
			Graphic		= new GraphicClass(this);
			Gistogram	= new GistogramClass(this);
			Table		= new TableClass(this);
		}
		
		/// <summary>
		/// установка/получение расположения
		/// </summary>
		/// <param name="val">значение</param>
		public void			Set_Align(byte val)
		{
			if(val>=Constants_Enums.ScreenAlign.Length)
				val=(byte)(Constants_Enums.ScreenAlign.Length-1);

            lock(this)
            {
                this.Align = val;
            }
        }
		public byte			Get_Align()
		{
			return Align;
		}
		/// <summary>
		/// установка/получение скорости
		/// </summary>
		public int			ScrollSpeed
		{
			get{return pScrollSpeed;}		
			set
			{
				if(value!=pScrollSpeed && value>=0 && value<=100)
				{
					pScrollSpeed=value;
					this.New_ScrollSpeed=true;
				}
			}
		}		
		/// <summary>
		/// добавить перо дискретного сигнала
		/// </summary>
		public void			AddDPen(int i,int j)
		{
            lock(this)
            {
                if(j<0 || i<0) return;

                DPen.Add(new DPenClass(i,j,ParentDevice));
                DPen.TrimToSize();
            }
		}
		/// <summary>
		/// удалить перо дискретного сигнала
		/// </summary>
		/// <param name="index">индекс массива пера</param>
		public void			RemoveDPenAt(int index)
		{
            lock(this)
            {
                if(index>=DPen.Count) return;

                ((DPenClass)DPen[index]).Deleted=true;
                DPen.RemoveAt(index);
            }
		}
		/// <summary>
		/// удалить перо аналогового сигнала
		/// </summary>
		/// <param name="index">индекс массива пера</param>
		public void			RemovePenAt(int index)
		{
            lock(this)
            {
                if(index>=Pen.Count) return;

                lock(Pen.SyncRoot)
                {
                    this.Pen.RemoveAt(index);
                }
            }
		}
		/// <summary>
		/// Показать данный экран, если уже открыт, то обновить
		/// </summary>
		/// <param name="X1">координата X1</param>
		/// <param name="Y1">координата Y1</param>
		/// <param name="X2">координата X2</param>
		/// <param name="Y2">координата Y2</param>
		public void			ShowScreen(int X1,int Y1,int X2,int Y2)
		{
            lock(this)
            {
                int		i;
                int		k;
                object	LockResult;

                LockResult=DPen.SyncRoot;
                System.Threading.Monitor.Enter(LockResult);
                try
                {
                    for(i=0;i<DPen.Count;i++)
                    {
                        if(((DPenClass)DPen[i]).deleted())
                            DPen.RemoveAt(i--);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(LockResult);
                }
                LockResult=Pen.SyncRoot;
                System.Threading.Monitor.Enter(LockResult);
                try
                {
                    for(i=0;i<Pen.Count;i++)
                    {
                        if(((PenClass)Pen[i]).Deleted)
                            Pen.RemoveAt(i--);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(LockResult);
                }

                k=0;
                if(this.Align==0)
                {
                    if(Graphic.DiskrEnable==1)
                    {
                        /* Добавляем элементы для места дискретных сигналов */
                        k=Graphic.MinPixForOneDiskr*DPen.Count;
                        MainForm.MForm.DiskretF.Show(this,X1,Y1,k,Y2-Y1+1,this.Align);
                        X1+=k;
                    }
                    MainForm.MForm.GraphikF.Show(this,X1,Y1,X2-X1+1,Y2-Y1+1,this.Align);
                }
                else
                {
                    if(Graphic.DiskrEnable==1)
                    {
                        /* Добавляем элементы для места дискретных сигналов */
                        k=Graphic.MinPixForOneDiskr*DPen.Count;
                        Y2-=k;
                        MainForm.MForm.DiskretF.Show(this,X1,Y2+1,X2-X1+1,k,this.Align);
                    }
                    MainForm.MForm.GraphikF.Show(this,X1,Y1,X2-X1+1,Y2-Y1+1,this.Align);
                }
            }
		}

        /// <summary>
		/// Закрыть данный экран
		/// </summary>
		public void		    HideScreen()
		{
            lock(this)
            {
                if(!MainForm.MForm.GraphikF.End())
                    Constants_Enums.SetErrorEvent(this,new ErrorEventArgs(Name+"->Невозможно закрыть поток Графика аналог. сигн.",0));
                if(!MainForm.MForm.DiskretF.End())
                    Constants_Enums.SetErrorEvent(this,new ErrorEventArgs(Name+"->Невозможно закрыть поток Графика дискр. сигн.",0)); 	
            }
		}

        /// <summary>
		/// перерисовать данный экран
		/// </summary>
		public void		    ReDrawScreen()
		{
            if(this.Graphic.Visible==1)
                MainForm.MForm.GraphikF.ReDraw();
		}
		/// <summary>
		/// загрузка настроек экрана
		/// </summary>
		public bool			LoadSettings()
		{
			string			st="";
			byte			res;
			byte			Val,ErrFlag;
			byte			j;
			System.IO.StreamReader sr=null;
			int				pos;
			int				pos1;
			string[]		str;
			string			filename;
			bool			ok=true;

			try
			{
				filename=Constants_Enums.PrjDir+
						ParentDevice.PrjName+"\\Screens\\"+
						this.Index+"";
				if(!System.IO.Directory.Exists(filename))
					return false;

				if(!System.IO.File.Exists(filename+"\\Screen.selvetix"))
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Файл экрана не найден. Загрузка настроек невозможна.",0));
					return false;
				}

				sr=new System.IO.StreamReader(filename+"\\Screen.selvetix");
				Set_Name(sr.ReadLine());

				st=sr.ReadLine();
				Val=StrToByte(st,out ErrFlag);
				if(ErrFlag==0) Set_Align(Val);

				this.Pen.Clear();
				if(System.IO.Directory.Exists(filename+"\\PenData"))
				{ 
					if(!System.IO.File.Exists(filename+"\\PenData\\PenArray.selvetix"))
					{
						Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Файл массива перьев экрана не найден.",0));
						return false;
					}

					System.IO.StreamReader srp=new System.IO.StreamReader(filename+"\\PenData\\PenArray.selvetix");
					st=srp.ReadLine();
					int ii;
					while (st!=null)
					{
						ii=StrToInt(st,out ErrFlag);
						if(ErrFlag==0)
						{
							object LockResult=ParentDevice.Pen.SyncRoot;
							System.Threading.Monitor.Enter(LockResult);
							try
							{
								foreach (PenClass p in ParentDevice.Pen)
								{
									if (ii ==p.Index)
									{
										this.Pen.Add(p);
										break;
									}
								}
							}
							finally
							{
								System.Threading.Monitor.Exit(LockResult);
							}
						}
						st=srp.ReadLine();
					}
					srp.Close();
				}
				this.Pen.TrimToSize();

				this.DPen.Clear();
				filename+="\\DPenData";
				if (System.IO.Directory.Exists(filename))
				{
					str=System.IO.Directory.GetDirectories(filename);
					res=(byte)str.Length;
                    
					object	LockResult=this.DPen.SyncRoot;
					System.Threading.Monitor.Enter(LockResult);
					try
					{
						if (res>0)
						{
							for (pos=0;pos<res;pos++)
							{
								pos1=str[pos].LastIndexOf("\\");
								if (str[pos].Length>pos1+1)
									str[pos]=str[pos].Substring(pos1+1);
							}

							for (j=0;j<res;j++)
							{
								for(byte i=0;i<res;i++)
								{
									if (j.ToString()==str[i])
									{
										// это нужный файл
										DPen.Add(new DPenClass());
										((DPenClass)DPen[DPen.Count-1]).LoadSettings(Constants_Enums.PrjDir+
										ParentDevice.PrjName+"\\Screens\\"+
										this.Index+"\\DPenData\\"+
										str[i]);
										break;
									}
								}
							}
						}
					}
					finally
					{
						System.Threading.Monitor.Exit(LockResult);
					}
				}
				this.DPen.TrimToSize();
		
				this.Graphic.LoadSettings();
				this.Gistogram.LoadSettings();
				this.Table.LoadSettings();
			}
			catch(Exception e)
			{
				Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка загр. параметров экрана "+Name+"."+e.Message,0));
				ok=false;
			}
			finally
			{	if(sr!=null) sr.Close();	}	
			return ok;
		}
		/// <summary>
		/// сохранение настроек экрана
		/// </summary>
		public bool			SaveSettings(bool Allsettings)
		{
			int				NumOfFile=0;
			System.IO.StreamWriter sw=null;
			string			filename=Constants_Enums.PrjDir+
									ParentDevice.PrjName+"\\Screens\\"+
									this.Index;
			bool			ok=true;

			try
			{
				if(!System.IO.Directory.Exists(filename))
					System.IO.Directory.CreateDirectory(filename);

				System.IO.FileStream fs=System.IO.File.Create(filename+"\\Screen.selvetix");
				sw=new System.IO.StreamWriter(fs);
				sw.WriteLine(Name);
				sw.WriteLine(this.Align);
       
				filename+="\\PenData";
				if(!System.IO.Directory.Exists(filename))
					System.IO.Directory.CreateDirectory(filename);

				System.IO.FileStream fsp=System.IO.File.Create(filename+"\\PenArray.selvetix");
				System.IO.StreamWriter swp=new System.IO.StreamWriter(fsp);

				object	LockResult=this.Pen.SyncRoot;
				System.Threading.Monitor.Enter(LockResult);
				try
				{
					foreach (PenClass p in Pen)
					{
						swp.WriteLine(p.Index.ToString());
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(LockResult);
				}
				swp.Flush();
				swp.Close();


				filename=Constants_Enums.PrjDir+
						ParentDevice.PrjName+"\\Screens\\"+
						this.Index+"\\DPenData";

				if(System.IO.Directory.Exists(filename))
					System.IO.Directory.Delete(filename,true);			
				
				System.IO.Directory.CreateDirectory(filename);
                                
				LockResult=this.DPen.SyncRoot;
				System.Threading.Monitor.Enter(LockResult);
				try
				{
					foreach(DPenClass pen in DPen)
					{
						pen.SaveSettings(filename+"\\"+NumOfFile);
						NumOfFile++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(LockResult);
				}

				if (Allsettings)
				{
					this.Graphic.SaveSettings();
					this.Gistogram.SaveSettings();
					this.Table.SaveSettings();
				}
			}
			catch(Exception e)
			{
				Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка сохр. параметров экрана "+Name+"."+e.Message,0));
				ok=false;
			}
			finally
			{	if(sw!=null){sw.Flush();sw.Close();}	}
			return ok;
		}
		/// <summary>
		/// удаление файлов с настройками
		/// </summary>
		public void		DeleteSettings()
		{
			string			filename=Constants_Enums.PrjDir+
									ParentDevice.PrjName+"\\Screens\\"+
									Index;

			try
			{
				if(System.IO.Directory.Exists(filename))
					System.IO.Directory.Delete(filename,true);
			}
			catch(Exception e)
			{
				Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка удал. файла параметров экрана "+Name+"."+e.Message,0));
			}
		}
		
		/***************************************** LINKS to OBJECTS ******************************************/
		
		/// <summary>
		/// Класс, описывающий параметры экрана "График"
		/// </summary>
		public class GraphicClass : NamesClass
		{
			/// <summary>
			/// тип графического окна
			/// </summary>
			public byte		GraphType;
			/// <summary>
			/// минимально возможное кол-во пикселов для одного диск. сигнала
			/// </summary>
			public int		MinPixForOneDiskr=25;
			
			/// <summary>
			/// Вид экрана (вкл/выкл)
			/// </summary>
			public byte		Visible=1;
			/// <summary>
			/// скорость протяжки координатной бумаги 
			/// </summary>
			public byte		PaperSpeed=7;
			public bool		PaperSpeed_new=true;	// флаг для нового задания режима записи
			/// <summary>
			/// цвет графического поля
			/// </summary>
			public byte		PaperColor;
			/// <summary>
			/// режим масштабирования координатной бумаги
			/// </summary>
			public byte		Scale;
			/// <summary>
			/// рисовать ли границы отклонений от середины
			/// </summary>
			public byte		UstEnable;
			/// <summary>
			/// режим производительности
			/// </summary>
			public byte		PerfEnable;
			/// <summary>
			/// рисовать ли единицы измерения 
			/// </summary>
			public byte		PenEnable;
			
			/// <summary>
			/// сетка в графическом поле
			/// </summary>
			public byte		GridEnable=1;
			/// <summary>
			/// шаг сетки в горизонтальных минутах
			/// </summary>
			public byte		GridStep=20;
			/// <summary>
			/// Число элементов на одной шкале 
			/// </summary>
			public byte		ShkalaNumElements=6;
			/// <summary>
			/// цвет сетки
			/// </summary>
			public byte		GridColor=9;
			
			/// <summary>
			/// рисовать ли часы, время
			/// </summary>
			public byte		TimeEnable=1;
			/// <summary>
			/// рисовать ли дату
			/// </summary>
			public byte		DateEnable=1;
			/// <summary>
			/// цвет закраски блоков со всех экранов
			/// </summary>
			public byte		FontColor=5;

			/// <summary>
			/// рисовать ли дискретные сигналы
			/// </summary>
			public byte		DiskrEnable=1;

			/// <summary>
			/// экран в состоянии готовности
			/// </summary>
			[NonSerialized]
			public bool		OkReady;

			private ScreenClass ParentScreen;

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="ParentScreen">родительский экран</param>
			public GraphicClass(ScreenClass ParentScreen)
			{
				this.ParentScreen=ParentScreen;
			}

			/// <summary>
			/// установка/получение вида графического окна
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_GraphType(string val)
			{
				byte ErrFlag;
				int	i=0;
	
				i=StrToInt(val, out ErrFlag);
				if(i>=0 && i<3 && ErrFlag==0) GraphType=(byte)i;
			}
			
			/// <summary>
			/// установка/получение режима работы экрана
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_Visible(byte val)
			{
				if(val>=Constants_Enums.OnOff.Length)
					val=(byte)(Constants_Enums.OnOff.Length-1);
							
				this.Visible=val;
			}
			public byte			Get_Visible()
			{
				return this.Visible;
			}
			/// <summary>
			/// установка/получение скорости перемещения координатной бумаги
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_PaperSpeed(byte val)
			{
				if(val>=Constants_Enums.PaperSpeed.Length)
					val=(byte)(Constants_Enums.PaperSpeed.Length-1);

				PaperSpeed=val;
				PaperSpeed_new=true;
			}
			public byte			Get_PaperSpeed()
			{
				return PaperSpeed;
			}
			/// <summary>
			/// установка/получение цвета графического поля
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_PaperColor(byte val)
			{
				if(val>=Constants_Enums.ColorList.Length)
					val=(byte)(Constants_Enums.ColorList.Length-1);
							
				this.PaperColor=val;
			}
			public byte			Get_PaperColor()
			{
				return PaperColor;
			}
			/// <summary>
			/// установка/получение сетки в графическом поле
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_GridEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
				
				this.GridEnable=val;
			}
			public byte			Get_GridEnable()
			{
				return GridEnable;
			}
			/// <summary>
			/// установка/получение шага сетки в горизонтальных минутах
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_GridStep(string val)
			{
				byte ErrFlag;
				int	i=0;
				
				i=StrToInt(val, out ErrFlag);
				if(i>=0 && i<51 && ErrFlag==0) this.GridStep=(byte)i;
			}
			/// <summary>
			/// установка/получение числа элементов на одной шкале
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_ShkalaNumElements(string val)
			{
				byte ErrFlag;
				int	i=0;
	
				i=StrToInt(val, out ErrFlag);
				if(i>=1 && i<=100 && ErrFlag==0) ShkalaNumElements=(byte)i;
			}
			/// <summary>
			/// установка/получение цвета сетки
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_GridColor(byte val)
			{
				if(val>=Constants_Enums.ColorList.Length)
					val=(byte)(Constants_Enums.ColorList.Length-1);
							
				this.GridColor=val;
			}
			public byte			Get_GridColor()
			{
				return GridColor;
			}
			/// <summary>
			/// установка/получение режима масштабирования координатной бумаги
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_Scale(byte val)
			{
				if(val>=Constants_Enums.GraphicScale.Length)
					val=(byte)(Constants_Enums.GraphicScale.Length-1);
				
				Constants_Enums.SetEVENTEvent(this,new EVENTEventArgs(this.ParentScreen.Name+
					"->График: изменён режим масштабирования с "+
					Constants_Enums.GraphicScale[Scale]+" на "+
					Constants_Enums.GraphicScale[val]+".",0));

				this.Scale=val;
			}
			public byte			Get_Scale()
			{
				return this.Scale;
			}
			/// <summary>
			/// установка/получение рисовать ли границы отклонений от середины
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_UstEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
			
				this.UstEnable=val;
			}
			public byte			Get_UstEnable()
			{
				return this.UstEnable;
			}
			/// <summary>
			/// установка/получение режима производительности
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_PerfEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
			
				this.PerfEnable=val;
			}
			public byte			Get_PerfEnable()
			{
				return this.PerfEnable;
			}
			/// <summary>
			/// установка/получение рисовать ли единицы измерения 
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_PenEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
		
				this.PenEnable=val;
			}
			public byte			Get_PenEnable()
			{
				return this.PenEnable;
			}
			/// <summary>
			/// установка/получение рисовать ли часы, время
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_TimeEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
		
				this.TimeEnable=val;
			}
			public byte			Get_TimeEnable()
			{
				return this.TimeEnable;
			}
			/// <summary>
			/// установка/получение рисовать ли дату
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_DateEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
				
				this.DateEnable=val;
			}
			public byte			Get_DateEnable()
			{
				return this.DateEnable;
			}
			/// <summary>
			/// установка/получение цвета закраски блоков со всех экранов
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_FontColor(byte val)
			{
				if(val>=Constants_Enums.ColorList.Length)
					val=(byte)(Constants_Enums.ColorList.Length-1);
							
				this.FontColor=val;
			}
			public byte			Get_FontColor()
			{
				return this.FontColor;
			}

			/// <summary>
			/// установка/получение рисовать ли дискретные сигналы
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_DiskrEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
		
				this.DiskrEnable=val;
			}
			public byte			Get_DiskrEnable()
			{
				return this.DiskrEnable;
			}
			/// <summary>
			/// загрузка настроек экрана
			/// </summary>
			public void			LoadSettings()
			{
				System.IO.StreamReader	sr=null;					

				string	strval="";
				byte	Val,ErrFlag;
				string	filename=Constants_Enums.PrjDir+
								ParentScreen.ParentDevice.PrjName+"\\Screens\\"+
								ParentScreen.Index.ToString()+"\\Graph";

				try
				{
					if(!System.IO.Directory.Exists(filename))
						return;   

					if(!System.IO.File.Exists(filename+"\\Graph.selvetix"))
					{
						Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Файл графика не найден. Загрузка настроек невозможна.",0));
						return;
					}
					
					sr=new System.IO.StreamReader(filename+"\\Graph.selvetix");
					
					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_Visible(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_PaperSpeed(Val);
					
					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_PaperColor(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_GridEnable(Val);

					Set_GridStep(sr.ReadLine());

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_GridColor(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_Scale(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_UstEnable(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_PerfEnable(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_PenEnable(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_TimeEnable(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_DateEnable(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_FontColor(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_DiskrEnable(Val);

					Set_ShkalaNumElements(sr.ReadLine());

					Set_GraphType(sr.ReadLine());
				}
				catch(Exception e)
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка загр. параметров графика экрана "+
														ParentScreen.Name+"."+e.Message,0));
				}
				finally
				{	if(sr!=null) sr.Close();	}
			}
			/// <summary>
			/// сохранение настроек экрана
			/// </summary>
			public bool	SaveSettings()
			{
				System.IO.StreamWriter sw=null;
				string filename=Constants_Enums.PrjDir+
								ParentScreen.ParentDevice.PrjName+"\\Screens\\"+
								ParentScreen.Index.ToString()+"\\Graph";
				bool ok=true;

				try
				{
					if(!System.IO.Directory.Exists(filename))
						System.IO.Directory.CreateDirectory(filename);

					System.IO.FileStream fs=System.IO.File.Create(filename+"\\Graph.selvetix");
					sw=new System.IO.StreamWriter(fs);
						
					sw.WriteLine(Visible.ToString());
					sw.WriteLine(this.PaperSpeed.ToString());
					sw.WriteLine(PaperColor.ToString());

					sw.WriteLine(this.GridEnable.ToString());
					sw.WriteLine(this.GridStep.ToString());
					sw.WriteLine(GridColor.ToString());

					sw.WriteLine(this.Scale.ToString());
					sw.WriteLine(this.UstEnable.ToString());
					sw.WriteLine(this.PerfEnable.ToString());
					sw.WriteLine(this.PenEnable.ToString());
					sw.WriteLine(this.TimeEnable.ToString());
					sw.WriteLine(this.DateEnable.ToString());
					sw.WriteLine(this.FontColor.ToString());
					sw.WriteLine(this.DiskrEnable.ToString());
					sw.WriteLine(this.ShkalaNumElements.ToString());
					sw.WriteLine(this.GraphType.ToString());
				}
				catch(Exception e)
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка сохр. параметров графика экрана "+
														ParentScreen.Name+"."+e.Message,0));
					ok=false;
				}
				finally
				{	if(sw!=null){sw.Flush();sw.Close();}	}
				return ok;
			}
		}
		/// <summary>
		/// Класс, описывающий параметры экрана "Гистограмма"
		/// </summary>
		public class GistogramClass : NamesClass
		{
			/// <summary>
			/// Вид экрана (вкл/выкл)
			/// </summary>
			public byte		Visible;
			/// <summary>
			/// минимально возможное кол-во пикселов для одного гистограммы
			/// </summary>
			public int		MinPixForOneStand=40;
			/// <summary>
			/// ширина гистограммы
			/// </summary>
			public int		MinGistWidth=100;

			/// <summary>
			/// число шкал на гистограмме
			/// </summary>
			public int		ShkalaNumElements=20;
			/// <summary>
			/// цвет закраски гистограмм 
			/// </summary>
			public byte		PaperColor;
			/// <summary>
			/// режим масштабирования гистограмм 
			/// </summary>
			public byte		Scale;
			/// <summary>
			/// рисовать ли границу у таблицы со значениями
			/// </summary>
			public byte		ShowTableRamka;

			private ScreenClass ParentScreen;

			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="ParentScreen">родительский экран</param>
			public GistogramClass(ScreenClass ParentScreen)
			{
				this.ParentScreen=ParentScreen;
			}			
			/// <summary>
			/// установка/получение режима работы экрана
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_Visible(byte val)
			{
				if(val>=Constants_Enums.OnOff.Length)
					val=(byte)(Constants_Enums.OnOff.Length-1);
							
				this.Visible=val;
			}
			public byte			Get_Visible()
			{
				return this.Visible;
			}
			/// <summary>
			/// установка/получение цвета закраски гистограмм 
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_PaperColor(byte val)
			{
				if(val>=Constants_Enums.ColorList.Length)
					val=(byte)(Constants_Enums.ColorList.Length-1);
							
				this.PaperColor=val;
			}
			public byte			Get_PaperColor()
			{
				return PaperColor;
			}
			/// <summary>
			/// установка/получение числа шкал на гистограмме
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_ShkalaNumElements(string val)
			{
				byte ErrFlag;
				int	i=0;
	
				i=StrToInt(val, out ErrFlag);
				if(i>=1 && i<=100 && ErrFlag==0) ShkalaNumElements=i;
			}
			/// <summary>
			/// установка/получение режима масштабирования координатной бумаги
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_Scale(byte val)
			{
				if(val>=Constants_Enums.GraphicScale.Length)
					val=(byte)(Constants_Enums.GraphicScale.Length-1);
				
				if(val==0)
					this.MinPixForOneStand=40;
				else
					this.MinPixForOneStand=30;

				Constants_Enums.SetEVENTEvent(this,new EVENTEventArgs(this.ParentScreen.Name+
					"->Гистограмма: изменён режим масштабирования с "+
					Constants_Enums.GraphicScale[Scale]+" на "+
					Constants_Enums.GraphicScale[val]+".",0));

				this.Scale=val;
			}
			public byte			Get_Scale()
			{
				return this.Scale;
			}
			/// <summary>
			/// установка/получение рисовать ли границу у таблицы со значениями
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_ShowTableRamka(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
				
				this.ShowTableRamka=val;
			}
			public byte			Get_ShowTableRamka()
			{
				return this.ShowTableRamka;
			}
			/// <summary>
			/// загрузка настроек экрана
			/// </summary>
			public void			LoadSettings()
			{
				System.IO.StreamReader	sr=null;					

				string	strval="";
				byte	Val,ErrFlag;
				string	filename=Constants_Enums.PrjDir+
								ParentScreen.ParentDevice.PrjName+"\\Screens\\"+
								ParentScreen.Index.ToString()+"\\Gist";

				try
				{
					if(!System.IO.Directory.Exists(filename))
						return;

					if(!System.IO.File.Exists(filename+"\\Gist.selvetix"))
					{
						Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Файл гистограммы не найден. Загрузка настроек невозможна.",0));
						return;
					}
					
					sr=new System.IO.StreamReader(filename+"\\Gist.selvetix");
					
					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_Visible(Val);
					
					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_PaperColor(Val);

					Set_ShkalaNumElements(sr.ReadLine());

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_Scale(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_ShowTableRamka(Val);
				}
				catch(Exception e)
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка загр. параметров гистогр. экрана "+
														ParentScreen.Name+"."+e.Message,0));
				}
				finally
				{	if(sr!=null) sr.Close();	}
			}
			/// <summary>
			/// сохранение настроек экрана
			/// </summary>
			public bool	SaveSettings()
			{
				System.IO.StreamWriter sw=null;
				string filename=Constants_Enums.PrjDir+
								ParentScreen.ParentDevice.PrjName+"\\Screens\\"+
								ParentScreen.Index.ToString()+"\\Gist";
				bool ok=true;

				try
				{
					if(!System.IO.Directory.Exists(filename))
						System.IO.Directory.CreateDirectory(filename);

					System.IO.FileStream fs=System.IO.File.Create(filename+"\\Gist.selvetix");
					sw=new System.IO.StreamWriter(fs);
						
					sw.WriteLine(Visible.ToString());
					sw.WriteLine(PaperColor.ToString());
					sw.WriteLine(this.ShkalaNumElements.ToString());
					sw.WriteLine(this.Scale.ToString());
					sw.WriteLine(this.ShowTableRamka.ToString());
				}
				catch(Exception e)
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка сохр. параметров гистогр. экрана "+
														ParentScreen.Name+"."+e.Message,0));
					ok=false;
				}
				finally
				{	if(sw!=null){sw.Flush();sw.Close();}	}
				return ok;
			}
		}
		// ****************************************************************************************     
		/// <summary>
		/// Класс, описывающий параметры экрана "Таблица"
		/// </summary>
		public class TableClass : NamesClass
		{
			/// <summary>
			/// Вид экрана (вкл/выкл)
			/// </summary>
			public byte		Visible=1;
			/// <summary>
			/// цвет закраски Таблицы
			/// </summary>
			public byte		PaperColor;
			/// <summary>
			/// рисовать ли максимальное и минимальное значения
			/// </summary>
			public byte		MaxMinEnable;
			/// <summary>
			/// рисовать ли минимальные и максимальные значения в града за смену с...по...
			/// </summary>
			public byte		HiLoEnable=1;

			public static int CellHeightStep=4;
			public static int MaxCellHeight=50+CellHeightStep*12;

			private ScreenClass ParentScreen;
			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="ParentScreen">родительский экран</param>
			public TableClass(ScreenClass ParentScreen)
			{
				this.ParentScreen=ParentScreen;
			}				
			/// <summary>
			/// установка/получение режима работы экрана
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_Visible(byte val)
			{
				if(val>=Constants_Enums.OnOff.Length)
					val=(byte)(Constants_Enums.OnOff.Length-1);
							
				this.Visible=val;
			}
			public byte			Get_Visible()
			{
				return this.Visible;
			}
			/// <summary>
			/// установка/получение цвета закраски Таблицы
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_PaperColor(byte val)
			{
				if(val>=Constants_Enums.ColorList.Length)
					val=(byte)(Constants_Enums.ColorList.Length-1);
							
				this.PaperColor=val;
			}
			public byte			Get_PaperColor()
			{
				return PaperColor;
			}
			/// <summary>
			/// установка/получение МаксМин
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_MaxMinEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
				
				this.MaxMinEnable=val;
			}
			public byte			Get_MaxMinEnable()
			{
				return this.MaxMinEnable;
			}
			/// <summary>
			/// установка/получение минимальных и максимальных значений за смену с...по...
			/// </summary>
			/// <param name="val">значение</param>
			public void			Set_HiLoEnable(byte val)
			{
				if(val>=Constants_Enums.YesNo.Length)
					val=(byte)(Constants_Enums.YesNo.Length-1);
				
				this.HiLoEnable=val;
			}
			public byte			Get_HiLoEnable()
			{
				return this.HiLoEnable;
			}
			/// <summary>
			/// загрузка настроек экрана
			/// </summary>
			public void			LoadSettings()
			{
				System.IO.StreamReader	sr=null;					

				string	strval="";
				byte	Val,ErrFlag;
				string	filename=Constants_Enums.PrjDir+
								ParentScreen.ParentDevice.PrjName+"\\Screens\\"+
								ParentScreen.Index.ToString()+"\\Table";

				try
				{
					if(!System.IO.Directory.Exists(filename))
						return;

					if(!System.IO.File.Exists(filename+"\\Table.selvetix"))
					{
						Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Файл таблицы не найден. Загрузка настроек невозможна.",0));
						return;
					}
					
					sr=new System.IO.StreamReader(filename+"\\Table.selvetix");
					
					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_Visible(Val);
					
					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_PaperColor(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_MaxMinEnable(Val);

					strval=sr.ReadLine();
					Val=StrToByte(strval,out ErrFlag);
					if(ErrFlag==0)	Set_HiLoEnable(Val);
				}
				catch(Exception e)
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка загр. параметров табл. экрана"+
														ParentScreen.Name+"."+e.Message,0));
				}
				finally
				{	if(sr!=null) sr.Close();	}		
			}
			/// <summary>
			/// сохранение настроек экрана
			/// </summary>
			public bool	SaveSettings()
			{
				System.IO.StreamWriter sw=null;
				string filename=Constants_Enums.PrjDir+
								ParentScreen.ParentDevice.PrjName+"\\Screens\\"+
								ParentScreen.Index.ToString()+"\\Table";
				bool ok=true;

				try
				{
					if(!System.IO.Directory.Exists(filename))
						System.IO.Directory.CreateDirectory(filename);

					System.IO.FileStream fs=System.IO.File.Create(filename+"\\Table.selvetix");
					sw=new System.IO.StreamWriter(fs);
						
					sw.WriteLine(Visible.ToString());
					sw.WriteLine(this.PaperColor.ToString());
					sw.WriteLine(this.MaxMinEnable.ToString());
					sw.WriteLine(this.HiLoEnable.ToString());
				}
				catch(Exception e)
				{
					Constants_Enums.SetErrorEvent(this,new ErrorEventArgs("Ошибка сохр. параметров табл. экрана "+
														ParentScreen.Name+"."+e.Message,0));
					ok=false;
				}
				finally
				{	if(sw!=null){sw.Flush();sw.Close();}	}
				return ok;
			}
		}
	}
}
