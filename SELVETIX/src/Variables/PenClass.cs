/*
 * Holds one chart pen: its scale limits, colour, width, line style and decimals, the C1 and
 * Infragistics series that draw it, and the nested UstClass (setpoint) and TrendClass objects
 * attached to it. Points reach the pen through SerieArray, which FromArhToSeries fills from the
 * device database block by block (thinning with FilterArray), LoadSettings fills from a saved
 * file, and CalcFunc computes from other pens' SerieArray through Func. From SerieArray the pen
 * builds Serie, ErrSerie and the workTable bound to INFRAserie. Each UstClass and TrendClass then
 * reads its own state changes from the database and traces series against the pen's SerieArray, so
 * the pen's points must be loaded first. Settings are line-ordered text files whose write order in
 * the SaveSettings methods must match the read order in the LoadSettings methods.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using C1.Win.C1Input;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Shared;
using System.Windows.Forms;
using SELVETIX;
using System.Data;
using C1.Win.C1Chart;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;

namespace SELVETIX.Variables
{
	/// <summary>
	/// Pen object: owns its setpoint and trend lists (Ust, Trend) and the drawing pen wPen, all
	/// released by Dispose; the finalizer also calls Dispose, which then suppresses finalization.
	/// </summary>
	public class PenClass: NamesClass, IDisposable
	{
		/// <summary>
		/// Owning device; through it the pen reaches the device's pen list, the selected screen
		/// with its DPen list, and the database used by every block read.
		/// </summary>
		public DeviceVariables ParentDevice;
		public FuncCalc Func = new FuncCalc();
		public string StrRazm = "°C";			//строковое представление размерности пера
		public byte Razm;						//размерность
		public bool Razm_new;					//true - выполнена смена размерности
		public byte color = 8;					//цвет пера
		public int width = 2;					//ширина
		public int LineStyle;					//стиль линии (сплошная/точки)
		public byte zn = 2;						//количество знаков после запятой
		/// <summary>
		/// Set_MaxVal and Set_MinVal keep MinVal strictly below MaxVal; assigning these fields
		/// directly skips that check and the redraw flags.
		/// </summary>
		public double MaxVal = 100;				//максимум шкалы
		public bool gistMaxVal_new;				//true - при рисовании гистограммы был изменен максимум шкалы
		public bool grafMaxVal_new;				//true - при рисовании графика был изменен максимум шкалы
		public double MinVal = -20;				//минимум шкалы
		public bool gistMinVal_new;				//true - при рисовании гистограммы был изменен минимум шкалы
		public bool grafMinVal_new;				//true - при рисовании графика был изменен минимум шкалы
		public DBTree.Pen_Class DBPen;			//Класс Дерева базы
		public int Index;						//Индекс пера
		[NonSerialized]
		public int MaxUstCount = 10;			//максимальное количество уставок
		public bool UstCollapsed;				//состояние выборки уставок: true-свернуто, false-развёрнуто
		/// <summary>
		/// Entries are UstClass objects; their Index comes from AddUst and names their settings
		/// folder, and differs from the list position that UstClass.Checked uses for the DPen code.
		/// </summary>
		public ArrayList Ust = new ArrayList();	//Содержит массив уставок
		[NonSerialized]
		public int MaxTrendCount = 10;			//максимальное количество трендов
		public bool TrdCollapsed;				//состояние выборки трендов: true-свернуто, false-развёрнуто
		public ArrayList Trend = new ArrayList();//Содержит массив трендов
		public bool PenCollapsed = true;		//Раскрыть-свернуть пера
		public DrawingVALMETRA.PenVALMETRA wPen;			//Ссылка на перо рисования
		public byte DataType;					//0 - периодический; 1 - полученный
		public byte GMode = 1;					//0 - OFF; 1 - ON
		public bool GMode_new;					//true - нужно перерисовать графику
		/// <summary>
		/// PointCount, Pcount and CurPointCount hold SerieArray sizes: LoadSettings sets all three,
		/// FromArhToSeries updates CurPointCount as blocks arrive.
		/// </summary>
		public long PointCount;
		public long Pcount;
		public long CurPointCount;
		public bool DXLflag;
		[NonSerialized]
		public bool UstHiSeted;
		[NonSerialized]
		public bool UstLoSeted;
		/// <summary>
		/// The setter never writes pChecked itself; Set_GMode does that and also shows or hides
		/// Serie, so Checked and GMode stay in step.
		/// </summary>
		public bool Checked {					//True - перо на графике (для разработчика - перо нарисовано)
			get{ return pChecked; }
			set{
				if(value != pChecked){
					if(value)Set_GMode(1);
					else Set_GMode(0);
				}
			}
		}
		private bool pChecked = true;
		private bool pErrChecked;						//True - ошибки выбоки переданны активному графику
		/// <summary>
		/// Shows or hides this pen's error series on the selected screen, where it is tracked as a
		/// DPen named from the pen name, " | " and ErrorCaption.
		/// </summary>
		public bool ErrChecked {
			get{ return pErrChecked; }
			set {
				if (value != pErrChecked) {
					pErrChecked = value;
					if (value) {
						// If the screen already has that DPen, the flag stays true but ErrSerie's
						// display is left as it was.
						foreach (DPenClass dp in ParentDevice.SelectedScreen().DPen) {
							if (dp.Name == Name + " | " + Constants_Enums.ErrorCaption) {
								return;
							}
						}
						// AddDPen's second argument selects the sub-series: 1 for the error
						// series, 2 plus the position in Ust for a setpoint, 2 plus Ust.Count plus
						// the position in Trend for a trend.
						int PenIndex = ParentDevice.Pen.IndexOf(this);
						ParentDevice.SelectedScreen().AddDPen(PenIndex, 1);
						ParentDevice.SelectedScreen().Graphic.Set_DiskrEnable(1);
						ErrSerie.Display = SeriesDisplayEnum.Show;
					}
					else {
						ErrSerie.Display = SeriesDisplayEnum.Hide;
						// Returning right after Remove stops the loop from continuing over the
						// changed collection; only the first matching DPen is removed.
						foreach (DPenClass dp in ParentDevice.SelectedScreen().DPen) {
							if (dp.Name == Name + " | " + Constants_Enums.ErrorCaption) {
								ParentDevice.SelectedScreen().DPen.Remove(dp);
								return;
							}
						}
					}
				}
			}
		}
		private string pComments = "";
		/// <summary>
		/// Also serves as Serie's tooltip text, so a change updates the chart's hover text; an
		/// unchanged value does nothing.
		/// </summary>
		public string Comments {						//Содержит описание измерения
			get { return pComments; }
			set {
				if (value != pComments) {
					pComments = value;
					Serie.TooltipText = value;
				}
			}
		}
		/// <summary>
		/// LoadSettings replaces both with the first and last SerieArray times. EndTime also bounds
		/// the block loop in FromArhToSeries: while it keeps this initial value, any MinT after it
		/// skips that loop and only GetFastData supplies points.
		/// </summary>
		public DateTime StartTime = new DateTime(1753, 1, 2);	//время начала отображения
		public DateTime EndTime = new DateTime(1753, 1, 2);		//время конца отображения
		private uint pFilterStep = 2;			//шаг фильтрации сыровых данных при формировании графика
		/// <summary>
		/// The setter keeps only the highest set bit among the low 20 bits, so the step is always a
		/// power of two: 6 (binary 110) becomes 4, 12 becomes 8; 0, or a value with only higher
		/// bits set, leaves the step unchanged.
		/// </summary>
		public uint FilterStep {						// отсчёты на пиксель для фильтрации
			get {
				return pFilterStep;
			}
			set {
				uint uBit = 0x1;
				for (int i = 0; i < 20; i++) {
					if ((value & uBit) == uBit) {
						pFilterStep = uBit;
					}
					uBit = uBit << 1;
				}
			}
		}
		/// <summary>
		/// Serie carries the pen's line and ErrSerie marks error stretches; FromArhToSeries
		/// rebuilds both, LoadSettings only Serie.
		/// </summary>
		public ChartDataSeries Serie = new ChartDataSeries();
		public ChartDataSeries ErrSerie = new ChartDataSeries();
		/// <summary>
		/// INFRAserie is bound to workTable in FromArhToSeries, which replaces workTable with a new
		/// table on every call, so a reference kept elsewhere goes stale.
		/// </summary>
		public NumericTimeSeries INFRAserie = new NumericTimeSeries();
		public DataTable workTable = new DataTable("Values");
		//массив для изменения высоты линии в случае фильтации
		public bool[] Y15mass = new bool[5];
		private float pValueOnPixel;					//кол-во значений измеряемой величины в одном пикселе
		/// <summary>
		/// Negative values are stored as 0.
		/// </summary>
		public float ValueOnPixel {
			get { return pValueOnPixel; }
			set {
				if (value < 0) {
					value = 0;
				}
				pValueOnPixel = value;
			}
		}
		[NonSerialized]
		public float gValueOnPixel;						//кол-во значений измеряемой величины в одном пикселе(по горизонтали)
		private int X;									//координата позиции курсора
		/// <summary>
		/// Cursor coordinates; x and y clamp negatives to 0, while xold, yold and the x1, xold1,
		/// yold1 fields are stored as given.
		/// </summary>
		public int x {
			get { return X; }
			set {
				if (value < 0) {
					value = 0;
				}
				X = value;
			}
		}
		public int xold;
		[NonSerialized]
		private int Y;									//координата позиции курсора
		public int y {
			get { return Y; }
			set {
				if(value<0){
					value = 0;
				}
				Y = value;
			}
		}
		[NonSerialized]
		public int yold;
		public int DataIndex = -1;
		public int x1;
		public int xold1;
		public int yold1;
		/// <summary>
		/// FromArhToSeries resets these to double.MinValue and double.MaxValue, then scans
		/// SerieArray: MaxPoint takes every value, MinPoint only values other than -11111 with
		/// Error 0.
		/// </summary>
		public double MaxPoint;							//Максимальное значение на графике пера
		public double MinPoint;							//Минимальное значение на графике пера
		public bool FirstPoint;							//Признак рисования первой точки (для графиков на одном Y)
		public bool ErrPix;             //Флаг подписи ошибки на графике
		/// <summary>
		/// Builds the drawing pen and both chart series from the default colour index 8 and width
		/// 2; ErrSerie starts hidden and out of the legend until ErrChecked shows it.
		/// </summary>
		public PenClass(DeviceVariables ParentDevice, string name){
			this.Name = name;
			Y15mass[0] = true;
			this.ParentDevice = ParentDevice;
			wPen = new DrawingVALMETRA.PenVALMETRA(Constants_Enums.ColorList[color], width);
			Ust.TrimToSize();
			Trend.TrimToSize();
			Serie.Label = name;
			Serie.SymbolStyle.Shape = SymbolShapeEnum.None;
			Serie.LineStyle.Color = Constants_Enums.ColorList[color];
			Serie.LineStyle.Thickness = width;
			// Style 0 is the only style that does not look up this pen's position in
			// ParentDevice.Pen.
			Set_LineStyle("0");
			Serie.SymbolStyle.Color = Serie.LineStyle.Color;
			Serie.SymbolStyle.Size = 6;
			Serie.SymbolStyle.OutlineColor = Color.Black;
			//для ошибок
			ErrSerie.Label = "#err"+name;
			ErrSerie.LineStyle.Color = Constants_Enums.ErrorColor;
			ErrSerie.LineStyle.Thickness = width+2;
			ErrSerie.LineStyle.Pattern = LinePatternEnum.Dash;
			ErrSerie.SymbolStyle.Shape = SymbolShapeEnum.InvertedTri;
			ErrSerie.SymbolStyle.Color = Constants_Enums.ErrorColor;
			ErrSerie.SymbolStyle.OutlineColor = Color.DarkGray;
			ErrSerie.SymbolStyle.Size = 10;
			ErrSerie.LegendEntry = false;
			ErrSerie.Display = SeriesDisplayEnum.Hide;

		}
		~PenClass(){Dispose();}
		/// <summary>
		/// Releases wPen and empties the setpoint and trend lists; the child objects are only
		/// dropped from the lists.
		/// </summary>
		public void Dispose(){
			wPen.Dispose();
			Ust.Clear();
			Trend.Clear();
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Setting it pushes the same value to Checked of every setpoint, so each adds or removes
		/// its own DPen; an unchanged value does nothing.
		/// </summary>
		public bool UstsChecked {			//True - все уставки на графике
			get{ return pUstsChecked; }
			set{
				if(value != pUstsChecked){
					pUstsChecked = value;
					foreach(UstClass ust in Ust){
						ust.Checked = value;
					}
				}
			}
		}
		private bool pUstsChecked;
		/// <summary>
		/// Same as UstsChecked, applied to every trend's Checked.
		/// </summary>
		public bool TrdsChecked {			//True - все тренды на графике
			get{ return pTrdChecked; }
			set{
				if(value != pTrdChecked){
					pTrdChecked = value;
					foreach(TrendClass trd in Trend){
						trd.Checked = value;
					}
				}
			}
		}
		private bool pTrdChecked;
//процедуры установки и получения параметров пера
		public void Set_Razm(byte val){
			// Out-of-range values are clamped to the last index of RazmRus rather than rejected;
			// Razm_new is raised even when the value is unchanged.
			if(val>=Constants_Enums.RazmRus.Length)val = (byte)(Constants_Enums.RazmRus.Length-1);
			Razm = val;
			Razm_new = true;
		}
		public byte Get_Razm(){
			return Razm;
		}
		public void Set_color(byte val){
			// Clamps to the last ColorList entry, then recolours wPen, the line and its symbols;
			// ErrSerie keeps its error colour.
			if(val>=Constants_Enums.ColorList.Length)val = (byte)(Constants_Enums.ColorList.Length-1);
			color = val;
			wPen.Color = Constants_Enums.ColorList[color];
			Serie.LineStyle.Color = Constants_Enums.ColorList[color];
			Serie.SymbolStyle.Color = Serie.LineStyle.Color;
			//INFRAGISTICS
			if (INFRAserie.PEs.Count > 0) {
				INFRAserie.PEs[0].Fill = wPen.Color;
			}
		}
		public byte Get_color(){
			return color;
		}
		/// <summary>
		/// Accepts only a parsed integer from 1 to 5; anything else leaves the width unchanged.
		/// Example: "3" sets wPen and the line to 3 and ErrSerie to 5.
		/// </summary>
		public void Set_width(string val){
			byte err;
			int num = 0;
			num = StrToInt(val, out err);
			if (num > 0 && num < 6 && err == 0) {
				wPen.Width = num;
				width = num;
				Serie.LineStyle.Thickness = width;
				ErrSerie.LineStyle.Thickness = width + 2;
				//Респечатывание тренда и уствок, так как толщину линий не определишь
				foreach (UstClass u in this.Ust) {
					// Every setpoint line is set back to thickness 1, whatever the pen width.
					u.Serie.LineStyle.Thickness = 1;
				}
			}
		}
		/// <summary>
		/// Accepts "0", "1" or "2": 0 is a plain solid line, 1 a solid line with symbols, 2 symbols
		/// without a line; other input is ignored.
		/// </summary>
		public void Set_LineStyle(string val) {
			byte err;
			int num = 0, ind = 0;
			num = StrToInt(val, out err);
			if (num >= 0 && num < 3 && err == 0) {
				LineStyle = num;
				switch (LineStyle) {
					case 0:
						this.Serie.SymbolStyle.Shape = SymbolShapeEnum.None;
						this.Serie.LineStyle.Pattern = LinePatternEnum.Solid;
						break;
					case 1:
						// The symbol shape comes from this pen's position in ParentDevice.Pen
						// wrapped into 1..15: position 0 gives 1, 14 gives 15, 16 gives 2; a pen
						// not in the list (-1) gives 0.
						ind = ParentDevice.Pen.IndexOf(this);
						while (ind > 14)
							ind -= 15;
						ind++;
						this.Serie.SymbolStyle.Shape = (SymbolShapeEnum)Enum.ToObject(typeof(SymbolShapeEnum), ind);
						this.Serie.LineStyle.Pattern = LinePatternEnum.Solid;
						break;
					case 2:
					default:
						ind = ParentDevice.Pen.IndexOf(this);
						while (ind > 14)
							ind -= 15;
						ind++;
						this.Serie.SymbolStyle.Shape = (SymbolShapeEnum)Enum.ToObject(typeof(SymbolShapeEnum), ind);
						this.Serie.LineStyle.Pattern = LinePatternEnum.None;
						break;
				}
			}
		}
		/// <summary>
		/// Number of decimals; only a parsed 0 to 5 is accepted.
		/// </summary>
		public void Set_zn(string val){
			byte err;
			int num = 0;
			num = StrToInt(val, out err);
			if (num >= 0 && num < 6 && err == 0) {
				zn = (byte)num;
			}
		}
		/// <summary>
		/// Parses the new scale top; it is ignored on a parse error, when equal to the current
		/// value, or when not above MinVal. An accepted change is logged with old and new values
		/// and raises both redraw flags. Example: with MinVal -20, "-20" is rejected and "-19.5"
		/// accepted.
		/// </summary>
		public void Set_MaxVal(string val){
			byte err;
			double d = 0.0;
			d = StrToFloat(val, out err);
			//если введёны правильные значения и они разные
			if (err == 0 && d != MaxVal) {
				if (d <= MinVal) {
					return;
				}
				Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(Name + "->Изменён верхний предел шкалы: " + MaxVal.ToString() + " >> " + d.ToString(), 0));
				MaxVal = d;
				//отметка о том, что уставки и тренды необходимо перерисовать(была смена масштаба)
				gistMaxVal_new = true;
				grafMaxVal_new = true;
			}
		}
		/// <summary>
		/// Mirror of Set_MaxVal: the new bottom must parse, differ from MinVal and lie strictly
		/// below MaxVal.
		/// </summary>
		public void Set_MinVal(string val){
			byte err;
			double d = 0.0;
			d = StrToFloat(val, out err);
			//если введёны правильные значения и они разные
			if (err == 0 && d != MinVal) {
				if (d >= MaxVal) {
					return;
				}
				Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(Name + "->Изменён нижний предел шкалы: " + MinVal.ToString() + " >> " + d.ToString(), 0));
				MinVal = d;
				//отметка о том, что уставки и тренды необходимо перерисовать(была смена масштаба)
				gistMinVal_new = true;
				grafMinVal_new = true;
			}
		}
		/// <summary>
		/// Values past the OnOff table are clamped to its last index; 0 hides Serie and clears
		/// pChecked, any other value shows it, and GMode_new is raised in either case.
		/// </summary>
		public void Set_GMode(byte val){
			if(val>=Constants_Enums.OnOff.Length)val = (byte)(Constants_Enums.OnOff.Length-1);
			GMode = val;
			if(val == 0){
				pChecked = false;
				Serie.Display = SeriesDisplayEnum.Hide;
			}else {
				pChecked = true;
				Serie.Display = SeriesDisplayEnum.Show;
			}
			GMode_new = true;
		}		
		/// <summary>
		/// Creates a setpoint whose Index is one more than the largest existing Index, so an empty
		/// list gives 1 and indexes 1 and 3 give 4; freed indexes below the maximum are not reused.
		/// </summary>
		public UstClass AddUst(string Name){
			int maxind=0, newInx;
			object syncUst;
			// SyncRoot is held while scanning and adding, so two AddUst calls cannot compute the
			// same Index.
			Monitor.Enter(syncUst = this.Ust.SyncRoot);
			try {
				//ищем максимальный индекс уставки
				maxind = 0;
				int count = this.Ust.Count;
				foreach (UstClass u in this.Ust) {
					if (u.Index > maxind) {
						maxind = u.Index;
					}
				}
				maxind++;
				//добавляем уставку
				newInx = this.Ust.Add(new UstClass(this, Name));
				((UstClass)Ust[newInx]).Index = maxind;
				Ust.TrimToSize();
			} finally {
				Monitor.Exit(syncUst);
			}
			// The new item is read back after the lock is released, by the position Add returned.
			return ((UstClass)Ust[newInx]);
		}
		/// <summary>
		/// Same scheme as AddUst: a trend's Index is the largest existing trend Index plus 1,
		/// computed and added under the Trend list's SyncRoot.
		/// </summary>
		public TrendClass AddTrend(string Name){
			int maxind=0, newInx;
			object syncTrend;
			Monitor.Enter(syncTrend = Trend.SyncRoot);
			try{
				//ищем максимальный индекс тренда
				maxind = 0;
				int count = Trend.Count;
				foreach(TrendClass t in Trend){
					if(t.Index>maxind){
						maxind = t.Index;
					}
				}
				maxind++;
				//добавляем тренд
				newInx = Trend.Add(new TrendClass(this, Name));
				((TrendClass)Trend[newInx]).Index = maxind;
				Trend.TrimToSize();
			}finally {
				Monitor.Exit(syncTrend);
			}
			return ((TrendClass)Trend[newInx]);
		}
		/// <summary>
		/// Loads the pen from LoadDir\Pen.selvetix, one value per line in the order SaveSettings
		/// writes them, then fills SerieArray and Serie; returns false only when an exception
		/// escapes, and true with nothing loaded when the file is missing.
		/// </summary>
		public bool LoadSettings(string LoadDir){
			string str = "";
			byte err = 0;
			bool b = true;
			DateTime dt;
			double val;
			byte stat;
			try {
				System.IO.FileInfo fi = new System.IO.FileInfo(LoadDir + "\\Pen.selvetix");
				if (fi.Exists) {
					using (System.IO.StreamReader sr = fi.OpenText()) {
						// Line order: name, unit text, colour, width, data type, decimals,
						// maximum, minimum, mode, function text, comments, line style, then one
						// input pen name per remaining line.
						Set_Name(sr.ReadLine());
						Serie.Label = Name;
						StrRazm = sr.ReadLine();
						Set_color(StrToByte(sr.ReadLine(), out err));
						Set_width(sr.ReadLine());
						DataType = StrToByte(sr.ReadLine(), out err);
						Set_zn(sr.ReadLine());
						str = sr.ReadLine();
						string strMin = sr.ReadLine();
						// The minimum is applied before and after the maximum because each setter
						// refuses a value on the wrong side of the other limit. Example: range
						// -20..100 and saved 200..300: the first Set_MinVal(200) is refused,
						// Set_MaxVal(300) passes, the second Set_MinVal(200) passes.
						Set_MinVal(strMin);
						Set_MaxVal(str);
						Set_MinVal(strMin);
						Set_GMode(StrToByte(sr.ReadLine(), out err));
						Func.Function = sr.ReadLine();
						str = sr.ReadLine();
						// A missing comments line (end of file) leaves Comments unchanged.
						if (str != null) {
							Comments = str;
						}
						Set_LineStyle(sr.ReadLine());
						str = sr.ReadLine();
						// Each remaining line names an input pen; every device pen with that name
						// is added to Func as parameter D1, D2 and so on, in file order.
						while (str != null) {
							foreach (PenClass pd in ParentDevice.Pen) {
								if (pd.Name == str) {
									Func.AddParam("D" + (Func.IOParams.Count + 1).ToString(), pd);
								}
							}
							//следующая строка
							str = sr.ReadLine();
						}
					}

					// A received pen restores its points from SerieData.pen, three lines per
					// point: time, value, status; a triple that throws while being added is
					// skipped.
					if (DataType == 1) {//загрузим содержимое пера полученного через связь
						fi = new System.IO.FileInfo(LoadDir + "\\SerieData.pen");
						if (fi.Exists) {
							using (System.IO.StreamReader sr1 = fi.OpenText()) {
								SerieArray.Clear();
								SerieArray.TrimToSize();
								str = sr1.ReadLine();
								while (str != null) {
									try {
										dt = StrToDateTime(str, out err);
										str = sr1.ReadLine();
										val = StrToFloat(str, out err);
										str = sr1.ReadLine();
										stat = StrToByte(str, out err);
										str = sr1.ReadLine();
										SerieArray.Add(new DB.PenData(dt, val, stat));
									} catch {}
								}
							}
						}
					} else{//если перо периодического запрета
						// Any other data type is recomputed by CalcFunc; when it has inputs, those
						// pens' SerieArray must already be filled for a non-empty result.
						CalcFunc();
					}

					//определить StartTime И EndTime по массиву
					if (SerieArray.Count > 0) {
						StartTime = (SerieArray[0] as DB.PenData).DT;
						EndTime = (SerieArray[SerieArray.Count - 1] as DB.PenData).DT;
						PointCount = (long)SerieArray.Count;
						Pcount = (uint)SerieArray.Count;
						CurPointCount = SerieArray.Count;
					}
					//формируем массив для отображения, даже если вычисленное перо, иначе экран будет пуст
					Serie.PointData.Clear();
					foreach (DB.PenData penData in SerieArray) {
						Serie.X.Add(penData.DT);
						Serie.Y.Add(penData.Value);
					}
				}
			} catch {
				b = false;
			}
			return b;
		}
		/// <summary>
		/// Writes PrjName\Pens\Index\Pen.selvetix in the line order LoadSettings reads, plus
		/// SerieData.pen for received pens; failures raise an error event and return false.
		/// </summary>
		public bool SaveSettings(){
			string PenDir = ParentDevice.PrjName+"\\Pens\\"+Index.ToString();
			System.IO.StreamWriter sw = null;
			bool ret = true;
			try{
				if(!System.IO.Directory.Exists(PenDir)){
					System.IO.Directory.CreateDirectory(PenDir);
				}
				System.IO.FileStream fs = System.IO.File.Create(PenDir+"\\Pen.selvetix");				
				sw = new System.IO.StreamWriter(fs);
				sw.WriteLine(Name);
				sw.WriteLine(StrRazm.ToString());
				sw.WriteLine(color.ToString());
				sw.WriteLine(width.ToString());
				sw.WriteLine(DataType.ToString());
				sw.WriteLine(zn.ToString());
				sw.WriteLine(MaxVal.ToString());
				sw.WriteLine(MinVal.ToString());
				sw.WriteLine(GMode.ToString());
				sw.WriteLine(Func.Function);
				sw.WriteLine(Comments);
				sw.WriteLine(LineStyle.ToString());
				foreach (FuncCalc.TParam tp in Func.IOParams) { 
					sw.WriteLine(tp.Var.Name);
				}
				sw.Flush();
				// The first writer is closed and nulled so the finally block only closes the
				// second writer or one left open by an exception.
				sw.Close();
				sw=null;
				if(DataType == 1){//запись полученного пера в файл(всю выборку)
					fs = System.IO.File.Create(PenDir+"\\SerieData.pen");
					sw=new System.IO.StreamWriter(fs);
					foreach(DB.PenData penData in SerieArray){//запись в файл
						// Times use the fixed pattern dd.MM.yyyy HH:mm:ss, so sub-second parts are
						// not saved; values use the current culture's ToString.
						sw.WriteLine(penData.DT.ToString("dd.MM.yyyy HH:mm:ss"));
						sw.WriteLine(penData.Value.ToString());
						// The Error field is the third line, which LoadSettings reads back as the
						// status byte.
						sw.WriteLine(penData.Error.ToString());
					}
				}
			}catch(Exception e){
				Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка сохр. параметров пера "+Name+"."+e.Message, 0));
				ret = false;
			}finally{
				if(sw != null){ sw.Flush(); sw.Close(); }
			}
			return ret;
		}
		
		
		/// <summary>
		/// Both wrappers pass DBPen to the device database; FromArhToSeries calls SetDBIndex before
		/// reading blocks through GetDBBlock.
		/// </summary>
		public bool SetDBIndex(DateTime DT, int IDtype){
			return ParentDevice.DataBase.SetIndex(DBPen, DT, IDtype);
		}
		public bool GetBlock(long Count, ref ArrayList tmpList){
			return ParentDevice.DataBase.GetBlock(DBPen, Count, ref tmpList);
		}
		/// <summary>
		/// Fills ArDB with at least GetingPointCount points read in one direction: Side &lt;= 0
		/// reads with a negative count and inserts each block at the front, Side &gt; 0 with a
		/// positive count and appends. Returns true also when the database runs out early, false
		/// only on an exception.
		/// </summary>
		public bool GetDBBlock(long Side, ref ArrayList ArDB){//Загрузка ArDB из Базы
			try {
				if (Side <= 0) {//слева
					Side = -1;
				}
				if (Side > 0) {//справа
					Side = 1;
				}
				long count = Constants_Enums.GetingPointCount * Side;
				int add = 0;
				ArDB.Clear();
				ArDB.TrimToSize();
				ArrayList tmpArList = new ArrayList();
				// add first holds the size of the new block, then the total in ArDB, which is what
				// the loop condition tests.
				while (add < Constants_Enums.GetingPointCount) {
					//получение данных
					ParentDevice.DataBase.GetBlock(DBPen, count, ref tmpArList);
					//вычисление долюченного количества
					add = tmpArList.Count;
					// An empty block ends the read with whatever ArDB already holds.
					if (add <= 0) {
						return true;
					}
					//фильтрация если необходимо
					if (FilterStep > 2) {
						FilterArray(FilterStep, ref tmpArList);
					}
					//добавить в массив
					if (Side == 1) {//если справа - добавляем
						ArDB.AddRange(tmpArList);
					} else {//если слева - вставляем
						ArDB.InsertRange(0, tmpArList);
					}
					add = ArDB.Count;
				}	
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Thins a list by keeping, for each window of Filtstep points, only its lowest and highest
		/// value in their original order, so peaks survive. Example: step 4 and values 5, 9, 1, 7
		/// keep 9 (position 1) then 1 (position 2). ArDB is replaced by the new list; an empty
		/// input gives an empty list.
		/// </summary>
		public void FilterArray(uint Filtstep, ref ArrayList ArDB){//фильтрация массива данных
			int cnt = ArDB.Count;
			ArrayList tmpList = new ArrayList();
			tmpList.Clear();
			int iMin, iMax;
			double fMin, fMax;
			// The last window may be shorter; the j < cnt check skips positions past the end.
			for (int i = 0; i < cnt; i += (int)Filtstep) {
				iMin = iMax = i;
				fMin = fMax = (ArDB[i] as DB.PenData).Value;
				for (int j = i; j < i + Filtstep; j++) {
					if (j < cnt) {
						if ((ArDB[j] as DB.PenData).Value < fMin) {
							fMin = (ArDB[j] as DB.PenData).Value;
							iMin = j;
						}
						if ((ArDB[j] as DB.PenData).Value > fMax) {
							fMax = (ArDB[j] as DB.PenData).Value;
							iMax = j;
						}
					}
				}
				// A flat window, where one point is both minimum and maximum, keeps one point;
				// otherwise two.
				if (iMin == iMax) {
					tmpList.Add((DB.PenData)ArDB[iMin]);
				} else if (iMin < iMax) {
					tmpList.Add((DB.PenData)ArDB[iMin]);
					tmpList.Add((DB.PenData)ArDB[iMax]);
				} else {
					tmpList.Add((DB.PenData)ArDB[iMax]);
					tmpList.Add((DB.PenData)ArDB[iMin]);
				}
			}
			ArDB = tmpList;
		}
		/// <summary>
		/// Rebuilds SerieArray, Serie, ErrSerie, MaxPoint, MinPoint and the Infragistics table for
		/// MinT..MaxT from the database. Returns an empty string on success or when stopped,
		/// otherwise a read-error, no-data or exception message.
		/// </summary>
		public string FromArhToSeries(DateTime MinT, DateTime MaxT){
			//Формирование серии для графика
			string str = "";
			try {
				ArrayList ar = new ArrayList();
				SerieArray.Clear();
				// Resets the thinning step to 2, the value at which GetDBBlock does not filter.
				FilterStep = 2;
				Serie.PointData.Clear();
				ErrSerie.PointData.Clear();
				MaxPoint = double.MinValue;
				MinPoint = double.MaxValue;

				//==============================================вариант с таблицей
				//создание таблицы
				workTable.Columns.Clear();
				workTable.Clear();
				// A new table, named with this pen's Index, replaces the old one on every call.
				workTable = new DataTable("Values" + Index.ToString());
				//столбец для определяющих ограничений
				DataColumn cT = workTable.Columns.Add("Time", typeof(DateTime));
				cT.AllowDBNull = true;
				cT.Unique = false;
				DataColumn c = workTable.Columns.Add("Value", typeof(double));
				//идём с меньшего к большему
				if (!SetDBIndex(MinT, 1)) {//переместить время
					return "";
				}

				DateTime geterEndDT = MinT;
				//запарывание из базы данных коллекции точек ArLDBmin заданной длины с учётом первого блока
				while (geterEndDT < MaxT && geterEndDT < EndTime) {
					System.Windows.Forms.Application.DoEvents();
					//получение блока
					if (!GetDBBlock(1, ref ar)) {
						str = Constants_Enums.ArhLListGetDataErr;
						break;
					}
					if (ar.Count == 0) {
						if (SerieArray.Count == 0) {
							//подходящие данные не найдены
							str = Constants_Enums.ArhLListNoData;
						}
						break;
					}
					//убрать старьё, если есть
					while (ar.Count > 0 && (ar[ar.Count - 1] as DB.PenData).DT < MinT) {
						ar.RemoveAt(ar.Count - 1);
					}
					//выход
					if (ar.Count == 0) {
						break;
					}
					System.Windows.Forms.Application.DoEvents();
					//добавить данные к коллекции SerieArray			
					SerieArray.AddRange(ar);
					CurPointCount = SerieArray.Count;
					System.Windows.Forms.Application.DoEvents();
					//определить последнее значение геттера
					if (SerieArray.Count > 0) {
						geterEndDT = (SerieArray[SerieArray.Count - 1] as DB.PenData).DT;
					}
					//фильтрация большого числа точек
					if (SerieArray.Count > Constants_Enums.MaxSerPointCount) {
						FilterStep *= 2;
						FilterArray(4, ref SerieArray);
					}
					//выход если была нажата кнопка прерывания
					if (ParentDevice.LoadBreakFlag) {
						return "";
					}
				}
				//достижение последнего значения и формировние графика
				ParentDevice.DataBase.GetFastData(this.DBPen, MinT, MaxT, Constants_Enums.MaxSerPointCount, ref ar);
				SerieArray.AddRange(ar);
				// Everything from the first point later than MaxT onward is cut off; checking the
				// last point first avoids the scan when nothing is late.
				if ((SerieArray.Count > 0) && ((SerieArray[SerieArray.Count - 1] as DB.PenData).DT > MaxT)) {
					for (int i = 0; i < SerieArray.Count; i++) {
						if ((SerieArray[i] as DB.PenData).DT > MaxT) {
							SerieArray.RemoveRange(i, SerieArray.Count - i);
							break;
						}
					}
				}
				CurPointCount = SerieArray.Count;
				//создание списка для ошибок SerieErrArray
				bool errFlag = false;
				DB.PenData LastErrData = null;
				int countofConnect=0;
				double tmpV1=0, tmpV2=0;
				DateTime tmpT1=DateTime.MinValue, tmpT2=DateTime.MaxValue;
				foreach (DB.PenData pd in SerieArray) {
					if (pd.Error != 0 && pd.Error != 190 && pd.Error != 191) { //если есть ошибка
						if (LastErrData != null) {//предыдущая точка была ошибкой - добавляем только одну точку
							errFlag = true;
							ErrSerie.X.Add(LastErrData.DT);
							ErrSerie.Y.Add(LastErrData.Value);
						}
					} else {//если ошибки нет
						// Codes 190 and 191 are not errors here and close an open error stretch,
						// but are not remembered; they move the remembered point's DT forward to
						// their own time, changing that PenData object inside SerieArray itself.
						if (pd.Error != 190 && pd.Error != 191) {
							LastErrData = pd;
						} else if (LastErrData != null) {
							LastErrData.DT = pd.DT;
						}
						if (errFlag) {//предыдущая точка была ошибкой - добавляем две точки
							errFlag = false;
							ErrSerie.X.Add(pd.DT);
							ErrSerie.Y.Add(pd.Value);
							ErrSerie.X.Add(pd.DT);
							ErrSerie.Y.Add(-11111);
						}
					}
					//add to Serie collection
					Serie.X.Add(pd.DT);
					Serie.Y.Add(pd.Value);
					//определяем максимум-минимум графика
					if (this.MaxPoint < pd.Value) {
						MaxPoint = pd.Value;
					}
					if (pd.Value != -11111 && pd.Error == 0) {
						if (this.MinPoint > pd.Value) {
							MinPoint = pd.Value;
						}
					}

					//INFRAgestics
					//создание связанного списка 
					if (pd.Value != -11111 && pd.Error == 0) {

						// Valid points are grouped by elevens, and each group adds only its lowest
						// and highest point, in time order, to workTable. Example: 23 valid points
						// in a row give two rows per full group plus two for the single leftover
						// point, six rows.
						if (countofConnect == 0) {
							tmpV1 = tmpV2 = pd.Value;
							tmpT1 = tmpT2 = pd.DT;
							countofConnect += 1;
						} else {
							if (countofConnect < 11) {
								if (pd.Value < tmpV1) {
									tmpV1 = pd.Value;
									tmpT1 = pd.DT;
								}
								if (pd.Value > tmpV2) {
									tmpV2 = pd.Value;
									tmpT2 = pd.DT;
								}
								countofConnect += 1;
							} 
							// When minimum and maximum are the same sample (equal times) the else
							// branch writes it twice.
							if (countofConnect >= 11) {
								if (tmpT1 < tmpT2) {
									workTable.Rows.Add(new object[] { tmpT1, tmpV1 });
									workTable.Rows.Add(new object[] { tmpT2, tmpV2 });
								} else {
									workTable.Rows.Add(new object[] { tmpT2, tmpV2 });
									workTable.Rows.Add(new object[] { tmpT1, tmpV1 });
								}
								countofConnect = 0;
							}
						}
					} else {
						// An invalid point closes the open group and then adds a row with a null
						// Value at its own time.
						if (countofConnect > 0) {
							if (tmpT1 < tmpT2) {
								workTable.Rows.Add(new object[] { tmpT1, tmpV1 });
								workTable.Rows.Add(new object[] { tmpT2, tmpV2 });
							} else {
								workTable.Rows.Add(new object[] { tmpT2, tmpV2 });
								workTable.Rows.Add(new object[] { tmpT1, tmpV1 });
							}
							countofConnect = 0;
						}
						workTable.Rows.Add(new object[] { pd.DT, null });
					}
				}
				// After the loop the last, shorter group is written the same way.
				if (countofConnect > 0) {// остаток последних (меньше 11) точек
					if (tmpT1 < tmpT2) {
						workTable.Rows.Add(new object[] { tmpT1, tmpV1 });
						workTable.Rows.Add(new object[] { tmpT2, tmpV2 });
					} else {
						workTable.Rows.Add(new object[] { tmpT2, tmpV2 });
						workTable.Rows.Add(new object[] { tmpT1, tmpV1 });
					}
				}
				//показываем INFRAgestic
				INFRAserie.DataBind(workTable, "Time", "Value");
				// A new paint element in the pen colour is added on every call; Set_color later
				// recolours PEs[0].
				INFRAserie.PEs.Add(new PaintElement(this.wPen.Color));
				INFRAserie.Label = this.Name;
			} catch (Exception e) {
				// Any exception returns ErrorCaption and its message; the series may be partly
				// built.
				return Constants_Enums.ErrorCaption+": " + e.Message;
			}
			return str;
		}
		/// <summary>
		/// Computes a derived pen from Func: merges the input pens' SerieArray lists in time order
		/// and evaluates the function at each input time stamp, storing the results in SerieArray.
		/// With no inputs it evaluates once and draws a constant over the selected screen's time
		/// range. Returns a message only when no input has data or the first evaluation fails with
		/// text; otherwise an empty string, also after an exception, which is shown in a message
		/// box.
		/// </summary>
		public string CalcFunc(){
			string str;
			DateTime MinDT = DateTime.MinValue;
			FuncCalc.TParam FastVar=null;
			DB.PenData PD=null;
			bool FlagHole=false;
			bool FirstFlag = true;
			bool errFlag;
			double Val = 0;
			SerieArray.Clear();
			SerieArray.TrimToSize();
			try{
				if(Func.IOParams.Count>0){
					//определяем первую точку из вычисланных(с минимальным временем) - зацикливаемся
					FirstFlag = true;
					// CurId -1 marks an input not yet reached; the input with the earliest first
					// point starts the merge.
					foreach(FuncCalc.TParam Tp in Func.IOParams){
						Tp.CurId = -1;
						if(Tp.Var.SerieArray.Count>0){
							if(FirstFlag){
								FirstFlag = false;
								MinDT = (Tp.Var.SerieArray[0] as DB.PenData).DT;
								FastVar = Tp;
							}else if((Tp.Var.SerieArray[0] as DB.PenData).DT < MinDT){
								MinDT = (Tp.Var.SerieArray[0] as DB.PenData).DT;
								FastVar = Tp;
							}
						}
					}
					//найдена первая точка
					if(FastVar == null){
						str = Constants_Enums.PenAddСalcNoData;
						return str;
					}
					FastVar.CurId = 0;
					// A first evaluation before the loop: an error with non-empty LastError aborts
					// with that text, while an error without text lets the merge run.
					Val = Func.GetFuncResult(out errFlag);
					if(errFlag && Func.LastError.Length>0){
						str = Func.LastError;
						return str;
					}
					while(true){
						//расчёт с помощью точек 
						foreach(FuncCalc.TParam tp in Func.IOParams){
							// Inputs not yet started or already past their last point are fed as
							// -11111 with state 190.
							if(tp.CurId >=0 && tp.CurId < tp.Var.SerieArray.Count){//есть значение
								tp.Var.pValue = (tp.Var.SerieArray[tp.CurId] as DB.PenData).Value;
								tp.Var.State = (tp.Var.SerieArray[tp.CurId] as DB.PenData).Error;
							}else{//значения нет
								tp.Var.pValue = -11111;
								tp.Var.State = 190;
							}
						}
						Val = Func.GetFuncResult(out errFlag);
						if(errFlag){//ошибка
							PD = new DB.PenData(MinDT, -11111, Func.LastErrorCode);
						}else{//нет ошибки
							PD = new DB.PenData(MinDT, Val, 0);
						}
						if(SerieArray.Count == 0){
							SerieArray.Add(PD);
						}else{
							// A point is skipped only when both it and the last stored point are
							// -11111, so a run of failed evaluations leaves a single marker.
							if((SerieArray[SerieArray.Count-1] as DB.PenData).Value != PD.Value || PD.Value != -11111){
								SerieArray.Add(PD);
							}
						}
						//определим следующую точку
						FirstFlag = true;
						// Picks the input whose next point is earliest and advances only it; on
						// equal times the input earlier in IOParams wins. Example: A at 10 and 20,
						// B at 15: results are computed at 10 (B as 190), 15 and 20, then the loop
						// ends because no input has a next point.
						FlagHole = true;
						foreach(FuncCalc.TParam Tp in Func.IOParams){
							if(Tp.CurId + 1 < Tp.Var.SerieArray.Count){
								if(FirstFlag){
									FirstFlag = false;
									MinDT = (Tp.Var.SerieArray[Tp.CurId + 1] as DB.PenData).DT;
									FastVar = Tp;
									FlagHole = false;
								}else if((Tp.Var.SerieArray[Tp.CurId + 1] as DB.PenData).DT < MinDT){
									MinDT = (Tp.Var.SerieArray[Tp.CurId + 1] as DB.PenData).DT;
									FastVar = Tp;
									FlagHole = false;
								}
							}
						}
						//двигаем указатель
						if(FlagHole == false){
							FastVar.CurId++;
						}else{//точек больше нет
							break;
						}
					}
				}else{
					// No inputs: on success two equal points at CurMinTime and CurMaxTime form a
					// flat line; on error SerieArray stays empty.
					Val = Func.GetFuncResult(out errFlag);
					if(!errFlag){
						PD = new DB.PenData(ParentDevice.SelectedScreen().CurMinTime, Val, 0);
						SerieArray.Add(PD);
						PD = new DB.PenData(ParentDevice.SelectedScreen().CurMaxTime, Val, 0);
						SerieArray.Add(PD);
					}
				}
			}catch(Exception e){
				MessageBox.Show(Constants_Enums.ErrorCaption+": "+e.Message, Constants_Enums.ErrorCaption);
			}
			return "";
		}
//=============================================================================
//=============================================================================
#region ClassUstClass
		public class UstClass: NamesClass{
			/// <summary>
			/// Setpoint attached to a pen: holds its level Value, Gister, Type, Major and TimeOut
			/// settings, a C1 series and an alarm zone, and from database state changes builds an
			/// outline between its level and the pen curve for each active interval.
			/// </summary>
			public PenClass ParentPen;
			public DBTree.Ust_Class DBUst;
			public int Index;
			public uint IndexDB;
			public double Value = 23;
			public bool gistValue_new;
			public bool grafValue_new;
			public double Gister = 5;
			public byte Type;
			public bool gistType_new;
			public bool grafType_new;
			public byte Major;
			/// <summary>
			/// TimeOut holds seconds 0..3600 as set by Set_TimeOut, which keeps tsTimeOut equal to
			/// the same span.
			/// </summary>
			public int TimeOut; private TimeSpan tsTimeOut = TimeSpan.FromSeconds(0);
			public DateTime EventTime = DateTime.Now;			//Время события на уставке
			public ChartDataSeries Serie  = new ChartDataSeries();
			public AlarmZone AlZone = new AlarmZone();
			/// <summary>
			/// Changes the level only when parsed and different; logs old and new values and raises
			/// both redraw flags under the object's lock.
			/// </summary>
			public void Set_Value(string val){
				byte err; double d=0.0;
				d = StrToFloat(val, out err);
				if (err == 0 && d != Value) {
					lock (this) {
						Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name + "." + Name + "->Изменено значение уставки: " + Value.ToString() + " >> " + d.ToString(), 0));
						Value = d;
						//признаки того, что необходимо перерисовать графику, так как изменилась уставка
						gistValue_new = true;
						grafValue_new = true;
					}
				}
			}
			/// <summary>
			/// Unlike Set_Value, logs and stores any parsed value, even an unchanged one.
			/// </summary>
			public void Set_Gister(string val){
				byte err; double d=0.0;
				d = StrToFloat(val, out err);
				if (err == 0) {
					lock (this) {
						Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name + "." + Name + "->Изменён гистерезис уставки: " + Gister.ToString() + " >> " + d.ToString(), 0));
						Gister = d;
					}
				}
			}
			/// <summary>
			/// Out-of-range types fall back to 0 instead of being clamped; an actual change logs
			/// the old and new type names, raises the redraw flags and recolours the line and alarm
			/// zone (0, 1, 2 map to UstNonColor, UstUpColor, UstLowColor).
			/// </summary>
			public void Set_Type(byte val){
				lock (this) {
					if (val >= Constants_Enums.UstType.Length) {
						val = 0;
					}
					//если сменили направление
					if (val != Type) {
						Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name + "." + Name + "->Изменён тип уставки: " + Constants_Enums.UstType[Type] + " >> " + Constants_Enums.UstType[val], 0));
						Type = val;
						//необходимо перерисовать уставки
						gistType_new = true;
						grafType_new = true;
						//изменим цвет в соответсвии с направлением
						switch (val) {
							case 0:
								Serie.LineStyle.Color = Constants_Enums.UstNonColor;
								break;
							case 1:
								Serie.LineStyle.Color = Constants_Enums.UstUpColor;
								break;
							case 2:
								Serie.LineStyle.Color = Constants_Enums.UstLowColor;
								break;
						}
						AlZone.BackColor = Serie.LineStyle.Color;
					}
				}
			}
			public byte Get_Type(){
				return Type;
			}
			/// <summary>
			/// Out-of-range values fall back to 0; the change is logged even when the value is the
			/// same.
			/// </summary>
			public void Set_Major(byte val){
				if(val>=Constants_Enums.MajorType.Length){
					val = 0;
				}
				lock(this){
					Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name+"."+Name+"->Изменена мажоритарная логика срабатывания уставки: "+Constants_Enums.MajorType[Major]+" >> "+Constants_Enums.MajorType[val], 0));
					Major = val;
				}
			}
			public byte Get_Major(){
				return Major;
			}
			public void Set_TimeOut(string val){
				byte err; int num=0;
				num = StrToInt(val, out err);
				if (num >= 0 && num < 3601 && err == 0) {
					lock (this) {
						Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name + "." + Name + "->Изменена задержка включения уставки: " + TimeOut.ToString() + " с. >> " + num.ToString() + " c.", 0));
						TimeOut = num;
						tsTimeOut = TimeSpan.FromSeconds(TimeOut);
					}
				}
			}
			private bool pChecked;
			/// <summary>
			/// Same DPen scheme as the pen's ErrChecked, named from the pen name, " | " and this
			/// name; also shows or hides the alarm zone with the series.
			/// </summary>
			public bool Checked {//True - уставка колесом
				get{ return pChecked; }
				set{
					if(value != pChecked){
						pChecked = value;
						if(value){//если маркер включен - вычисляем его индекс
							foreach(DPenClass dp in ParentPen.ParentDevice.SelectedScreen().DPen){
								if(dp.Name == ParentPen.Name + " | " + Name){
									return;
								}
							}
							int PenIndex = ParentPen.ParentDevice.Pen.IndexOf(ParentPen);
							int UstIndex = ParentPen.Ust.IndexOf(this);
							// Code 2 plus the setpoint's position in Ust; removing an earlier
							// setpoint shifts the code of later ones.
							ParentPen.ParentDevice.SelectedScreen().AddDPen(PenIndex, 2 + UstIndex);
							ParentPen.ParentDevice.SelectedScreen().Graphic.Set_DiskrEnable(1);
							Serie.Display = SeriesDisplayEnum.Show;
							AlZone.Visible = true;
						}else{//удаляем
							Serie.Display = SeriesDisplayEnum.Hide;
							AlZone.Visible = false;
							foreach(DPenClass dp in ParentPen.ParentDevice.SelectedScreen().DPen){
								if(dp.Name == ParentPen.Name + " | " + Name){
									ParentPen.ParentDevice.SelectedScreen().DPen.Remove(dp);
									return;
								}
							}
						}
					}
				}
			}
			[NonSerialized]
			private int Y;									//координата позиции курсора
			public int y{
				get{ return Y;}
				set{
					if(value<0){
						value = 0;
					}
					Y = value;
				}
			}
			[NonSerialized]
			public int yold;
			[NonSerialized]
			private int X;									//координата позиции курсора
			public int x{
				get{ return X;}
				set{
					if(value<0){
						value = 0;
					}
					X = value;
				}
			}
			[NonSerialized]
			public int xold;
			/// <summary>
			/// Starts hidden and out of the legend in UstNonColor; the alarm zone is a polygon
			/// sourced from the series' Y data (PolygonSourceEnum.Y), with lower and upper extents
			/// of -12000 and 12000.
			/// </summary>
			public UstClass(PenClass ParentPen, string name){
				this.ParentPen = ParentPen;
				Name = name;
				//Создание линии графика
				Serie.Label = "#ust" + name;
				Serie.SymbolStyle.Shape = SymbolShapeEnum.None;
				Serie.LineStyle.Pattern = LinePatternEnum.Solid;
				Serie.LineStyle.Color = Constants_Enums.UstNonColor;
				Serie.LineStyle.Thickness = 1;
				Serie.LegendEntry = false;
				Serie.Display = SeriesDisplayEnum.Hide;
				AlZone.BackColor = AlZone.ForeColor = Serie.LineStyle.Color;
				AlZone.Shape = AlarmZoneShapeEnum.Polygon;
				AlZone.PolygonData.PolygonSource = PolygonSourceEnum.Y;
				AlZone.LowerExtent = -12000;
				AlZone.UpperExtent = 12000;
				AlZone.Visible = false;
			}

			/// <summary>
			/// Reads Settings\Index\Setting.selvetix under the project's pen folder: name, value,
			/// Gister, type. A missing folder returns silently, a missing file raises an error
			/// event; value and Gister go through their setters and are therefore logged.
			/// </summary>
			public void LoadSettings(){
				string str="";
				System.IO.StreamReader sr=null;
				byte err=0; byte Val=0;
				string Dir = Constants_Enums.PrjDir + ParentPen.ParentDevice.PrjName + "\\Pens\\" + ParentPen.Index.ToString()+"\\Settings\\"+Index.ToString();
				//чтение и загрузка настроек уставки
				try{
					if(!System.IO.Directory.Exists(Dir)){
						return;
					} else if(!System.IO.File.Exists(Dir+"\\Setting.selvetix")){
						Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Файл уставки не найден. Загрузка настроек невозможна.", 0));
					} else {
						sr = new System.IO.StreamReader(Dir+"\\Setting.selvetix");
						Set_Name(sr.ReadLine());
						Set_Value(sr.ReadLine());
						Set_Gister(sr.ReadLine());
						str = sr.ReadLine();
						Val = StrToByte(str, out err);
						if(err == 0){
							Set_Type(Val);
						}
					}
				}catch(Exception e){
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка загр. параметров уставки "+Name+"."+e.Message, 0));
				} finally {
					if (sr != null) {
						sr.Close();
					}
				}
			}
			/// <summary>
			/// Writes the same four lines to ParDir\Settings\Index; for LoadSettings to find them,
			/// ParDir must be PrjDir + PrjName + \Pens\ + the pen's Index.
			/// </summary>
			public bool SaveSettings(string ParDir){
				string DirName = ParDir + "\\Settings\\" + Index.ToString();
				System.IO.StreamWriter sw = null;
				bool ret = true;
				try{
					if(!System.IO.Directory.Exists(DirName)){
						System.IO.Directory.CreateDirectory(DirName);
					}
					System.IO.FileStream fs = System.IO.File.Create(DirName+"\\Setting.selvetix");
					sw = new System.IO.StreamWriter(fs);
					sw.WriteLine(Name);
					sw.WriteLine(Value.ToString());
					sw.WriteLine(Gister.ToString());
					sw.WriteLine(Type.ToString());
				}catch(Exception e){
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка сохр. параметров уставки "+Name+"."+e.Message, 0));
					ret = false;
				} finally {
					if (sw != null) {
						sw.Flush();
						sw.Close();
					}
				}
				return ret;
			}
			/// <summary>
			/// Removes the whole Settings\Index folder recursively; failures only raise an error
			/// event.
			/// </summary>
			public void DeleteSettings(){
				string DirName = Constants_Enums.PrjDir + ParentPen.ParentDevice.PrjName + "\\Pens\\" + ParentPen.Index.ToString()+"\\Settings\\"+Index.ToString();
				try{
					if(System.IO.Directory.Exists(DirName)){
						System.IO.Directory.Delete(DirName, true);
					}
				}catch(Exception e){
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка удал. файла параметров уставки "+Name+"."+e.Message, 0));
				}
			}
			public bool SetDBIndex(DateTime DT, int IDtype){
				return ParentPen.ParentDevice.DataBase.SetIndex(DBUst, DT, IDtype);
			}
			public bool GetBlock(int Count, ref ArrayList tmpList){
				return ParentPen.ParentDevice.DataBase.GetBlock(DBUst, Count, ref tmpList);
			}
			/// <summary>
			/// Builds the setpoint's outline series for MinT..MaxT; does nothing unless the parent
			/// pen has at least two points, so the pen's series must be loaded first.
			/// </summary>
			public string FromArhToSeries(DateTime MinT, DateTime MaxT){
				string str="";
				if(ParentPen.SerieArray.Count>1){
					try{
						ArrayList ar = new ArrayList();
						SerieArray.Clear();
						Serie.PointData.Clear();
						if(!SetDBIndex(MinT, 1)){
							return "";
						}
						DateTime MinDT = MinT;
						bool LastState = false;
						//запарывание из базы данных коллекции точек ArLDBmin заданной длины с учётом первого блока
						while (MinDT < MaxT && SerieArray.Count < 5000) {
							System.Windows.Forms.Application.DoEvents();
							if (!GetBlock(1000, ref ar)) {
								str = Name + ": " + Constants_Enums.ArhLListGetDataErr;
								break;
							}
							if (ar.Count == 0) {
								break;
							}
							System.Windows.Forms.Application.DoEvents();
							//add to Serie collection
							foreach (DB.SetData sd in ar) {
								if (sd.State != LastState) {
									SerieArray.Add(sd);
									LastState = sd.State;
								}
							}
							if (SerieArray.Count > 0) {
								if ((SerieArray[SerieArray.Count - 1] as DB.SetData).DT < MinDT) {
									str = Name + ": " + Constants_Enums.ArhLListLowTimeErr + " / " + (SerieArray[SerieArray.Count - 1] as DB.SetData).DT.ToString("dd.MM.yy HH:mm:ss") + " < " + MinDT.ToString("dd.MM.yy HH:mm:ss");
									break;
								}
								MinDT = (SerieArray[SerieArray.Count - 1] as DB.SetData).DT;
							}
						}
						if ((SerieArray.Count > 0) && ((SerieArray[SerieArray.Count - 1] as DB.SetData).DT > MaxT)) {
							for (int i = 0; i < SerieArray.Count; i++) {
								if ((SerieArray[i] as DB.SetData).DT > MaxT) {
									SerieArray.RemoveRange(i, SerieArray.Count - i);
									break;
								}
							}
						}
						//вычисление точек графика
						if (SerieArray.Count > 0) {
							// Pairs each switch-on with the next switch-off and draws one outline
							// per pair; a final record still on is drawn up to the pen's last
							// point.
							DateTime OnTime = (SerieArray[0] as DB.SetData).DT;
							int startI = 0;
							bool allFlag = true;
							double yh = 0, yl = 0, y1 = 0, y2 = 0, a = 0, b = 0;
							int count = 0;
							foreach (DB.SetData us in SerieArray) {
								count += 1;
								if (count == SerieArray.Count) {
									allFlag = true;
								}
								// allFlag is true after an on record, so only the first off record
								// after it draws.
								if (us.State == true && count < SerieArray.Count) {//включённая уставка
									OnTime = us.DT;
									allFlag = true;
								} else if (allFlag) {
									allFlag = false;
									//добавить ветку от OnTime до OfTime(us)
									DateTime OfTime;
									if (us.State == true) {//если выключаем написать время посл. ошибки
										OnTime = us.DT;
										OfTime = (ParentPen.SerieArray[ParentPen.SerieArray.Count - 1] as DB.PenData).DT;
									} else {
										OfTime = us.DT;
									}
									//добавить точки от OnTime до OfTime
									Serie.X.Add(OnTime);
									// Each outline starts at the setpoint level at OnTime, drops
									// to the pen curve, follows the pen samples to OfTime, returns
									// to the level and ends with a -11111 point separating it from
									// the next outline.
									Serie.Y.Add(Value);
									for (int j = startI; j < ParentPen.SerieArray.Count; j++) {
										//находим в cерии график ParentPen.SerieArray точку со временем OnTime
										if ((ParentPen.SerieArray[j] as DB.PenData).DT >= OnTime) {
											startI = j;
											// The curve value at OnTime is taken from sample j
											// directly when it is the first or last sample or has
											// exactly that time; otherwise it is interpolated
											// between samples j-1 and j.
											if (j == 0 || j == ParentPen.SerieArray.Count - 1 || (ParentPen.SerieArray[j] as DB.PenData).DT == OnTime) {//если в начале прямой или в конце линии или цена деления маленькая - добавляем точку прямо так
												y1 = (ParentPen.SerieArray[j] as DB.PenData).Value;
											} else {
												//вычисление y1
												yh = (ParentPen.SerieArray[j - 1] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
												yl = (ParentPen.SerieArray[j] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
												y1 = (ParentPen.SerieArray[j - 1] as DB.PenData).Value;
												y2 = (ParentPen.SerieArray[j] as DB.PenData).Value;
												// If either neighbour is -11111 or below, the level
												// Value is used instead; equal neighbour times use
												// sample j.
												if (y1 > -11111 && y2 > -11111) {
													if (yh == yl) {
														y1 = (ParentPen.SerieArray[j] as DB.PenData).Value;
													} else {
														// Straight line through both samples with OLE
														// Automation dates as x: a is the intercept, b the
														// slope. Example: x 1 value 10 and x 3 value 20 give
														// a = 5, b = 5, so at x 2 the value is 15.
														a = (y2 * yh - y1 * yl) / (yh - yl);
														if (yh == 0) {
															b = (y2 - a) / yl;
														} else {
															b = (y1 - a) / yh;
														}
														yh = OnTime.ToOADate();
														y1 = b * yh + a;
													}
												} else {
													y1 = Value;
												}
											}
											// Points equal to the level, or to the value just
											// added, are not repeated.
											if (y1 != Value) {//добавляем точку изломанности только если она не = уставке
												Serie.X.Add(OnTime);
												Serie.Y.Add(y1);
											}
											if (y1 != (ParentPen.SerieArray[j] as DB.PenData).Value) {// y - class PenData
												Serie.X.Add((ParentPen.SerieArray[j] as DB.PenData).DT);
												Serie.Y.Add((ParentPen.SerieArray[j] as DB.PenData).Value);
											}
											// Walks forward from j adding pen samples until one
											// reaches OfTime or is the last sample, where the end
											// value is interpolated the same way.
											for (int i = j; i < ParentPen.SerieArray.Count; i++) {
												if ((ParentPen.SerieArray[i] as DB.PenData).DT >= OfTime || i == ParentPen.SerieArray.Count - 1) {
													if (i == 0 || i == ParentPen.SerieArray.Count - 1 || (ParentPen.SerieArray[i] as DB.PenData).DT == OfTime) {//если в начале прямой или в конце или цена деления маленькая - добавляем точку прямо так
														y2 = (ParentPen.SerieArray[i] as DB.PenData).Value;
													} else {
														//вычисление y2
														yh = (ParentPen.SerieArray[i - 1] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
														yl = (ParentPen.SerieArray[i] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
														y1 = (ParentPen.SerieArray[i - 1] as DB.PenData).Value;
														y2 = (ParentPen.SerieArray[i] as DB.PenData).Value;
														if (y1 > -11111 && y2 > -11111) {
															if (yh == yl) {
																y2 = (ParentPen.SerieArray[i] as DB.PenData).Value;
															} else {
																a = (y2 * yh - y1 * yl) / (yh - yl);
																if (yh == 0) {
																	b = (y2 - a) / yl;
																} else {
																	b = (y1 - a) / yh;
																}
																yh = OfTime.ToOADate();
																y2 = b * yh + a;
															}
														} else {
															y2 = Value;
														}
													}
													if (y2 != Value) {//добавляем точку на графике только если она не = y
														Serie.X.Add(OfTime);
														Serie.Y.Add(y2);
													}
													Serie.X.Add(OfTime);
													Serie.Y.Add(Value);
													Serie.X.Add(OfTime);
													Serie.Y.Add(-11111);
													break;
												} else {//не включено?
													Serie.X.Add((ParentPen.SerieArray[i] as DB.PenData).DT);
													Serie.Y.Add((ParentPen.SerieArray[i] as DB.PenData).Value);
												}
											}
											break;
										}
									}
								}
							}
							//INFRAGISTICS
							AlZone.NearExtent = (ParentPen.SerieArray[0] as DB.PenData).DT.ToOADate();
							// The alarm zone's near and far extents are set to the pen's first and
							// last sample times as OLE Automation dates.
							AlZone.FarExtent = (ParentPen.SerieArray[ParentPen.SerieArray.Count - 1] as DB.PenData).DT.ToOADate();
						}
					}catch(Exception e){
						return Constants_Enums.ErrorCaption + ": " + e.Message;
					}
				}
				return str;
			}
		} //end class UstClass
#endregion
#region ClassTrendClass
		/// <summary>
		/// Trend attached to a pen: holds Value, TimeTrend and Type, draws as symbols only, and
		/// from database state changes builds the pen-curve stretches during which it was active.
		/// </summary>
		public class TrendClass: NamesClass{
			public PenClass ParentPen;
			public DBTree.Trend_Class DBTrend;
			public int Index;
			public double Value = 10;
			/// <summary>
			/// Seconds, 0..10000 through Set_TimeTrend.
			/// </summary>
			public int TimeTrend = 30;					//время тренда
			public uint IndexDB;
			public byte Type;
			public ChartDataSeries Serie = new ChartDataSeries();
			/// <summary>
			/// Logs and stores any parsed value, even an unchanged one.
			/// </summary>
			public void Set_Value(string val){
				byte err; double d=0.0;
				d = StrToFloat(val, out err);
				if (err == 0) {
					lock (this) {
						Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name + "." + Name + "->Изменено значение тренда: " + Value.ToString() + " >> " + d.ToString(), 0));
						Value = d;
					}
				}
			}
			/// <summary>
			/// Out-of-range types fall back to 0; the change is logged under lock, then symbol
			/// shape and colour follow the type: 0 square, 1 triangle, 2 star.
			/// </summary>
			public void Set_Type(byte val){
				if(val>=Constants_Enums.TrendType.Length){
					val = 0;
				}
				lock(this){
					Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name+"."+Name+"->Изменён тип тренда: "+Constants_Enums.TrendType[Type]+" >> "+Constants_Enums.TrendType[val], 0));
					Type = val;
				}
				switch(val){
					case 0:
						Serie.SymbolStyle.Shape = SymbolShapeEnum.Square;
						Serie.SymbolStyle.Color = Constants_Enums.TrdNonColor;
						break;
					case 1:
						Serie.SymbolStyle.Shape = SymbolShapeEnum.Tri;
						Serie.SymbolStyle.Color = Constants_Enums.TrdUpColor;
						break;
					case 2:
						Serie.SymbolStyle.Shape = SymbolShapeEnum.Star;
						Serie.SymbolStyle.Color = Constants_Enums.TrdLowColor;
						break;
				}	
			}
			public byte Get_Type(){
				return Type;
			}
			public void Set_TimeTrend(string val){
				byte err; int num=0;
				num = StrToInt(val, out err);
				if (num >= 0 && num < 10001 && err == 0) {
					lock (this) {
						Constants_Enums.SetEVENTEvent(this, new EVENTEventArgs(ParentPen.Name + "." + Name + "->Изменено время вычисления тренда: " + TimeTrend.ToString() + " с. >> " + num.ToString() + " c.", 0));
						TimeTrend = num;
					}
				}
			}
			private bool pChecked;
			/// <summary>
			/// Same DPen scheme as UstClass.Checked, but the code is 2 plus Ust.Count plus the
			/// trend's position, so adding or removing a setpoint shifts every trend's code.
			/// </summary>
			public bool Checked {//True - тренд колесом
				get{ return pChecked; }
				set{
					if(value != pChecked){
						pChecked = value;
						if(value){//если курсор маркера включен - вычисляем его индекс
							foreach(DPenClass dp in ParentPen.ParentDevice.SelectedScreen().DPen){
								if(dp.Name == ParentPen.Name + " | " + Name){
									return;
								}
							}
							int PenIndex = ParentPen.ParentDevice.Pen.IndexOf(ParentPen);
							int TrendIndex = ParentPen.Trend.IndexOf(this);
							ParentPen.ParentDevice.SelectedScreen().AddDPen(PenIndex, 2 + ParentPen.Ust.Count + TrendIndex);
							ParentPen.ParentDevice.SelectedScreen().Graphic.Set_DiskrEnable(1);
							Serie.Display = SeriesDisplayEnum.Show;
						}else{//удаляем
							Serie.Display = SeriesDisplayEnum.Hide;
							foreach(DPenClass dp in ParentPen.ParentDevice.SelectedScreen().DPen){
								if(dp.Name == ParentPen.Name + " | " + Name){
									ParentPen.ParentDevice.SelectedScreen().DPen.Remove(dp);
									return;
								}
							}
						}
					}
				}
			}
			/// <summary>
			/// Starts hidden and out of the legend, with no connecting line and size-7
			/// black-outlined squares in TrdNonColor.
			/// </summary>
			public TrendClass(PenClass ParentPen, string name){
				this.ParentPen = ParentPen;
				Name = name;
				//Создание линии графика
				Serie.Label = "#trd" + name;
				Serie.LineStyle.Pattern = LinePatternEnum.None;
				Serie.SymbolStyle.Shape = SymbolShapeEnum.Square;
				Serie.SymbolStyle.Color = Constants_Enums.TrdNonColor;
				Serie.SymbolStyle.OutlineColor = Color.Black;
				Serie.SymbolStyle.Size = 7;
				Serie.LegendEntry = false;
				Serie.Display = SeriesDisplayEnum.Hide;
			}
			/// <summary>
			/// Reads Trends\Index\Trend.selvetix: name, value, type; a missing folder returns
			/// silently, a missing file raises an error event.
			/// </summary>
			public void LoadSettings(){
				string str="";
				System.IO.StreamReader sr=null;
				byte err=0; byte Val=0;
				string Dir = Constants_Enums.PrjDir + ParentPen.ParentDevice.PrjName + "\\Pens\\" + ParentPen.Index.ToString()+"\\Trends\\"+Index.ToString();
				//чтение и загрузка настроек тренда
				try{
					if(!System.IO.Directory.Exists(Dir)){
						return;
					}else if(!System.IO.File.Exists(Dir+"\\Trend.selvetix")){
						Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Файл тренда не найден. Загрузка настроек невозможна.", 0));
					} else {
						sr = new System.IO.StreamReader(Dir+"\\Trend.selvetix");
						Set_Name(sr.ReadLine());
						Set_Value(sr.ReadLine());
						str = sr.ReadLine();
						Val = StrToByte(str, out err);
						if(err == 0){
							Set_Type(Val);
						}
					}
				}catch(Exception e){
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка загр. параметров тренда "+Name+"."+e.Message, 0));
				} finally {
					if (sr != null) {
						sr.Close();
					}
				}
			}
			/// <summary>
			/// Writes the three lines LoadSettings reads, to the same folder it builds from PrjDir,
			/// creating the folder when needed.
			/// </summary>
			public bool SaveSettings(){
				string DirName = Constants_Enums.PrjDir + ParentPen.ParentDevice.PrjName + "\\Pens\\" + ParentPen.Index.ToString()+"\\Trends\\"+Index.ToString();
				System.IO.StreamWriter sw = null;
				bool ret = true;
				try{
					if(!System.IO.Directory.Exists(DirName)){
						System.IO.Directory.CreateDirectory(DirName);
					}
					System.IO.FileStream fs = System.IO.File.Create(DirName+"\\Trend.selvetix");
					sw = new System.IO.StreamWriter(fs);
					sw.WriteLine(Name);
					sw.WriteLine(Value.ToString());
					sw.WriteLine(Type.ToString());
				}catch(Exception e){
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка сохр. параметров тренда "+Name+"."+e.Message, 0));
					ret = false;
				} finally {
					if (sw != null) {
						sw.Flush();
						sw.Close();
					}
				}
				return ret;
			}
			public void DeleteSettings(){
				string DirName = Constants_Enums.PrjDir + ParentPen.ParentDevice.PrjName + "\\Pens\\" + ParentPen.Index.ToString()+"\\Trends\\"+Index.ToString();
				try{
					if(System.IO.Directory.Exists(DirName)){
						System.IO.Directory.Delete(DirName, true);
					}
				}catch(Exception e){
					Constants_Enums.SetErrorEvent(this, new ErrorEventArgs("Ошибка удал. файла параметров тренда "+Name+"."+e.Message, 0));
				}
			}
			public bool SetDBIndex(DateTime DT, int IDtype){
				return ParentPen.ParentDevice.DataBase.SetIndex(DBTrend, DT, IDtype);
			}
			public bool GetBlock(int Count, ref ArrayList tmpList){
				return ParentPen.ParentDevice.DataBase.GetBlock(DBTrend, Count, ref tmpList);
			}
			/// <summary>
			/// Same database read and interval pairing as UstClass.FromArhToSeries, but each
			/// stretch follows only the pen curve: no point at the trend level at either end, just
			/// a closing -11111 point, and no alarm zone; points equal to Value are still left out.
			/// </summary>
			public string FromArhToSeries(DateTime MinT, DateTime MaxT){
				string str="";
				if(ParentPen.SerieArray.Count>1){
					try{
						ArrayList ar = new ArrayList();
						SerieArray.Clear();
						Serie.PointData.Clear();
						if(!SetDBIndex(MinT, 1)){
							return "";
						}
						DateTime MinDT = MinT;
						bool LastState = false;
						//запарывание из базы данных коллекции точек ArLDBmin заданной длины с учётом первого блока
						while (MinDT < MaxT && SerieArray.Count < 5000) {
							System.Windows.Forms.Application.DoEvents();
							if (!GetBlock(1000, ref ar)) {
								str = Name + ": " + Constants_Enums.ArhLListGetDataErr;
								break;
							}
							if (ar.Count == 0) {
								break;
							}
							System.Windows.Forms.Application.DoEvents();
							//add to Serie collection
							foreach (DB.SetData sd in ar) {
								if (sd.State != LastState) {
									SerieArray.Add(sd);
									LastState = sd.State;
								}
							}
							if (SerieArray.Count > 0) {
								if ((SerieArray[SerieArray.Count - 1] as DB.SetData).DT < MinDT) {
									str = Name + ": " + Constants_Enums.ArhLListLowTimeErr + " / " + (SerieArray[SerieArray.Count - 1] as DB.SetData).DT.ToString("dd.MM.yy HH:mm:ss") + " < " + MinDT.ToString("dd.MM.yy HH:mm:ss");
									break;
								}
								MinDT = (SerieArray[SerieArray.Count - 1] as DB.SetData).DT;
							}
						}
						if ((SerieArray.Count > 0) && ((SerieArray[SerieArray.Count - 1] as DB.SetData).DT > MaxT)) {
							for (int i = 0; i < SerieArray.Count; i++) {
								if ((SerieArray[i] as DB.SetData).DT > MaxT) {
									SerieArray.RemoveRange(i, SerieArray.Count - i);
									break;
								}
							}
						}

						//вычисление точек графика
						if (SerieArray.Count > 0) {
							DateTime OnTime = (SerieArray[0] as DB.SetData).DT;
							int startI = 0;
							bool allFlag = true;
							double yh = 0, yl = 0, y1 = 0, y2 = 0, a = 0, b = 0;
							int count = 0;
							foreach (DB.SetData us in SerieArray) {
								count += 1;
								if (count == SerieArray.Count) {
									allFlag = true;
								}
								if (us.State == true && count < SerieArray.Count) {//включённая уставка
									OnTime = us.DT;
									allFlag = true;
								} else if (allFlag) {
									allFlag = false;
									//добавить ветку от OnTime до OfTime(us)
									DateTime OfTime;
									if (us.State == true) {//если выключаем написать время посл. ошибки
									  OnTime = us.DT;
									  OfTime = (ParentPen.SerieArray[ParentPen.SerieArray.Count - 1] as DB.PenData).DT;
									}
									else{
									  OfTime = us.DT;
									}
									//добавить точки от OnTime до OfTime
									for (int j = startI; j < ParentPen.SerieArray.Count; j++) {
										//находим в cерии график ParentPen.SerieArray точку со временем OnTime
										if ((ParentPen.SerieArray[j] as DB.PenData).DT >= OnTime) {
											startI = j;
											if (j == 0 || j == ParentPen.SerieArray.Count - 1 || (ParentPen.SerieArray[j] as DB.PenData).DT == OnTime) {//если в начале прямой или в конце линии или цена деления маленькая - добавляем точку прямо так
												y1 = (ParentPen.SerieArray[j] as DB.PenData).Value;
											} else {
												//вычисление y1
												yh = (ParentPen.SerieArray[j - 1] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
												yl = (ParentPen.SerieArray[j] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
												y1 = (ParentPen.SerieArray[j - 1] as DB.PenData).Value;
												y2 = (ParentPen.SerieArray[j] as DB.PenData).Value;
												if (y1 > -11111 && y2 > -11111) {
													if (yh == yl) {
														y1 = (ParentPen.SerieArray[j] as DB.PenData).Value;
													} else {
														a = (y2 * yh - y1 * yl) / (yh - yl);
														if (yh == 0) {
															b = (y2 - a) / yl;
														} else {
															b = (y1 - a) / yh;
														}
														yh = OnTime.ToOADate();
														y1 = b * yh + a;
													}
												} else {
													y1 = Value;
												}
											}
											if (y1 != Value) {//добавляем точку изломанности только если она не = уставке
												Serie.X.Add(OnTime);
												Serie.Y.Add(y1);
											}
											if (y1 != (ParentPen.SerieArray[j] as DB.PenData).Value) {// y - class PenData
												Serie.X.Add((ParentPen.SerieArray[j] as DB.PenData).DT);
												Serie.Y.Add((ParentPen.SerieArray[j] as DB.PenData).Value);
											}
											for (int i = j; i < ParentPen.SerieArray.Count; i++) {
												if ((ParentPen.SerieArray[i] as DB.PenData).DT >= OfTime || i == ParentPen.SerieArray.Count - 1) {
													if (i == 0 || i == ParentPen.SerieArray.Count - 1 || (ParentPen.SerieArray[i] as DB.PenData).DT == OfTime) {//если в начале прямой или в конце или цена деления маленькая - добавляем точку прямо так
														y2 = (ParentPen.SerieArray[i] as DB.PenData).Value;
													} else {
														//вычисление y2
														yh = (ParentPen.SerieArray[i - 1] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
														yl = (ParentPen.SerieArray[i] as DB.PenData).DT.ToOADate();//выч. по времени из исх. функции
														y1 = (ParentPen.SerieArray[i - 1] as DB.PenData).Value;
														y2 = (ParentPen.SerieArray[i] as DB.PenData).Value;
														if (y1 > -11111 && y2 > -11111) {
															if (yh == yl) {
																y2 = (ParentPen.SerieArray[i] as DB.PenData).Value;
															} else {
																a = (y2 * yh - y1 * yl) / (yh - yl);
																if (yh == 0) {
																	b = (y2 - a) / yl;
																} else {
																	b = (y1 - a) / yh;
																}
																yh = OfTime.ToOADate();
																y2 = b * yh + a;
															}
														} else {
															y2 = Value;
														}
													}
													if (y2 != Value) {//добавляем точку на графике только если она не = y
														Serie.X.Add(OfTime);
														Serie.Y.Add(y2);
													}
													// The -11111 point separates consecutive stretches.
													Serie.X.Add(OfTime);
													Serie.Y.Add(-11111);
													break;
												} else {//не включено?
													Serie.X.Add((ParentPen.SerieArray[i] as DB.PenData).DT);
													Serie.Y.Add((ParentPen.SerieArray[i] as DB.PenData).Value);
												}
											}
											break;
										}
									}
								}
							}
						}
					} catch (Exception e) {
						return Constants_Enums.ErrorCaption + ": " + e.Message;
					}
				}
				return str;
			}
		} //end class TrendClass
#endregion
//=============================================================================
		//индекс измерения для расчёта мгновенного значения(не сохраняется)
		public double LastPoint = -8000;
	}
}
