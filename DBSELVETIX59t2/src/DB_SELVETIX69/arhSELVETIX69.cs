/*
 * Reads a device archive kept as a DB folder of session subfolders, each holding a fast and a slow
 * data file, and serves time-indexed reads of channel values, relay bits and an alarm bit from it.
 * AddArhive builds the variable tree and calls SetInfo, which drops sessions without data, orders
 * the rest by earliest start, and fills the per-file tables of first date, last date and
 * last-record offset that every later call reads. SetIndex turns a date into a folder, file and
 * byte offset stored on a pen, relay or event, and GetBlock reads records onward from that
 * position, crossing files and sessions and updating it. Both rely on the GetIndex overloads,
 * which either scan for the newest valid record or binary-search by date over 512-byte pages of
 * eight 61-byte records after a 1024-byte title. Search scans one channel for a value range and
 * reports progress on the parent device, while GetPointCount and GetSize give size estimates.
 */
using System;
using System.IO;
using System.Collections;

using DB;
using DBTree;

namespace DB_SELVETIX69
{
	#region Class arhSELVETIX69
	/// <summary>
	/// Holds one archive's session tables and search position as instance state. The tables arD,
	/// arDT1, arDT2 and ar_iW are indexed [file][folder], with file 0 the fast file and file 1 the
	/// slow file named in arFN, and they are valid only after SetInfo has run. Every reading method
	/// takes lock(this), and the nested calls into GetIndex, GetDT and GetCS take the same lock
	/// again, which a Monitor allows on the thread that already owns it.
	/// </summary>
	internal class arhSELVETIX69
	{
		#region Variables
		/// <summary>
		///  ѕуть к корневому архиву
		/// </summary>
		public string Name = "";
		/// <summary>
		/// флаг отмена доступа к архиву
		/// </summary>
		public bool AbortFlag;
		/// <summary>
		/// количество каналов
		/// </summary>
		private const byte ChanCount = 6;
		/// <summary>
		/// Ќазвание папок с данными
		/// </summary>
		private string[] arD;
		/// <summary>
		/// номер последней записи считанной в последнем блоке данных
		/// </summary>
		private long[] ar_iR;
		/// <summary>
		/// флаг завершени€ обработки
		/// </summary>
		public bool StopCopy;
		/// <summary>
		/// приблизительный размер выдачи searche
		/// </summary>
		public long SearchSize;
		/// <summary>
		/// текущее количество записей, просмотренных в search
		/// </summary>
		private long SearchCount;
		/// <summary>
		/// индекс папки в последнем search
		/// </summary>
		internal long iDS = -1;
		/// <summary>
		/// индекс файла в последнем search
		/// </summary>
		internal long iT;
		/// <summary>
		/// индекс байта в файле в последнем search
		/// </summary>
		internal long iS = -1;
		/// <summary>
		/// массив ссылок на папки с дигагностическими данными
		/// </summary>
		private long[][] ar_iW;
		/// <summary>
		/// массив ссылок на данные даты 1
		/// </summary>
		private DateTime[][] arDT1;
		/// <summary>
		/// массив ссылок на данные даты 2
		/// </summary>
		private DateTime[][] arDT2;
		/// <summary>
		/// даты начала работы по каждой сессии
		/// </summary>
		private DateTime[] arDT0;
		/// <summary>
		/// флаг прерывани€ операций
		/// </summary>
		public bool BreakFlag;
		/// <summary>
		/// дата начала работы
		/// </summary>
		private DateTime StartTime;
		/// <summary>
		/// дата конца работы
		/// </summary>
		private DateTime EndTime;
		/// <summary>
		/// длина в блоках всех данных
		/// </summary>
		private long PointCount;
		/// <summary>
		/// ћассив файлов справочной информации
		/// </summary>
		private string[] arFN = new string[] {"fast_dat.selvetix","slow_dat.selvetix"};
		#endregion
		#region Constants
		/// <summary>
		/// размер блока символов титула
		/// </summary>
		private const long L_title = 1024;
		/// <summary>
		/// размер блока данных базы
		/// </summary>
		private const long L_page = 512;
		/// <summary>
		/// размер записи
		/// </summary>
		private const byte L_rec = 61;
		/// <summary>
		/// размер смещени€ под дату данных
		/// </summary>
		private const byte L_tshift = 55;
		/// <summary>
		/// размер смещени€ под данные реле
		/// </summary>
		private const byte L_rshift = 52;
		/// <summary>
		/// размер смещени€ под данные регул€тора
		/// </summary>
		private const byte L_eshift = 54;
		/// <summary>
		/// размер смещени€ под данные канала
		/// </summary>
		private const byte L_pen = 15;
		/// <summary>
		/// размер пустой зоны страницы
		/// </summary>
		private const byte L_empty = 21;
		/// <summary>
		/// размер блока под байт статуса
		/// </summary>
		private const byte L_set = 7;
		/// <summary>
		/// размер блока под реле (3 байта)
		/// </summary>
		private const byte L_KS = 3;
		/// <summary>
		/// количество аварий
		/// </summary>
		private const byte ReleCount = 16;
		/// <summary>
		/// количество каналов
		/// </summary>
		private const byte TrendCount = 6;
		#endregion
		#region Functions
		#region открытие базы
		/// <summary>
		/// обработать архив
		/// </summary>
		/// <param name="SelectedPath">полный путь к папке</param>
		/// <returns>перечень переменных архива или null если обработка невозможна</returns>
		public DBTree.Device_Variables AddArhive(string SelectedPath)
		{
			// позиция разделителя
			int k = 0;
			// нова€ папка
			string SelectDir = SelectedPath+@"\DB";
			// обновить переменную имени
			Name = SelectDir;
			// Builds the variable tree for the archive under SelectedPath\DB. A missing DB folder
			// or one without session subfolders gives null, and so does any exception inside this
			// block, including one from a path without a separator. Name already points at the DB
			// folder even when the call fails, so GetSize still measures that folder.
			try
			{
				// текуща€ папка
				if (!System.IO.Directory.Exists(SelectDir))
				{
					// No DB folder means no archive; null lets the caller skip this path instead
					// of catching an exception.
					return null;
				}
				// все папки архива
				arD = System.IO.Directory.GetDirectories(SelectDir);
				// With no session subfolders there is nothing to index, and SetInfo would reject
				// the empty list as well.
				if (arD.Length == 0)
				{
					return null;
				}

				// отсортировать папки
        System.Array.Sort(arD);

				// новая ключена€ переменна€
				Device_Variables Mydevice = new Device_Variables("111");
				// отсечь номер базы
				string Selectlabel = "";
				// The device name joins the last path segment and the segment before it. Example:
				// C:\data\box\5 gives Selectlabel 5 and ContLabel box, so the name becomes box -
				// 5. A path with no separator leaves k at -1, Substring(0,-1) throws, and the
				// catch returns null.
				k = SelectedPath.LastIndexOfAny(new char[] { '\\', '/' });
				if (Name.Length>k+1) Selectlabel = SelectedPath.Substring(k+1);  
				// отсечь им€ контейнера
				string ContLabel = SelectedPath.Substring(0,k);
				// отсечь им€ контейнера
				k = ContLabel.LastIndexOfAny(new char[] { '\\', '/' });
				// Only the last segment of the parent path is kept; when the parent itself ends in
				// a separator, the whole parent string stays.
				if (ContLabel.Length>k+1) ContLabel = ContLabel.Substring(k+1); 
				// записать им€ устройства
				Mydevice.Name = ContLabel+" - "+Selectlabel;

				// каналы и тренды
				Pen_Class pen = null;
				// Pen names carry the channel number after a space, and Search and GetBlock parse
				// them back: Канал N selects value slot N-1 and Тренд N slot N+5. Renaming these
				// pens changes which four record bytes are decoded.
				for (int chanel = 1; chanel <= ChanCount; chanel++) pen = Mydevice.AddPen("Канал "+System.Convert.ToString(chanel)); 
				for (int chanel = 1; chanel <= TrendCount; chanel++) pen = Mydevice.AddPen("Тренд "+System.Convert.ToString(chanel)); 
				// реле
				Relay_Class relay = null;
				// Relay names Реле N are parsed again in GetBlock, from the fifth character
				// onward, into relay number N-1, which picks the byte and the bit inside each
				// record.
				for (int chanel = 1; chanel <= ReleCount; chanel++) relay = Mydevice.AddRelay("Реле "+System.Convert.ToString(chanel)); 
				// авари€
				Event_Class Event = null;
				// The single alarm variable is decoded in the Event overload of GetBlock from bit
				// 0 of record byte 54.
				Event = Mydevice.AddEvent("Авария"); 

				// проверить состояние базы
				SetInfo();

				// умолчани€ дл€ TimeTrent
				for (int chanel = 0; chanel < Mydevice.Pen.Count; chanel++) 
				{ 
					// By this point SetInfo has replaced arD with the reordered, data-only folder
					// list, so each pen receives that list. The table rows handed over here are
					// references to this instance's arrays, not copies, so a later SetInfo that
					// builds new arrays leaves the pens holding the old ones. The position fields
					// start at the first folder.
					pen = (Pen_Class) Mydevice.Pen[chanel];				 
					pen.PointCount = PointCount;
					pen.StartTime = StartTime;
					pen.EndTime = EndTime;
					pen.arD = arD;
					pen.arDT1 = arDT1[1];
					pen.arDT2 = arDT2[0];
					pen.ar_iW = ar_iW[0];
					pen.iD = 0;
					pen.iDS = 0;
					pen.iR = 0;
					pen.iS = 0;
				}
				// Relays receive the same shared arrays and start position as the pens, and iW
				// starts at 0, the fast file.
				for (int chanel = 0; chanel < Mydevice.Relay.Count; chanel++) 
				{ 
					relay = (Relay_Class) Mydevice.Relay[chanel];				 
					relay.arD = arD;
					relay.arDT1 = arDT1[1];
					relay.arDT2 = arDT2[0];
					relay.ar_iW = ar_iW[0];
					relay.iD = 0;
					relay.iR = 0;
					relay.iS = 0;
					relay.iW = 0;
				}
				// The alarm variable gets the same references and start position as the relays.
				if (Event!=null)
				{
					Event.arD = arD;
					Event.arDT1 = arDT1[1];
					Event.arDT2 = arDT2[0];
					Event.ar_iW = ar_iW[0];
					Event.iD = 0;
					Event.iR = 0;
					Event.iS = 0;
					Event.iW = 0;
				}

				// The returned tree is meaningful only together with this instance, whose tables
				// SetIndex, GetBlock and Search keep reading.
				return Mydevice;
			}
			catch (System.Exception)
			{
				// Any failure while building is reported as null, never passed on as an exception.
				return null; 
			}
		}
		#endregion
		#region получить информацию о значении индексов fast_dat.selvetix и slow_dat.selvetix
		/// <summary>
		/// получить состо€ние всех переменных и по€вление и исчезновение аварийных сообщений
		/// </summary>
		/// <returns>false если нет данных</returns>
		public bool SetInfo()
		{
			// Rebuilds the session tables from the folders in arD. For each folder and each of the
			// two files it records the last valid record offset, the first record's date and the
			// last record's date, then keeps only folders with data, orders them by earliest
			// start, and estimates the total record count into PointCount. Holding the lock means
			// no SetIndex, GetBlock or Search on another thread reads the tables while they are
			// being replaced.
			lock(this)
			{
				// дата наименьшего значени€
				DateTime StartT = DateTime.MinValue;
				// дата наибольшего значени€
				DateTime EndT = DateTime.MinValue;
				// файл данных
				System.IO.FileStream readStream = null;

				try
				{
					string file_dat;
					// список папок в архиве
					string[] arDs = arD;
					// A null arD, as on an instance where AddArhive has not run, throws here and
					// the catch turns it into false.
					if (arDs.Length == 0) return false;

					// инициализаци€ массивов данных
					DateTime[][] arDT1 = new DateTime[arFN.Length][];
					DateTime[][] arDT2 = new DateTime[arFN.Length][];
					long[][] ar_iW = new long[arFN.Length][];
					// Each entry starts out marking a missing or unreadable file: ar_iW -1, first
					// date MaxValue and last date MinValue, so the min and max comparisons further
					// down ignore such files without extra checks. These locals shadow the fields
					// of the same names and are indexed by the original folder position.
					for (byte ifh = 0; ifh < arFN.Length; ifh++)
					{
						arDT1[ifh] = new DateTime[arDs.Length];
						arDT2[ifh] = new DateTime[arDs.Length];
						ar_iW[ifh] = new long[arDs.Length];
						for (int ifp = 0; ifp < arDs.Length; ifp++)
						{
							ar_iW[ifh][ifp] = -1;
							arDT1[ifh][ifp] = DateTime.MaxValue;
							arDT2[ifh][ifp] = DateTime.MinValue;
							file_dat = arDs[ifp]+@"\"+arFN[ifh];
							if (System.IO.File.Exists(file_dat))
							{
								readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
								// A file must hold the 1024-byte title plus at least one 512-byte
								// page. GetIndex then walks every page to find the newest valid
								// record, whose offset becomes ar_iW for this file and folder.
								if ((readStream!=null)&&(readStream.Length>=L_title+L_page)&&(GetIndex(readStream, out System.Int64 Index)))
								{
									ar_iW[ifh][ifp] = Index;
									DateTime currentDT; 
									// дата сессии
									if (GetDT(readStream,L_title+L_tshift,out currentDT)) 
									{
										// The record right after the title supplies the file's
										// start date.
										if (currentDT<arDT1[ifh][ifp]) arDT1[ifh][ifp] = currentDT;
									}
									// дата записи
									if (GetDT(readStream,Index+L_tshift,out currentDT)) 
									{
										// The record at the found offset supplies the end date; a
										// failed read leaves the MinValue default.
										if (currentDT>arDT2[ifh][ifp]) arDT2[ifh][ifp] = currentDT;
									}
								}
								// Each stream is closed before the next one opens, so at most one
								// handle is held; if an exception hits between open and close, the
								// catch at the end closes it.
								if (readStream!=null) readStream.Close();
							}
						}
					}

					// arFastDT1 gets one entry per folder that has data and fixes how many picks
					// the sort makes. arFastDT2 gets one start date per original folder so it can
					// be indexed by folder. arFastSet and arFastStr collect the chosen folder
					// indices, as numbers and as strings.
					ArrayList arFastDT1 = new ArrayList();
					ArrayList arFastDT2 = new ArrayList();
					ArrayList arFastSet = new ArrayList();
					ArrayList arFastStr = new ArrayList();

					// StartT and EndT become the overall earliest start and latest end over both
					// files; missing files carry MaxValue or MinValue and so never win either
					// comparison.
					StartT = DateTime.MaxValue;
					EndT = DateTime.MinValue;
					// просчитать количество параметров с учетом перекрытий сессий
					for (int ifp = 0; ifp < arDs.Length; ifp++)
					{
						// определить, что раньше fast или slow
						byte currentIFH;
						// A tie between the two start dates counts the fast file as the earlier
						// one.
						if (arDT1[0][ifp]<=arDT1[1][ifp]) currentIFH = 0; else  currentIFH = 1; 
						if ((ar_iW[0][ifp]!=-1)||(ar_iW[1][ifp]!=-1))
						{
							arFastDT1.Add(arDT1[currentIFH][ifp]);
						}
						arFastDT2.Add(arDT1[currentIFH][ifp]);
						if (arDT1[currentIFH][ifp]<StartT) StartT = arDT1[currentIFH][ifp];
						// For the end date a tie picks the slow file.
						if (arDT2[0][ifp]>arDT2[1][ifp]) currentIFH = 0; else  currentIFH = 1; 
						if (arDT2[currentIFH][ifp]>EndT) EndT = arDT2[currentIFH][ifp];
					}
					// MinIFP is a long, and the values boxed from it into arFastSet are unboxed
					// below with (long); boxing any other integer type would make those casts
					// throw InvalidCastException.
					long MinIFP = -1;

					// отсортировать данные
					while(arFastSet.Count < arFastDT1.Count)
					{
						// Selection sort: each pass picks the not-yet-chosen data folder with the
						// earliest start, keeping the lower index on ties, so after N passes
						// arFastSet lists the N data folders in start order. Example: folder 0
						// starting at 5, folder 1 without data and folder 2 starting at 3 give the
						// order 2, 0.
						DateTime minDT = DateTime.MaxValue;
						MinIFP = -1;
						for (int ifp = 0; ifp < arFastDT2.Count; ifp++)
						{
							if ((ar_iW[0][ifp]!=-1)||(ar_iW[1][ifp]!=-1))
							{
								// IndexOf on the string form tests whether the folder was already
								// chosen; the MinIFP == -1 test lets the first remaining candidate
								// in even when its start date is MaxValue.
								if ((arFastStr.IndexOf(System.Convert.ToString(ifp))==-1)&&((DateTime) arFastDT2[ifp]<minDT||MinIFP==-1))
								{
									minDT = (DateTime) arFastDT2[ifp];
									MinIFP = ifp;
								}
							}
						}
						if (MinIFP!=-1)
						{
							arFastSet.Add(MinIFP);
							arFastStr.Add(System.Convert.ToString(MinIFP));
						}
					}
					// The temporary lists are emptied before the fields are rebuilt; only
					// arFastSet is still needed.
					arFastDT1.Clear();
					arFastDT1.TrimToSize();
					arFastDT2.Clear();
					arFastDT2.TrimToSize();
					arFastStr.Clear();
					arFastStr.TrimToSize();
					// arD and the field tables are replaced by the reordered columns, so from here
					// on every folder index in this class means a position in start-date order,
					// and folders without data are gone.
					arD = new string[arFastSet.Count];
					this.arDT1 = new DateTime[arFN.Length][];
					this.arDT2 = new DateTime[arFN.Length][];
					this.ar_iW = new long[arFN.Length][];
					for (int ifh = 0; ifh < arFN.Length; ifh++)
					{
						this.arDT1[ifh] = new DateTime[arFastSet.Count];
						this.arDT2[ifh] = new DateTime[arFastSet.Count];
						this.ar_iW[ifh] = new long[arFastSet.Count];
						for (int ifp = 0; ifp < arFastSet.Count; ifp++)
						{
							// arD is filled once, during the fast-file pass of the loop.
							if (ifh == 0) arD[ifp] = arDs[(long) arFastSet[ifp]]; 
							this.arDT1[ifh][ifp] = arDT1[ifh][(long) arFastSet[ifp]];
							this.arDT2[ifh][ifp] = arDT2[ifh][(long) arFastSet[ifp]];
							this.ar_iW[ifh][ifp] = ar_iW[ifh][(long) arFastSet[ifp]];
						}
					}
					// ar_iR gets one entry per data file, each set to -1.
					ar_iR = new long[arFN.Length];
					for (MinIFP = 0; MinIFP < arFN.Length; MinIFP++)  ar_iR[MinIFP] = -1;

					StartTime = StartT;
					EndTime = EndT;
					// просчитать количество записей в каждой сессии
					long pCount = 0;
					long ptCount = 0;
					long sStart = 0;
					long sFinish = 0;
					arDT0 = new DateTime[arD.Length];
					DateTime curDT2 = DateTime.MinValue;
					for (MinIFP = 0; MinIFP < arD.Length; MinIFP++) // по всем папкам
					{
	          // MaxValue stays when nothing in the folder gets counted.
	          arDT0[MinIFP] = DateTime.MaxValue;
					  for (int ifh = 0; ifh < arFN.Length; ifh++) // по обоим файлам fast i slow
						{
							if (this.ar_iW[ifh][MinIFP]!=-1) 
							{
								switch (ifh)
								{
									// Fast file: records from the first one after curDT2 up to
									// ar_iW are counted, and the file is skipped when its data
									// ends before curDT2.
									case 0:
										file_dat = arD[MinIFP]+@"\"+arFN[ifh];
										if ((System.IO.File.Exists(file_dat))&&(curDT2<this.arDT2[ifh][MinIFP]))
										{
											readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
											// GetIndex with type 1 gives the earliest record after
											// curDT2: L_title when curDT2 precedes the whole file,
											// or the stream length when everything is earlier, a
											// case the test below excludes.
											if (GetIndex(readStream, curDT2, 1, this.ar_iW[ifh][MinIFP], out sStart))
											{
												sFinish = this.ar_iW[ifh][MinIFP];
												if ((sFinish!=-1)&&(sStart!=-1)&&(sStart!=readStream.Length))
												{
													// Records between two record offsets: whole pages
													// times 8, plus whole 61-byte steps in the rest,
													// plus one for the end record itself. Example: start
													// 1024 and finish 1658 differ by 634; 634/512 = 1
													// page gives 8, the remainder 122/61 gives 2, total
													// 11, which is all 8 records of one page and 3 of
													// the next.
													ptCount = (long) (Math.Floor((decimal)((sFinish-sStart)/L_page))*8+ Math.Floor((decimal)((sFinish-sStart-L_page*Math.Floor((decimal)((sFinish-sStart)/L_page)))/L_rec))+1);
													if (ptCount>0)
													{
														pCount+= ptCount;
													}
													// arDT0 gets curDT2, not the file's own start, so
													// for the first folder it is MinValue.
													if (curDT2<arDT0[MinIFP]) arDT0[MinIFP] = curDT2; // дата открыти€ сессии
												}
											}
										readStream.Close();
										}
										break;
									// Slow file: only stretches outside the fast file's time span
									// are counted, first the part before the fast file starts,
									// then the part after it ends.
									case 1:
										file_dat = arD[MinIFP]+@"\"+arFN[ifh];
										if ((System.IO.File.Exists(file_dat))&&(curDT2<this.arDT2[ifh][MinIFP]))
										{
											readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
											if (readStream!=null)
											{
												// First stretch, only when the slow file starts
												// earlier than the fast one: from the first slow
												// record after curDT2 to the last slow record before
												// the fast start.
												if ((this.arDT1[1][MinIFP]<this.arDT1[0][MinIFP])&&(GetIndex(readStream, this.arDT1[0][MinIFP], -1, this.ar_iW[ifh][MinIFP], out sFinish))&&(GetIndex(readStream, curDT2, 1, this.ar_iW[ifh][MinIFP], out sStart)))
												{
													if ((sFinish!=-1)&&(sStart!=-1)&&(sStart!=readStream.Length))
													{
														ptCount = (long) (Math.Floor((decimal)((sFinish-sStart)/L_page))*8+ Math.Floor((decimal)((sFinish-sStart-L_page*Math.Floor((decimal)((sFinish-sStart)/L_page)))/L_rec))+1);
														if (ptCount>0)
														{
															pCount+= ptCount;
														}
														if (curDT2<arDT0[MinIFP]) arDT0[MinIFP] = curDT2; // дата открыти€ сессии
													}
												}
												// вычисление опроса медленного регул€тора
												if ((this.arDT2[1][MinIFP]>this.arDT2[0][MinIFP])&&(this.ar_iW[0][MinIFP]!=-1)&&(GetIndex(readStream, this.arDT2[0][MinIFP], 1, this.ar_iW[ifh][MinIFP], out sStart))&&(GetIndex(readStream, System.DateTime.MaxValue, -1, this.ar_iW[ifh][MinIFP], out sFinish))&&(sFinish!=-1)&&(sStart!=-1)&&(sFinish!=readStream.Length)&&(this.arDT1[0][MinIFP]<this.arDT2[0][MinIFP]))
												{
													// начало дистанционного опроса регул€тора
													ptCount = (long) (Math.Floor((decimal)((sFinish-sStart)/L_page))*8+ Math.Floor((decimal)((sFinish-sStart-L_page*Math.Floor((decimal)((sFinish-sStart)/L_page)))/L_rec))+1);
													// Second stretch: when a present fast file ends
													// before the slow one, the count runs from the first
													// slow record after the fast end to the slow file's
													// last record, which the MaxValue lookup with type
													// -1 returns.
													if (ptCount>0)
													{
														pCount+= ptCount;
													}
													if (curDT2<arDT0[MinIFP]) arDT0[MinIFP] = curDT2; // дата открыти€ сессии
												}
											}
											readStream.Close();
										}
										break;
								}
							}
						}

						// curDT2 moves to this folder's later end date before the next folder is
						// handled, including folders where nothing was counted.
						if (this.arDT2[0][MinIFP]>this.arDT2[1][MinIFP])
						{
							curDT2 = this.arDT2[0][MinIFP];
						}
						else
						{
							curDT2 = this.arDT2[1][MinIFP];
						}
					}
					// PointCount is copied into each pen by AddArhive and drives the size estimate
					// in Search.
					PointCount = pCount;
					return true;
				}
				catch (System.Exception)
				{
					// On any failure the open stream is closed and false returned; the fields may
					// by then already hold the reordered tables.
					if (readStream!=null) readStream.Close();
					return false;
				}
			}
		}
		#endregion
		#region размер архива
		/// <summary>
		/// получить размер архива
		/// </summary>
		/// <param name="Size">размер файлов архива в байтах</param>
		/// <returns>false если невозможно прочесть данные</returns>
		public bool GetSize(out long Size)
		{
			// Sums the file sizes in Name and in its direct subfolders only; deeper levels are not
			// counted. A missing folder gives true with size 0, and an I/O failure gives false.
			lock(this)
			{
				Size = 0;
				try
				{
					System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Name);
					if (!dirInfo.Exists) return true;
					// файлы корневой папки
					System.IO.FileInfo[] files = dirInfo.GetFiles();
					for (int i = 0; i < files.Length; i++) Size += files[i].Length;
					// файлы папок сессий
					foreach (System.IO.DirectoryInfo subDir in dirInfo.GetDirectories())
					{
						files = subDir.GetFiles();
						for (int i = 0; i < files.Length; i++) Size += files[i].Length;
					}
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		/// <summary>
		/// получить размер заданного архива
		/// </summary>
		/// <param name="sName">путь к архиву</param>
		/// <param name="Old">признак старого архива</param>
		/// <param name="Size">размер файлов архива в байтах</param>
		/// <returns>false если невозможно прочесть данные</returns>
		public bool GetSize(string sName, bool Old, out long Size)
		{
			// Same one-level sum as the other overload, applied to sName instead of Name, so it
			// works without any state set up by AddArhive.
			lock(this)
			{
				Size = 0;
				try
				{
					string dirName = sName;
					System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(dirName);
					if (!dirInfo.Exists) return true;
					// файлы корневой папки
					System.IO.FileInfo[] files = dirInfo.GetFiles();
					for (int i = 0; i < files.Length; i++) Size += files[i].Length;
					// файлы папок сессий
					foreach (System.IO.DirectoryInfo subDir in dirInfo.GetDirectories())
					{
						files = subDir.GetFiles();
						for (int i = 0; i < files.Length; i++) Size += files[i].Length;
					}
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		#endregion
		#endregion
		#region операции поиска
		#region установить значени€ индексов по дате и типу индекса
		/// <summary>
		/// установить значение индекса Event_Class по дате и типу индекса
		/// </summary>
		/// <param name="myPen">авария</param>
		/// <param name="DT_index">дата</param> 
		/// <param name="IndexType">тип индекса -1 - &lt; 0 - = 1 - &gt;</param>
		/// <returns>false если невозможно определить местоположение индекса</returns>
		public bool SetIndex(Event_Class myPen, DateTime DT_index, int IndexType)
		{
			// While BreakFlag is raised the call returns true at once, before taking the lock, and
			// the event's position stays as it was.
			if (BreakFlag)
      {
        return BreakFlag;
      }
			lock(this)
			{
				System.IO.FileStream fh = null;
				try
				{
					// IndexType -1 asks for the last record at or before DT_index, 0 for an exact
					// date and 1 for the first record at or after it; any other value is rejected.
					if ((IndexType<-1)||(IndexType>1)) return false;
					// текущая папка
					int iFolder = 0;
					// найденные папка и файл
					int foundFolder = -1;
					int foundFile = -1;
					long iStart;
					switch (IndexType)
					{
						// Backward scan from the last folder, stopping at the first folder that
						// yields a file. The fast file is tested first and wins at once if its
						// span holds DT_index. A file that ended before DT_index is taken as
						// fallback but may be replaced by the slow file, which in turn gives way
						// to the fast file when the fast one ended later and DT_index is past
						// both.
						case -1: // поиск с конца
							// With no folders iFolder stays 0, the loop test fails immediately and
							// the method returns false.
							if (arD.Length!=0) iFolder = arD.Length-1;
							while ((iFolder>=0)&&(iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++) // присутствует ли данный файл
								{
									if (ar_iW[iFile][iFolder]!=-1)
									{
										if (DT_index<=arDT2[iFile][iFolder]&&DT_index>=arDT1[iFile][iFolder]) // внутри
										{
											foundFolder = iFolder;
											foundFile = iFile;
											break;
										}
										if ((DT_index>arDT2[iFile][iFolder])&&(arDT2[iFile][iFolder]!=DateTime.MinValue)) // позже
										{
											// использование позиции сначала по какому файлу
											foundFolder = iFolder;
											foundFile = iFile;
											if ((iFile==1)&&(ar_iW[0][iFolder]!=-1)&&(DT_index>arDT2[0][iFolder])&&(arDT2[1][iFolder]<arDT2[0][iFolder])) // если медленный становитс€ после
											{
												foundFile = 0;
											}
										}
									}
								}
								iFolder--;
							}
							break;
						// Forward scan for the first folder and file whose span holds DT_index,
						// fast file before slow.
						case 0: // поиск с начала, дата внутри сессии
							while ((iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++)
								{
									if ((ar_iW[iFile][iFolder]!=-1)&&(DT_index>=arDT1[iFile][iFolder])&&(DT_index<=arDT2[iFile][iFolder]))
									// внутри открытой и закрытой сессии
									{
										foundFolder = iFolder;
										foundFile = iFile;
										break;
									}
								}
								iFolder++;
							}
							break;
						// Forward scan for the first file that ends at or after DT_index. When
						// that is the fast file, but the slow one started earlier and DT_index
						// lies before the fast start and before the slow end, the slow file is
						// chosen because it holds the records of that early stretch.
						case 1: // поиск с начала, сессия не раньше даты
							while ((iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++)
								{
									if ((ar_iW[iFile][iFolder]!=-1)&&(DT_index<=arDT2[iFile][iFolder]))
									// внутри открытой и закрытой сессии или внутри или позже открытой сессии
									{
										// использование позиции сначала по дате
										foundFolder = iFolder;
										foundFile = iFile;
										if ((iFile==0)&&(ar_iW[1][iFolder]!=-1)&&(DT_index<arDT2[1][iFolder])&&(DT_index<arDT1[0][iFolder])&&(arDT1[1][iFolder]<arDT1[0][iFolder]))// если медленный начался раньше
										{
											foundFile = 1;
										}
										break;
									}
								}
								iFolder++;
							}
							break;
					}
					// No folder qualified, so the event's position is not changed.
					if ((foundFolder==-1)||(foundFile==-1))
					{
						return false;
					}
					// вычисление физического адреса
					string file_dat = myPen.arD[foundFolder]+@"\"+arFN[foundFile];
					if (!System.IO.File.Exists(file_dat)) return false;
					fh = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
					if (fh==null) return false;
					// BreakFlag is checked again after opening, since the date search below can
					// read many pages.
					if (BreakFlag)
					{
						fh.Close();
						return false;
					}
					// GetIndex turns the date into a byte offset inside the chosen file, using the
					// stored last-record offset so no full scan is needed; only on success are
					// folder, file and offset written back, together.
					bool isOK = GetIndex(fh, DT_index, IndexType, ar_iW[foundFile][foundFolder], out iStart);
					if (isOK)
					{
						myPen.iD = foundFolder;
						myPen.iW = foundFile;
						myPen.iR = iStart;
					}
					fh.Close();
					return isOK;
				}
				catch (System.Exception)
				{
					// The file handle is released on any exception, and false leaves the position
					// untouched.
					if (fh!=null) fh.Close();
					return false;
				}
			}
		}
		/// <summary>
		/// установить значение индекса pen_Class по дате и типу индекса
		/// </summary>
		/// <param name="myPen">трендр</param>
		/// <param name="DT_index">дата</param> 
		/// <param name="IndexType">тип индекса -1 - &lt; 0 - = 1 - &gt;</param>
		/// <returns>false если невозможно определить местоположение индекса</returns>
		public bool SetIndex(Pen_Class myPen, DateTime DT_index, int IndexType)
		{
			// Same early exit as the other overloads: with BreakFlag set the result is true and
			// nothing moves.
			if (BreakFlag)
      {
        return BreakFlag;
      }
			lock(this)
			{
				System.IO.FileStream fh = null;
				try
				{
					// Valid types are -1, 0 and 1, matching the ones GetIndex accepts.
					if ((IndexType<-1)||(IndexType>1)) return false;
					// текущая папка
					int iFolder = 0;
					// найденные папка и файл
					int foundFolder = -1;
					int foundFile = -1;
					long iStart;
					switch (IndexType)
					{
						// Folder and file are chosen exactly as in the Event overload, including
						// the rules that decide between the fast and the slow file.
						case -1: // поиск с конца
							if (arD.Length!=0) iFolder = arD.Length-1;
							while ((iFolder>=0)&&(iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++) // присутствует ли данный файл
								{
									if (ar_iW[iFile][iFolder]!=-1)
									{
										if (DT_index<=arDT2[iFile][iFolder]&&DT_index>=arDT1[iFile][iFolder]) // внутри
										{
											foundFolder = iFolder;
											foundFile = iFile;
											break;
										}
										// A file that ended before DT_index is a fallback
										// candidate, but one whose end date is MinValue had no
										// readable last record and is passed over.
										if ((DT_index>arDT2[iFile][iFolder])&&(arDT2[iFile][iFolder]!=DateTime.MinValue)) // позже
										{
											// использование позиции сначала по какому файлу
											foundFolder = iFolder;
											foundFile = iFile;
											if ((iFile==1)&&(ar_iW[0][iFolder]!=-1)&&(DT_index>arDT2[0][iFolder])&&(arDT2[1][iFolder]<arDT2[0][iFolder])) // если медленный становитс€ после
											{
												foundFile = 0;
											}
										}
									}
								}
								iFolder--;
							}
							break;
						// Exact-date mode needs a file whose span holds DT_index.
						case 0: // поиск с начала, дата внутри сессии
							while ((iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++)
								{
									if ((ar_iW[iFile][iFolder]!=-1)&&(DT_index>=arDT1[iFile][iFolder])&&(DT_index<=arDT2[iFile][iFolder]))
										// внутри открытой и закрытой сессии
									{
										foundFolder = iFolder;
										foundFile = iFile;
										break;
									}
								}
								iFolder++;
							}
							break;
						// Forward mode accepts a file still running at DT_index or starting after
						// it.
						case 1: // поиск с начала, сессия не раньше даты
							while ((iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++)
								{
									if ((ar_iW[iFile][iFolder]!=-1)&&(DT_index<=arDT2[iFile][iFolder]))
										// внутри открытой и закрытой сессии или внутри или позже открытой сессии
									{
										// использование позиции сначала по дате
										foundFolder = iFolder;
										foundFile = iFile;
										// The slow file takes over when it began before the fast
										// file and DT_index falls in that early slow-only stretch.
										if ((iFile==0)&&(ar_iW[1][iFolder]!=-1)&&(DT_index<arDT2[1][iFolder])&&(DT_index<arDT1[0][iFolder])&&(arDT1[1][iFolder]<arDT1[0][iFolder]))// если медленный начался раньше
										{
											foundFile = 1;
										}
										break;
									}
								}
								iFolder++;
							}
							break;
					}
					if ((foundFolder==-1)||(foundFile==-1))
					{
						return false;
					}
					// вычисление физического адреса
					string file_dat = myPen.arD[foundFolder]+@"\"+arFN[foundFile];
					if (!System.IO.File.Exists(file_dat)) return false;
					fh = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
					if (fh==null) return false;
					if (BreakFlag)
					{
						fh.Close();
						return false;
					}
					// On success the pen's iD, iW and iR together name the record GetBlock will
					// start from.
					bool isOK = GetIndex(fh,DT_index,IndexType,ar_iW[foundFile][foundFolder],out iStart);
					if (isOK)
					{
						myPen.iD = foundFolder;
						myPen.iW = foundFile;
						myPen.iR = iStart;
					}
					fh.Close();
					return isOK;
				}
				catch (System.Exception)
				{
					if (fh!=null) fh.Close();
					return false;
				}
			}
		}
		/// <summary>
		/// установить значение индекса Relay_Class по дате и типу индекса
		/// </summary>
		/// <param name="myPen">реле</param>
		/// <param name="DT_index">дата</param> 
		/// <param name="IndexType">тип индекса -1 - &lt; 0 - = 1 - &gt;</param>
		/// <returns>false если невозможно определить местоположение индекса</returns>
		public bool SetIndex(Relay_Class myPen, DateTime DT_index, int IndexType)
		{
			// Returns true immediately while BreakFlag is raised, without locking or moving the
			// relay.
			if (BreakFlag)
      {
        return BreakFlag;
      }
			lock(this)
			{
				System.IO.FileStream fh = null;
				try
				{
					if ((IndexType<-1)||(IndexType>1)) return false;
					// текущая папка
					int iFolder = 0;
					// найденные папка и файл
					int foundFolder = -1;
					int foundFile = -1;
					long iStart;
					// The three modes mirror the Pen and Event overloads exactly; only the type
					// that receives the position differs.
					switch (IndexType)
					{
						case -1: // поиск с конца
							if (arD.Length!=0) iFolder = arD.Length-1;
							while ((iFolder>=0)&&(iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++) // присутствует ли данный файл
								{
									if (ar_iW[iFile][iFolder]!=-1)
									{
										if (DT_index<=arDT2[iFile][iFolder]&&DT_index>=arDT1[iFile][iFolder]) // внутри
										{
											foundFolder = iFolder;
											foundFile = iFile;
											break;
										}
										// A MinValue end date means the last record's date could
										// not be read, so such a file is never used as the
										// before-date fallback.
										if ((DT_index>arDT2[iFile][iFolder])&&(arDT2[iFile][iFolder]!=DateTime.MinValue)) // позже
										{
											// использование позиции сначала по какому файлу
											foundFolder = iFolder;
											foundFile = iFile;
											if ((iFile==1)&&(ar_iW[0][iFolder]!=-1)&&(DT_index>arDT2[0][iFolder])&&(arDT2[1][iFolder]<arDT2[0][iFolder])) // если медленный становитс€ после
											{
												foundFile = 0;
											}
										}
									}
								}
								iFolder--;
							}
							break;
						case 0: // поиск с начала, дата внутри сессии
							while ((iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++)
								{
									if ((ar_iW[iFile][iFolder]!=-1)&&(DT_index>=arDT1[iFile][iFolder])&&(DT_index<=arDT2[iFile][iFolder]))
										// внутри открытой и закрытой сессии
									{
										foundFolder = iFolder;
										foundFile = iFile;
										break;
									}
								}
								iFolder++;
							}
							break;
						case 1: // поиск с начала, сессия не раньше даты
							while ((iFolder<arD.Length)&&((foundFolder==-1)||(foundFile==-1)))
							{
								for (int iFile = 0; iFile < arFN.Length; iFile++)
								{
									if ((ar_iW[iFile][iFolder]!=-1)&&(DT_index<=arDT2[iFile][iFolder]))
										// внутри открытой и закрытой сессии или внутри или позже открытой сессии
									{
										// использование позиции сначала по дате
										foundFolder = iFolder;
										foundFile = iFile;
										if ((iFile==0)&&(ar_iW[1][iFolder]!=-1)&&(DT_index<arDT2[1][iFolder])&&(DT_index<arDT1[0][iFolder])&&(arDT1[1][iFolder]<arDT1[0][iFolder]))// если медленный начался раньше
										{
											foundFile = 1;
										}
										break;
									}
								}
								iFolder++;
							}
							break;
					}
					// Without a matching file the call fails and the relay keeps its earlier
					// position.
					if ((foundFolder==-1)||(foundFile==-1))
					{
						return false;
					}
					// вычисление физического адреса
					string file_dat = myPen.arD[foundFolder]+@"\"+arFN[foundFile];
					// A file listed in the tables may have disappeared since SetInfo; that case
					// returns false.
					if (!System.IO.File.Exists(file_dat)) return false;
					fh = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
					if (fh==null) return false;
					if (BreakFlag)
					{
						fh.Close();
						return false;
					}
					// GetIndex succeeds for types -1 and 1 even when the date lies outside the
					// file, giving the last record, -1, L_title or the file length as offset, and
					// that value is stored as it is.
					bool isOK = GetIndex(fh, DT_index, IndexType, ar_iW[foundFile][foundFolder], out iStart);
					if (isOK)
					{
						myPen.iD = foundFolder;
						myPen.iW = foundFile;
						myPen.iR = iStart;
					}
					fh.Close();
					return isOK;
				}
				catch (System.Exception)
				{
					if (fh!=null) fh.Close();
					return false;
				}
			}
		}
		#endregion
		#region получить дату в индексе файла
		/// <summary>
		/// получить дату в индексе заданного файла
		/// </summary>
		/// <param name="readStream">дескриптор файла</param>
		/// <param name="k">смещение</param>
		/// <param name="DT">дата</param>
		/// <returns>false если невозможно прочесть данные</returns>
		private bool GetDT(System.IO.FileStream readStream, long k, out DateTime DT)
		{
			// A record date is six bytes: hour, minute, second, year minus 2000, month, day. A
			// short read near the end leaves zeros in the buffer, and any impossible field such as
			// month 0 makes the DateTime constructor throw, which becomes false with DT at
			// MinValue; the scanning GetIndex stops on that false.
			lock(this)
			{
				DT = DateTime.MinValue;
				try
				{
					readStream.Seek(k,System.IO.SeekOrigin.Begin);
					byte[] buffer = new byte[6];
					readStream.Read(buffer,0,buffer.Length);
					// Example: bytes 14, 30, 5, 23, 7, 9 give 9 July 2023, 14:30:05.
					DT = new System.DateTime(2000+buffer[3],buffer[4],buffer[5],buffer[0],buffer[1],buffer[2]);
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		/// <summary>
		/// сравнить дату в индексе заданного файла
		/// </summary>
		/// <param name="readStream">дескриптор файла</param>
		/// <param name="k">смещение</param>
		/// <param name="DT">дата</param>
		/// <param name="r">результат сравнени€</param> 
		/// <returns>false если невозможно прочесть данные</returns>
		private bool CheckDT(System.IO.FileStream readStream, long k, DateTime DT, out byte r)
		{
			// Compares DT with the stored record date field by field from year down to second: r
			// stays 0 when equal, becomes 1 when DT is earlier and 2 when it is later, because
			// Convert.ToByte of the greater-than test gives 0 or 1 before 1 is added. The raw
			// bytes are compared, so no valid date needs to be built.
			lock(this)
			{
				r = 0; // одинаковы
				try
				{
					readStream.Seek(k,System.IO.SeekOrigin.Begin);
					byte[] buffer = new byte[6];
					readStream.Read(buffer,0,buffer.Length);
					// Example: a stored year byte of 22 against a DT in 2024 gives r = 1 + 1 = 2.
					if (2000+buffer[3]!=DT.Year) r = (byte) (System.Convert.ToByte(DT.Year>(2000+buffer[3]))+1);
					if (buffer[4]!=DT.Month&&r==0) r = (byte) (System.Convert.ToByte(DT.Month>buffer[4])+1);
					if (buffer[5]!=DT.Day&&r==0) r = (byte) (System.Convert.ToByte(DT.Day>buffer[5])+1);
					if (buffer[0]!=DT.Hour&&r==0) r = (byte) (System.Convert.ToByte(DT.Hour>buffer[0])+1);
					if (buffer[1]!=DT.Minute&&r==0) r = (byte) (System.Convert.ToByte(DT.Minute>buffer[1])+1);
					if (buffer[2]!=DT.Second) r = (byte) (System.Convert.ToByte(DT.Second>buffer[2])+1);
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		/// <summary>
		/// получить дату в индексе заданного файла
		/// </summary>
		/// <param name="readStream">дескриптор файла</param>
		/// <param name="k">смещение</param>
		/// <param name="DT1">дата, с которой идет сравнение</param>
		/// <param name="DT2">дата, которую считали из файла</param>
		/// <param name="r">результат сравнени€</param> 
		/// <returns>false если невозможно прочесть данные</returns>
		private bool CheckDT(System.IO.FileStream readStream, long k, DateTime DT1, out DateTime DT2, out byte r)
		{
			// Reads the stored date into DT2 and sets r to 0 when DT1 equals it, 1 when DT1 is
			// earlier and 2 when later; an unreadable date throws in the constructor and gives
			// false with DT2 at MinValue.
			lock(this)
			{
				r = 0; // одинаковы
				DT2 = DateTime.MinValue;
				try
				{
					readStream.Seek(k,System.IO.SeekOrigin.Begin);
					byte[] buffer = new byte[6];
					readStream.Read(buffer,0,buffer.Length);
					DT2 = new System.DateTime(2000+buffer[3],buffer[4],buffer[5],buffer[0],buffer[1],buffer[2]);
					if (DT1!=DT2) r = (byte) (System.Convert.ToByte(DT1>DT2)+1);
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}


		#endregion
		#region проверить начальный индекс заданного физического файла
		/// <summary>
		/// проверить контрольную сумму страницы заданного физического файла
		/// </summary>
		/// <param name="readStream">дескриптор файла</param>
		/// <param name="k">смещение</param>
		/// <param name="CS">результат сравнения контрольной суммы</param>
		/// <returns>false если невозможно прочесть данные</returns>
		private bool GetCS(System.IO.FileStream readStream, long k, out bool CS)
		{
			// A page is 512 bytes: eight 61-byte records, 488 bytes, then a 24-byte tail whose
			// last three bytes hold a 24-bit sum of the record bytes, low byte first. CS is true
			// when the recomputed sum matches; a false return means the read threw, not that the
			// sums differ.
			lock(this)
			{
				CS = false;
				try
				{
					long mySumm = 0;
					// проверить контрольную сумму записей страницы
					readStream.Seek(k,System.IO.SeekOrigin.Begin);
					// If fewer than 512 bytes remain, the missing part of the buffer stays zero
					// and enters both sums as zero.
					byte[] buffer = new byte[L_page];
					readStream.Read(buffer,0,buffer.Length);
					for (long j1 = 0; j1 < 8; j1 ++)
						for (long j2 = 0; j2 < L_rec; j2 ++)
							mySumm+=buffer[j1*L_rec+j2];
					// Example: bytes 0x70, 0x11 and 0x01 at offsets 509, 510 and 511 read as
					// 0x011170, that is 70000.
					long fSumm = buffer[L_page-1]*256*256+buffer[L_page-2]*256+buffer[L_page-3];
					if (mySumm==fSumm) CS=true; else CS=false;
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		/// <summary>
		/// проверить нулевой индекс заданного физического файла
		/// </summary>
		/// <param name="readStream">дескриптор файла</param>
		/// <param name="Index">индекс последней записи</param>
		/// <returns>false если невозможно прочесть данные</returns>
		public bool GetIndex(System.IO.FileStream readStream, out long Index)
		{
      // Finds the offset of the newest valid record by walking every record after the title and
      // reading dates only on pages whose checksum matches. It tolerates one wrap of a circular
      // file: DT1 is the running maximum and DT2 the maximum seen before the first drop, so
      // iFinish keeps the offset of the largest date until a later date overtakes DT2. A second
      // drop, an unreadable date or the end of the file ends the walk; with no valid page Index
      // stays 0 and the result is still true.
      lock(this)
			{
				Index = 0;
				try
				{
					// определ€ем длину файла
					long FileByteLength = readStream.Length;
					// первый блок
					if (FileByteLength-L_title<L_page) return false;
					// даты и номера сравниваемых записей
					DateTime DT1 =  DateTime.MinValue;
					DateTime DT2 =  DateTime.MinValue;
					long iStart = L_title;
					long iFinish = 0;
					// номер записи на странице
					byte j1 = 0;
					bool CheckSumm = false;
					// просмотр всех страниц и записей
					while (iStart<FileByteLength)
					{
						// проверить первую запись страницы на контрольую сумму
						if (j1==0)
						{
							// The checksum is evaluated only on a page's first record, and
							// CheckSumm carries that verdict to the other seven, so a bad page is
							// skipped whole.
							bool myCS;
							CheckSumm = false;
							if (GetCS(readStream,iStart, out myCS)) CheckSumm=myCS;
						}
						// если контрольна€ сумма верна
						if (CheckSumm)
						{
							// прочесть дату
							DateTime DT_current;
							if (!GetDT(readStream, iStart+L_tshift, out DT_current)) break;
							// установить дату текущей записи
							if (DT_current>=DT1)
							{
								// Equal or rising dates extend the current run.
								DT1 = DT_current;
								// Trace with dates 10, 11, 12, 5, 6: the 12 sets iFinish; at 5,
								// DT2 becomes 12 and DT1 5; 6 stays below DT2, so iFinish keeps
								// the offset of the 12.
								if (DT1>=DT2) iFinish = iStart;
							}
							else
							{
								// A date below the one saved at the first drop means a second
								// break in order, and the walk stops there.
								if (DT2>DT_current) break; // дата невозрастающа€
								DT2 = DT1;
								DT1 = DT_current;
							}
						}
						// работа со страницами
						if (j1==7)
						{
							// After the eighth record the step is 61 plus 24, skipping the page
							// tail: from 1024 + 7 × 61 = 1451 it lands on 1536, the next page
							// start, because 1024 is itself page-aligned.
							j1 = 0;
							iStart+=L_rec+24;
						}
						else
						{
							j1++;
							iStart+=L_rec; 
						}
					}
					Index = iFinish;
					return true;
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		#endregion
		#region получить значение индекса заданного файла по дате
		/// <summary>
		/// получить индекс заданного файла по дате
		/// </summary>
		/// <param name="readStream">дескриптор файла</param>
		/// <param name="DT_index">дата для просмотра</param>
		/// <param name="IndexType">-1 - раньше 0 - конкретный 1 - позже</param>
		/// <param name="iW">индекс последней записи файла или -1 если неизвестен</param>
		/// <param name="Index">индекс записи или -1 если нет</param>
		/// <returns>false если невозможно прочесть данные</returns>
		public bool GetIndex(System.IO.FileStream readStream, DateTime DT_index, int IndexType, long iW, out long Index)
		{
			// Binary-searches one file for DT_index, first over pages by their first record, then
			// over the eight records of one page, and returns a byte offset. It relies on record
			// dates rising from the title to iW. Dates outside the file are answered without
			// searching, and a raised BreakFlag ends the call with true and Index 0.
			lock(this)
			{
				Index = 0;
				try
				{
					if ((IndexType<-1)||(IndexType>1)) return false;
					DateTime DT1;
					DateTime DT2;
					DateTime DT3;
					long foundL = L_title;
					long foundH = readStream.Length;
					long tstep;
					long i = 0;
					byte flag;
          // если не задано начало запроса, то прочитать индекс
					if ((iW<0)||iW>readStream.Length)
					{
						// A negative or too large iW means the last record is unknown, so the full
						// scan finds it first.
						if (!GetIndex(readStream, out long curIndex)) return false;
						iW = curIndex;
					}
          // прочесть начальную дату
					if (!GetDT(readStream, L_title+L_tshift, out DT1)) return false;
					if (BreakFlag) return BreakFlag;
          // прочесть конечную дату (есть индекс?)
					if (!GetDT(readStream, iW+L_tshift, out DT2)) return false;
					if (BreakFlag) return BreakFlag;
          // если за рамками данных, то в диапазон
					if (DT_index>DT2)
					{
						// Past the last record: type -1 gives the last record, type 1 gives the
						// file length as a past-the-end value that callers test for, and an exact
						// search fails.
						switch (IndexType)
            {
              case -1:
                Index = iW;
                return true;
              case 0:
                return false;
              case 1:
                Index = readStream.Length;
                return true;
              default:
                return true;
            }
					}
          // если за рамками данных, то в диапазон
					if (DT_index<DT1)
					{
						// Before the first record: type -1 gives -1 for no record, and type 1
						// gives the first record at L_title.
						switch (IndexType)
            {
              case -1:
                Index = -1;
                return true;
              case 0:
                return false;
              case 1:
                Index = L_title;
                return true;
              default:
                return true;
            }
					}
          // начинаем поиск по страницам
					tstep = (long) Math.Floor((decimal)((iW-L_title+L_page)/L_page))*512;
					// The page search starts at the page holding iW rather than in the middle.
					// Example: iW 3255 gives 3255/512 = 6 and i = 3072; foundL starts at the first
					// data page and foundH one page past i.
					i = (long) Math.Floor((decimal)((iW/L_page)))*512;
					flag = 1;
					foundL = L_title;
					foundH = i + L_page;
					while (flag!=0)
					{
						if (BreakFlag) return BreakFlag;
            // прочесть первую дату на странице
						if (!GetDT(readStream, i+L_tshift, out DT3)) return false;
						if (BreakFlag) return BreakFlag;
            // разбор добавочной информации
						if (DT_index==DT3) flag = 0; else  flag = (byte) (System.Convert.ToByte(DT_index>DT3)+1); // best found
						switch (flag)
						{
							case 0:
								// Equal and earlier both narrow the range from above; equality
								// also ends the loop.
								foundH = i;
								break;
							case 1:
								foundH = i;
								break;
							case 2:
								foundL = i;
								break;
						}
						// продолжить поиск
						if (flag!=0)
						{
							// tstep is the remaining span in pages; once fewer than two pages
							// remain the page is fixed, otherwise i moves to about the middle of
							// the span.
							tstep = (long) Math.Floor((decimal)((foundH-foundL)/L_page));
							if (Math.Abs(tstep/2)<1) break;
							if (Math.Floor((decimal)(tstep/2))!=(tstep/2)) tstep = (long) Math.Floor((decimal)((tstep+1)/2)); else  tstep = (long) Math.Floor((decimal)(tstep/2));
							i = foundL + tstep*L_page;
						}
					}
					// истинная позици€
					switch (flag)
					{
						// DT_index lies before page i's first record, so for type -1 the previous
						// page holds the answer, and stepping before the title yields -1.
						case 1:
							if (IndexType == -1) 
							{
								i -= L_page;
							}
							if (i<L_title) // outside
							{
								i = -1;
							}
							break;
						case 2:
							// DT_index lies after page i's first record; for type 1 the page is
							// moved forward one page here.
							if (IndexType == 1) 
							{
								i += L_page;
							}
							break;
					}
					// страничный поиск
					if ((IndexType==1)&&(i-L_page>=L_title))
					{
						// For type 1 the page then steps back one page whenever that stays inside
						// the data, so a later-than result returns to page i, and an earlier-than
						// result starts the record search on the page before.
						i = i - L_page;
					}
					// An exact page hit skips the record search, and so does a -1 result.
					if (flag!=0&&i!=-1)
					{
						// страничный поиск
						double dstep = 8*L_rec;
						// Record search inside one page: foundL and foundH bracket the page's 488
						// record bytes.
						foundL = i;
						foundH = i+8*L_rec;
						while (flag!=0)
						{
							if (BreakFlag) return BreakFlag;
							// первой дата на странице
							if (!GetDT(readStream, i+L_tshift, out DT3)) return false;
							if (BreakFlag) return BreakFlag;
							// разбор 
							if (DT_index==DT3) flag = 0; else flag = (byte) (System.Convert.ToByte(DT_index>DT3)+1); // best
							switch (flag)
							{
								case 0:
									foundH = i;
									break;
								case 1:
									foundH = i;
									break;
								case 2:
									foundL = i;
									break;
							}
							// продолжить поиск
							if (flag!=0)
							{
								// The bracket is halved in bytes and the loop stops below one
								// record, 61 bytes. A fractional half is moved to a record
								// boundary by adding 31: a 183-byte span halves to 91.5, and 91 +
								// 31 = 122 is the third record. Example from a page start, always
								// later: i goes 0, 244, 366, 427, and the loop ends at record 7.
								dstep = foundH-foundL;
								dstep = dstep/2;
								if (Math.Abs(dstep)<L_rec) break;
								i = foundL + (long)Math.Floor(Math.Abs(dstep));
								if (Math.Floor(dstep)!=dstep) i = i + (int) Math.Floor((decimal)L_rec/2) + 1;
							}
						}
						// истинна€ позици€ по странице
						switch (flag)
						{
							// DT_index is before record i, so type -1 steps back one record, or by
							// 85 bytes to the previous page's last record when i is a page start,
							// as from 1536 to 1451.
							case 1:
								if (IndexType == -1) 
								{
									if ((i - L_page*Math.Floor((decimal)(i/L_page))) == 0)
									{
										i -= L_rec+24; 
									}
									else
									{
										i -= L_rec;
									}
								}
								if (i<L_title) i = -1;
								break;
							case 2:
								// DT_index is after record i, so type 1 steps forward one record
								// and, past the eighth, over the 24-byte tail: 1963 + 61 = 2024
								// becomes 2048.
								if (IndexType == 1) // если самый ранний из тех, что позже чем то конкретное
								{
									i+= L_rec;
									if (((i-L_page*Math.Floor((decimal)(i/L_page))) / L_rec==8))
									{
										i+= 24;
									}
								}
								break;
						}
					}
					// Index is set even when an exact search fails; only a match or a non-exact
					// type counts as success.
					Index = i;
					if ((flag==0)||(IndexType!=0)) 
					{
						return true;
					}
					else 
					{
						return false;
					}
				}
				catch (System.Exception)
				{
					return false;
				}
			}
		}
		#endregion
		#region информаци€ о трендре
		/// <summary>
		/// получить временные границы существования трендра
		/// </summary>
		/// <param name="myPen"></param>
		/// <param name="StartT">дата старта</param>
		/// <param name="EndT">дата окончани€</param>
		/// <returns></returns>
		public bool GetPenDataTime(DBTree.Pen_Class myPen, out System.DateTime StartT, out System.DateTime EndT)
		{
      // Finds the pen's first and last record dates by placing it at the earliest record and
      // reading one forward, then placing it at the latest record and reading one again. These
      // calls change the pen's stored position, a date stays MinValue when nothing could be read,
      // and the result is true in every case.
      System.Collections.ArrayList foundPs = new System.Collections.ArrayList();
      StartT = System.DateTime.MinValue;
      EndT = System.DateTime.MinValue;
      SetIndex(myPen, System.DateTime.MinValue, 1);
      GetBlock(myPen, 1, out foundPs);
      if (foundPs.Count>0)
      {
        StartT = ((PenData)foundPs[0]).DT;
      }
      foundPs.Clear(); 
      // MaxValue with type -1 resolves to the last record of the newest file, which GetBlock with
      // Count 1 then reads.
      SetIndex(myPen, System.DateTime.MaxValue, -1);
      GetBlock(myPen, 1, out foundPs);
      if (foundPs.Count>0)
      {
        EndT = ((PenData)foundPs[0]).DT;
      }
      return true;
		}
		#endregion
		#region получить количество точек обнаружени€
		/// <summary>
		/// получить количество точек обнаружени€ архива примерное судя по занимаемой памяти 
		/// </summary>
		/// <returns>приблизительное количество точек </returns>
		public long GetPointCount(DBTree.Pen_Class myPen, DateTime DTmin, DateTime DTmax)
		{
			// Estimates how many records fall between DTmin and DTmax by locating the range ends
			// in each session file with GetIndex and counting records between the two offsets.
			// Fast files count from the later of DTmin and arDT0; slow files count only their
			// stretches before the fast file starts and after it ends, as SetInfo does. An
			// inverted range gives 0, and so does any exception.
			lock(this)
			{
				if (DTmax<DTmin) return 0;
				System.IO.FileStream readStream = null;
				long Count = 0;
				long ptCount = 0;
				long iT;
				long iS;
				try
				{
					DateTime mytime;
					long iStart;
					long iFinish;
					long k;
					// The folder loop runs over the pen's ar_iW row, which AddArhive sets to a row
					// with one entry per folder kept by SetInfo.
					for (int	sequ = 0; sequ<myPen.ar_iW.Length; sequ++) 
					{
						for (k = 0; k < arFN.Length; k++) 
						{ 
							// Only files with data whose span overlaps the open interval between
							// DTmin and DTmax are opened.
							if ((ar_iW[k][sequ]>=0)&&(arDT1[k][sequ]<DTmax)&&(arDT2[k][sequ]>DTmin)) // часть в пределах, весь в пределах
							{
								switch (k)
								{
									case 0:
										string file_dat = arD[sequ]+@"\"+arFN[k];
										// This continue goes to the next file of the same folder,
										// because the switch sits inside the file loop.
										if (!System.IO.File.Exists(file_dat)) continue;
										readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
										if (readStream!=null)
										{
											// Counting starts no earlier than arDT0, so records
											// shared with the previous session are left out.
											if (DTmin>=arDT0[sequ]) mytime = DTmin; else mytime = arDT0[sequ]; 
											if (GetIndex(readStream, mytime, 1, ar_iW[k][sequ], out iT))
											{
												if (DTmax<arDT2[k][sequ]) 
												{
													mytime = DTmax;
													// When DTmax lies inside the file the end is the
													// last record at or before it, otherwise the file's
													// last record; a failed lookup gives -1, and the
													// file adds nothing.
													if (!GetIndex(readStream, DTmax, -1, ar_iW[k][sequ], out iS)) iS = -1;
												}
												else
												{
													iS = ar_iW[k][sequ];
												}
												// A start equal to the stream length means no record
												// after the start date.
												if ((iS!=-1)&&(iT!=-1)&&(iT!=readStream.Length))
												{
													ptCount = (long) (Math.Floor((decimal)((iS-iT)/L_page))*8+ Math.Floor((decimal)((iS-iT-L_page*Math.Floor((decimal)((iS-iT)/L_page)))/L_rec))+1);
													if (ptCount>0)
													{
														Count+= ptCount;
													}
												}
											}
										}
										readStream.Close();
										break;
									case 1:
										file_dat = arD[sequ]+@"\"+arFN[k];
										if (!System.IO.File.Exists(file_dat)) continue;
										readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
										if (readStream!=null)
										{
											iStart = 0;
											iFinish = 0;
											// First slow stretch: the slow file began before the
											// fast one and after arDT0, and the range starts
											// before the fast start.
											if ((arDT1[1][sequ]<arDT1[0][sequ])&&(arDT0[sequ]<arDT1[0][sequ])&&(DTmin<arDT1[0][sequ])) // есть первый проход
											{
												if (DTmin>arDT0[sequ]) mytime = DTmin; else mytime = arDT0[sequ]; 
												// прочесть эти параметры
												if (!(GetIndex(readStream, mytime, 1, ar_iW[k][sequ], out iStart))) iStart = L_title;
												if (DTmax<arDT1[0][sequ]) mytime = DTmax; else mytime = arDT1[0][sequ]; 
												if (!GetIndex(readStream, mytime, -1, ar_iW[k][sequ], out iFinish)) iFinish = L_title;
												if ((iStart>0)&&(iFinish>0))
												{
													iS = iFinish-iStart;
													if (iS>0)
													{
														ptCount = (long) (Math.Floor((decimal)(iS/L_page))*8+ Math.Floor((decimal)((iS-L_page*Math.Floor((decimal)(iS/L_page)))/L_rec))+1);
														if (ptCount>0)
														{
															Count+= ptCount;
														}
													}
												}
											}
											// Second slow stretch: the slow file runs past the
											// fast file's end, and the fast file holds more than
											// its title; counting starts at the latest of the fast
											// end, arDT0 and DTmin.
											if ((arDT2[0][sequ]<arDT2[1][sequ])&&(arDT0[sequ]<arDT2[1][sequ])&&(DTmax>arDT2[0][sequ])&&(ar_iW[0][sequ]>L_title)) // есть второй проход с ненулевым по первому
											{
												if (arDT0[sequ]<=arDT2[0][sequ]) mytime = arDT2[0][sequ]; else mytime = arDT0[sequ]; 
												if (DTmin>mytime) mytime = DTmin;
												// прочесть эти параметры
												if (!(GetIndex(readStream, mytime, 1, ar_iW[k][sequ], out iStart))) iStart = L_title;
												if (DTmax<=arDT2[1][sequ]) mytime = DTmax; else mytime = arDT2[1][sequ]; 
												if (!GetIndex(readStream, mytime, -1, ar_iW[k][sequ], out iFinish)) iFinish = L_title;
												if ((iStart>0)&&(iFinish>0))
												{
													iS = iFinish-iStart;
													if (iS>0)
													{
														ptCount = (long) (Math.Floor((decimal)(iS/L_page))*8+ Math.Floor((decimal)((iS-L_page*Math.Floor((decimal)(iS/L_page)))/L_rec))+1);
														if (ptCount>0)
														{
															Count+= ptCount;
														}
													}
												}
											}
										}
										readStream.Close();
										break;
								}
							}
						}
					}
					return Count;
				}
				catch (System.Exception)
				{
					if (readStream!=null) readStream.Close();
					return 0;
				}
			}
		}
		#endregion 
		#region поиск в файле с заданными параметрами
		/// <summary>
		/// поиск в файле с заданными параметрами
		/// </summary>
		/// <param name="myPen">трендр</param>
		/// <param name="PD">возврат параметров</param>
		/// <param name="DT_start">дата начала поиска DateTime.MinValue если неважно</param>
		/// <param name="DT_finish">дата окончани€ поиска DateTime.MinValue если неважно</param>
		/// <param name="Value_start">нижний предел</param>
		/// <param name="Value_finish">верхний предел</param>
		/// <param name="Err">тип ошибки</param>
		/// <param name="Next">false если нужно начать поиск</param>
		/// <returns>false если невозможно произвести операцию</returns>
		public bool Search(DBTree.Pen_Class myPen, DateTime DT_start, DateTime DT_finish, double Value_start, double Value_finish, byte Err, bool Next, out PenData PD)
		// DT_start - нижн€€ дата поиска
		// DT_finish - верхн€€ дата поиска
		// Value_start - нижний предел
		// Value_finish - верхний предел 
		// Err - тип ошибки 
		// Next - дальнейший поиск после pd.DT 
		{
			// Finds the next record of the pen's channel whose value lies between Value_start and
			// Value_finish. A call with Next false works out a start position from DT_start and an
			// end position from DT_finish, which only feeds the progress estimate; a call with
			// Next true continues from iDS, iT and iS. Files are scanned slow first, then fast, in
			// each folder in SetInfo's order, and progress in percent goes to the parent device's
			// CopyValue, set to 100 when nothing is found.
			lock(this)
			{
				System.IO.FileStream readStream = null;
				if (Next==false)
				{
					// A new search clears the progress value and the record counter.
					myPen.ParentDevice.CopyValue = 0;
					this.SearchCount = 0;
				}
				// PD starts as a no-result value and is returned unchanged on every failure.
				PD = new PenData(DateTime.MinValue, double.MinValue, 0);
				// Only error kinds 0 and 1 are accepted.
				if (Err>1)
				{
					return false;
				}
				try
				{
					if (Next==false) 
					{
					// инициализаци€ файловой справочной
					long Start = -1;
					long Finish = -1;
					long StartIDS = -1;
					long StartIW = -1;
					long FinishIDS = -1;
					long FinishIW = -1;
					string st_file_dat;
					// A start date after the pen's start time is located in the first folder whose
					// slow, then fast, file spans it, with GetIndex type 1 giving the first record
					// at or after it. FinishIDS and FinishIW hold this start position.
					if (DT_start!=DateTime.MinValue&&DT_start>myPen.StartTime)
					{					
						int idsSequ;
						for (idsSequ = 0; idsSequ < myPen.arD.Length; idsSequ++) // по всем папкам
						{
							for (int iw = arFN.Length-1; iw >=0 ; iw--) // fast i slow
							{
								if (ar_iW[iw][idsSequ]>=0&&DT_start>=arDT1[iw][idsSequ]&&DT_start<=arDT2[iw][idsSequ])
								{
									st_file_dat = arD[idsSequ]+@"\"+arFN[iw];
									if (System.IO.File.Exists(st_file_dat))
									{
										readStream = new System.IO.FileStream(st_file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
										// попытка определить начальную страницу	
										if (GetIndex(readStream, DT_start, 1, ar_iW[iw][idsSequ], out Start))
										{
											readStream.Close();
											FinishIDS = idsSequ;
											FinishIW = iw;
											break;
										}
										if (readStream!=null) readStream.Close();
									}
								}
							}
							if (FinishIDS!=-1&&FinishIW!=-1)
							{
								break;
							}
						}
						// The folder loop ran through without a file that spans DT_start, so the
						// search ends with progress 100 and false.
						if (idsSequ>=arD.Length)
						{
							myPen.ParentDevice.CopyValue = 100;
							return false;
						}
					}
					else // если не указано начало	
					{
						// Without a usable start date the scan begins at the first record of the
						// earliest folder's slow file, or of its fast file when the slow one is
						// missing.
						for (int idsSequ = 0; idsSequ < arD.Length; idsSequ++) // по всем папкам
						{
							for (int iw = arFN.Length-1; iw >=0 ; iw--) // fast i slow
							{
								if (ar_iW[iw][idsSequ]>=0&&ar_iW[iw][idsSequ]!=-1&&System.IO.File.Exists(arD[idsSequ]+@"\"+arFN[iw]))
								{
									Start = L_title;
									FinishIDS = idsSequ;
									FinishIW = iw;
									break;
								}
							}
							if (FinishIDS!=-1&&FinishIW!=-1)
							{
								break;
							}
						}
					}
					// End position for the size estimate: the last record of the newest folder's
					// fast file, or of its slow one, when DT_finish is unset or past the pen's
					// end. StartIDS and StartIW hold this end position.
					if (DT_finish==DateTime.MinValue||DT_finish>=myPen.EndTime) // если не указан конец 
					{				
						for (int idsSequ = arD.Length-1; idsSequ >=0; idsSequ--) // по всем папкам
						{
							for (int iw = 0; iw < arFN.Length ; iw++) // fast i slow
							{
                if (ar_iW[iw][idsSequ]>=0&&ar_iW[iw][idsSequ]!=-1&&System.IO.File.Exists(arD[idsSequ]+@"\"+arFN[iw]))
								{
									Finish = ar_iW[iw][idsSequ];
									StartIDS = idsSequ;
									StartIW = iw;
									break;
								}
							}
							if (StartIDS!=-1&&StartIW!=-1)
							{
								break;
							}
						}
					}
					else
          {
						int idsSequ;
						// Otherwise the end is the last record at or before DT_finish in the first
						// folder whose fast, then slow, file spans it; when no file spans it the
						// search ends with false.
						for (idsSequ = 0; idsSequ < myPen.arD.Length; idsSequ++) // по всем папкам
						{
							for (int iw = 0; iw < arFN.Length ; iw++) // fast i slow
							{
								if (ar_iW[iw][idsSequ]>=0&&DT_finish>=arDT1[iw][idsSequ]&&DT_finish<=arDT2[iw][idsSequ])
								{
									st_file_dat = arD[idsSequ]+@"\"+arFN[iw];
									if (System.IO.File.Exists(st_file_dat))
									{
										readStream = new System.IO.FileStream(st_file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
										// попытка определить конечную страницу	
										if (GetIndex(readStream, DT_finish, -1, ar_iW[iw][idsSequ], out Finish))
										{
											readStream.Close();
											StartIDS = idsSequ;
											StartIW = iw;
											break;
										}
										if (readStream!=null) readStream.Close();
									}
								}
							}
							if (StartIDS!=-1&&StartIW!=-1)
							{
								break;
							}
						}
						if (idsSequ>=myPen.arD.Length)
						{
							myPen.ParentDevice.CopyValue = 100;
							return false;
						}
					}
					// просчет требуемых размеров
					if ((DT_start==DateTime.MinValue||DT_start>=myPen.StartTime)&&(DT_finish==DateTime.MinValue||DT_finish<=myPen.EndTime))
					{
						// With both bounds unset or inside the pen's span, the byte total comes
						// from PointCount; otherwise it is the byte distance from the start
						// position to the end position summed over the files between them.
						SearchSize = (long) (Math.Floor((decimal)(PointCount/8))*L_page+((PointCount-(long) Math.Floor((decimal)(PointCount/8)))*L_rec));
					}
					else
					{
						// Same folder and file give a plain difference; same folder with two files
						// gives the rest of the start file plus the end offset in the other file.
						if (FinishIDS==StartIDS) 
						{
							if (FinishIW==StartIW)
							{
								SearchSize = Finish-Start;
							}
							else
							{
								SearchSize = 0;
								if ((ar_iW[FinishIW][FinishIDS]-Start)>0) SearchSize+= ar_iW[FinishIW][FinishIDS]-Start;
								SearchSize+=Finish;
							}
						}
						else
						{
							SearchSize = 0;
							// Across folders, each file between start and end adds its whole ar_iW
							// offset, the start file adds what lies after Start, and the end file
							// adds Finish.
							for (long idsSequ = FinishIDS; idsSequ <=StartIDS; idsSequ++) // по всем папкам
							{
								for (int iw = 0; iw < arFN.Length ; iw++) // fast i slow
								{
									if (idsSequ==FinishIDS&&iw==FinishIW&&((ar_iW[iw][idsSequ]-Start)>0)) SearchSize+= ar_iW[iw][idsSequ]-Start;
									if (idsSequ==StartIDS&&iw==StartIW) SearchSize+=Finish;
									if (!((idsSequ==FinishIDS&&iw==FinishIW)||(idsSequ==StartIDS&&iw==StartIW))) if (ar_iW[iw][idsSequ]>0) SearchSize+= ar_iW[iw][idsSequ];
								}
							}
						}
					}
					// These position fields belong to the instance, so a later call with Next true
					// resumes here, and two pens searching through one instance share them.
					iDS = FinishIDS;
					iS = Start;
					iT = FinishIW;
				} // следующий проход
					// инициализаци€ параметров поиска
					if (Value_finish == double.MinValue) Value_finish = double.MaxValue;
					bool isSearch = false; // нашли?
					// A raised BreakFlag returns true with PD still empty.
					if (BreakFlag) return BreakFlag;
					// поиск					
					byte[] bmy = new byte[L_rec];
					byte[] mySng = new byte[4];
					int shiftChan;
					// The value slot comes from the pen's name: Канал N gives N-1 and any other
					// name, such as Тренд N, gives N+5, the number starting at character 6 after a
					// five-letter word and a space. Example: Тренд 3 gives slot 8, record bytes 32
					// to 35.
					if (myPen.Name.Substring(0,5)=="Канал") shiftChan = 0; else shiftChan = TrendCount;
					byte chanel = (byte) (System.Convert.ToByte(myPen.Name.Substring(6,myPen.Name.Length-6))-1+shiftChan);
					while (isSearch==false)
					{
						// Each pass opens the file named by iDS and iT and seeks to iS; a missing
						// file moves on to the next file without reading.
						string file_dat = myPen.arD[iDS]+@"\"+arFN[iT];
						if (System.IO.File.Exists(file_dat))
						{
							DateTime mytime;
							readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
							readStream.Seek(iS,System.IO.SeekOrigin.Begin);
							while (isSearch ==false)
							{
								if (BreakFlag)
								{
									readStream.Close();
									return BreakFlag;
								}
								// Reads one 61-byte record; the stream then sits at the next
								// record unless a page tail follows.
								readStream.Read(bmy,0,bmy.Length);
								mytime = new System.DateTime(2000+bmy[L_tshift+3],bmy[L_tshift+4],bmy[L_tshift+5],bmy[L_tshift],bmy[L_tshift+1],bmy[L_tshift+2]);
								// The four value bytes are copied in reverse order and then read
								// as a float through a pointer, which needs the project to allow
								// unsafe code.
								for (int k = 0; k < mySng.Length; k++) mySng[k] = bmy[chanel*4+(mySng.Length-1)-k];
								unsafe  
								{
									fixed(byte* bytePtr = mySng) 
									{
										float *sngPtr = (float *) bytePtr;
										if (*sngPtr>=Value_start&&*sngPtr<=Value_finish)
										{
											byte chanErr = 0;
											if ((chanErr == Err &&Err== 0)||(chanErr>0&&Err==1))
											{
												PD.DT = mytime;
												PD.Value = *sngPtr;
												PD.Error = chanErr;
												isSearch = true;
											}
										}
										SearchCount++;
										// Progress is the estimated number of bytes scanned over
										// SearchSize, as a percentage; a SearchSize of 0 leaves
										// CopyValue unchanged.
										if (SearchSize!=0) myPen.ParentDevice.CopyValue = (byte) Math.Round(100d*((long) Math.Floor((decimal)(SearchCount/8))*L_page+((SearchCount-8d*(long) Math.Floor((decimal)(SearchCount/8)))*L_rec))/SearchSize);
										// After each record the offset grows by 61, and past the
										// eighth record of a page by 24 more with an explicit
										// seek: 1024 + 8 × 61 = 1512 becomes 1536.
										iS+=L_rec;
										if (((iS-(long)Math.Floor((decimal)(iS/512))*512d)/L_rec)>=8) 
										{
											iS+= 24;
											readStream.Seek(iS,System.IO.SeekOrigin.Begin);
										}
									}
								}
								// The scan of this file ends once the offset reaches the
								// last-record offset stored in ar_iW.
								if (iS>=ar_iW[iT][iDS])
								{
									break;
								}
							}
							readStream.Close();
							if (isSearch==false)
							{
								// File order: slow file 1, then fast file 0 of the same folder,
								// then the slow file of the next folder, each from the first
								// record after the title.
								if (iT == 1)
								{
									iT = 0;
								}
								else
								{
									iDS++;
									iT = 1;
								}
								iS = L_title;
								// Running past the last folder ends the search without a match.
								if (iDS!=arD.Length)
								{
									continue;
								}
								else
								{
									break;
								}
							}
						}
						else
						{
							// A missing file moves on in the same slow-then-fast order.
							if (iT == 1)
							{
								iT = 0;
							}
							else
							{
								iDS++;
								iT = 1;
							}
							iS = L_title;
							if (iDS!=arD.Length)
							{
								continue;
							}
							else
							{
								break;
							}
						}
					}
					if (isSearch==false)
					{
						// CopyValue 100 tells the caller the scan has covered everything.
						myPen.ParentDevice.CopyValue = 100;
					}
					// A match leaves iS just past the matching record, so the next call with Next
					// true starts after it.
					return isSearch;
				}
				// обработка ошибок
				catch (System.Exception)
				{
					if (readStream!=null) readStream.Close();
					return false;
				}
			}
		}
		#endregion
		#region чтение данных в блоке

    // прочесть массив записей
    public bool GetBlock(DBTree.Event_Class myPen, long Count, out System.Collections.ArrayList arDB)
    {
			// Reads up to |Count| records of the alarm bit, forward for Count zero or above and
			// backward for a negative Count, starting at the event's stored folder iD, file iW and
			// offset iR and crossing file and folder boundaries. Records are first copied page by
			// page into buffers, each with a first and an end slot in fiList and stList, then
			// decoded into SetData entries. The event's position is updated so the next call
			// continues where this one stopped; Count 0 reads nothing and returns true.
			lock(this)
			{
        arDB = new ArrayList();
        ArrayList szList = new ArrayList();
        ArrayList fiList = new ArrayList();
        ArrayList stList = new ArrayList();
        System.IO.FileStream readStream = null;
        try
        {
          // инициализаци€ перемнных поиска
          long Start; // указатель на начало считываемой записи
          // iSeek is the folder index the loops move across; the file comes from iW as SetIndex or
          // an earlier GetBlock left it.
          long iSeek = myPen.iD; // указатель на каталог, fast либо slow исключен уже в GetIndex
          long Data = 0;
          long Index = -1; // индекс файла перезаписи
          System.DateTime iTime = System.DateTime.MinValue;
          long    mSize = 0;
          if (Count<0) iTime = System.DateTime.MinValue;
          // если захватили раньше - изменить время на мгновение раньше
          if ((myPen.iR>=0)&&(myPen.iW>=0)&&(myPen.iW<arFN.Length))
          {
            // When the stored position is usable, iTime becomes that record's date moved one
            // millisecond against the reading direction, so the session test and any date lookup
            // below still include the stored record.
            string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
            if (System.IO.File.Exists(file_dat))
            {
              readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
              if (readStream!=null)
              {
                // проверить индекс iR
                if ((myPen.iR<=readStream.Length)&&(GetDT(readStream,myPen.iR+L_tshift, out DateTime ot)))
                {
                  if (Count>=0)
                  {
                    ot=ot.AddMilliseconds(-1);
                  }
                  else
                  {
                    ot=ot.AddMilliseconds(1);
                  }
                  iTime = ot;
                }
                readStream.Close();
              }
            }
          }
          if (Count>=0)
          {
            // прочесть данные с начала
            while (((iSeek>=0)&&(iSeek<myPen.arD.Length))&&(Data<Math.Abs(Count)))
            {
              // A raised BreakFlag returns true with an empty list; nothing is decoded.
              if (BreakFlag)
              {
                return true;
              }
              // проверить, верно ли текущие индексы, дорасчитать
              if ((myPen.iW<0)||(myPen.iW>=arFN.Length))
              {
                return false;
              }
              string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
              // если сесси€ есть, и она позже указанной даты - то просмотр
              if ((System.IO.File.Exists(file_dat))&&(iTime<arDT2[myPen.iW][iSeek]))
              {
                // взвести поток
                readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
                if (readStream==null)
                {
                  return false;
                }
                // An offset outside the file, such as the -1 left after moving between files, is
                // recomputed from iTime as the first record at or after it.
                if (myPen.iR>readStream.Length||myPen.iR<0)
                {
                  // не получилось захватить напр€мую, только по дате  
                  if (GetIndex(readStream, iTime, (int) (Count/Math.Abs(Count)), ar_iW[myPen.iW][iSeek], out Start)) // возможность найти 
                  {
                    myPen.iR = Start;
                  }
                }
                // iR equal to the file length means no record after iTime in this file, so nothing
                // is read here.
                if (myPen.iR>=0&&myPen.iR<readStream.Length) // есть захват
                {
                  // вычисление верхней границы чтени€
                  switch (myPen.iW)
                  {
                    // Reading in the fast file ends at its last record.
                    case 0:
                      Index = ar_iW[myPen.iW][iSeek];
                      break;
                    case 1:
                      // The slow file normally ends at its last record, but while iTime lies in
                      // the stretch before the fast file starts, reading stops at the last slow
                      // record before that start and the rest is left to the fast file; a failed
                      // lookup gives -1 and nothing is read.
                      Index = ar_iW[myPen.iW][iSeek];
                      if ((arDT1[1][iSeek]<arDT1[0][iSeek])&&(iTime<arDT1[0][iSeek])) // возможна граница
                        if (GetIndex(readStream, arDT1[0][iSeek],-1, ar_iW[1][iSeek], out Start))
                        {
                          Index = Start;
                        }
                        else Index = -1;
                      break;
                    default:
                      Index = -1;
                      break;
                  }
                  // определ€ем, считали ли вообще что-нибудь
                  if (myPen.iR<Index) // начало чтени€
                  {
                    // попытка чтени€ в начало
                    long Lastsomething;
                    // сколько еще можно считать
                    Lastsomething = (long) Math.Floor((decimal)((Math.Abs(Count)-Data)/(8)));
                    // StartPage and StartRec locate the bound record and then move one record on,
                    // so the end becomes exclusive; record 8 rolls over to record 0 of the next
                    // page.
                    int StartPage = (int) Math.Floor((decimal)(Index/L_page));
                    long StartRec = (Index-StartPage*L_page)/L_rec;
                    StartRec++; //чтобы не округл€ть вниз
                    if (StartRec==8)
                    {
                      StartPage++;
                      StartRec = 0;
                    }
                    long CurrentPage = (long) Math.Floor((decimal)(myPen.iR/L_page));	//	индекс текущей страницы
                    long CurrentRec = (long) Math.Floor((decimal)((myPen.iR-CurrentPage*L_page)/L_rec)); //	индекс текущей записи
                    long Local1 = 0;
                    long Local3 = 0;
                    // The records available are (StartPage-CurrentPage)*8 + StartRec-CurrentRec.
                    // When the request fits, the exclusive end moves to slot
                    // CurrentPage*8+CurrentRec+Local1; otherwise everything up to the bound is
                    // taken. Local3 is the page count times 8, plus one page when the end falls
                    // inside a page.
                    if ((Math.Abs(Count)-Data)<=(((StartPage-CurrentPage)*8)+(StartRec-CurrentRec))) // перемещение в пределах страницы
                    {
                      Local1 = Math.Abs(Count)-Data; // сколько напр€мую переместитьс€
                      // Example: iR 1329 (page 2, record 5) with bound 1658 (page 3, record 2, so
                      // end record 3) offers six records; for four, end slot 25 is page 3 record
                      // 1, Local3 is 8 + 8, two pages are read from 1024, slots 5 to 8 are kept,
                      // and iR becomes 1597.
                      Index = 8*CurrentPage+CurrentRec+Local1;
                      StartPage = (int) Math.Floor((decimal)(Index/8));
                      StartRec = Index-StartPage*8;
                      Local3 = (StartPage-CurrentPage)*8;
                    }
                    else // перемещение на несколько страниц
                    {
                      Local1 = (StartPage-CurrentPage)*8+(StartRec-CurrentRec);
                      Local3 = (StartPage-CurrentPage)*8;
                    }
                    if (StartRec>0)	Local3 += 8;			// чтобы не отрезать в конце
                    long idsF;
                    if (CurrentRec==0)
                    {
                      idsF = 0;
                    }
                    else
                    {
                      idsF = (int)CurrentRec;
                    }
                    int idsP;
                    if (StartRec==0)
                    {
                      idsP = 0;
                    }
                    else
                    {
                      idsP = 8-(int)StartRec;
                    }
                    // чтение страниц
                    readStream.Seek(CurrentPage*L_page,System.IO.SeekOrigin.Begin);
                    // One buffer of Local3/8 whole pages is read from the current page start;
                    // fiList and stList hold the first and the exclusive end slot inside it,
                    // counted as page*8+record.
                    szList.Add(new byte[(long) Math.Round((Decimal) (Local3/8*L_page))]);
                    fiList.Add(idsF);
                    stList.Add(idsF+Local1);
                    readStream.Read((byte[])szList[szList.Count-1],0,(int) Math.Round((Decimal) (Local3/8*L_page)));
                    mSize = Local3;
                    // The stored offset moves to the slot just past the records read, converting
                    // the slot back to page*512 + record*61 bytes.
                    if (Count!=0)
                      myPen.iR = (long) ((Decimal) (CurrentPage*L_page) + 512 * Math.Floor((decimal)((CurrentRec+Local1)/8) ) + L_rec * ((decimal)((CurrentRec+Local1)-8*Math.Floor((decimal)(CurrentRec+Local1)/8))));
                    else
                      if (((((decimal) myPen.iR - 512 * Math.Floor((decimal)(myPen.iR/512) ) )/L_rec)==(L_page/L_rec-1)))
                    {
                      myPen.iR+=L_rec+24;
                    }
                    else
                    {
                      myPen.iR+=L_rec;
                    }
                    Data+=Local1;
                  }
                }
                readStream.Close();
              } // конец if по дате
              // переъезд на другую 
              if (Data<Math.Abs(Count))
              {
                // Not enough records yet: iR becomes -1 so the next file is located by date, and
                // iTime is raised to the end of the data just covered so those records are not
                // returned twice.
                switch (myPen.iW)
                {
                  // From the fast file: go to the slow file of the same folder when it ends later,
                  // else to the fast file of the next folder.
                  case 0:
                    myPen.iR = -1;
                    if (iTime<arDT2[0][iSeek]&&arDT2[0][iSeek]>System.DateTime.MinValue) 
                    {
                      iTime = arDT2[0][iSeek];
                    }
                    if (arDT2[0][iSeek]<arDT2[1][iSeek]) myPen.iW = 1; 
                    else {myPen.iW = 0; iSeek++;}
                    break;
                  // From the slow file, after its early stretch before the fast start: continue in
                  // this folder's fast file, or in the next folder when the fast file is missing,
                  // which shows as a MaxValue start.
                  case 1:
                    myPen.iR = -1;
                    if (arDT1[1][iSeek]<arDT1[0][iSeek]&&iTime<arDT1[0][iSeek])
                    {
                      if (arDT1[0][iSeek]!=System.DateTime.MaxValue) 
                      {
                        if (iTime<arDT1[0][iSeek]) iTime = arDT1[0][iSeek];
                        myPen.iW = 0;
                      }
                      else
                      {
                        if (arDT2[1][iSeek]!=System.DateTime.MinValue&&iTime<arDT2[1][iSeek]) iTime = arDT2[1][iSeek];
                        myPen.iW = 0; iSeek++;
                      }
                    }
                    else
                      if (arDT2[0][iSeek]<arDT2[1][iSeek])
                    {
                      // If the slow file outlasts the fast one, the next folder's file is picked
                      // by where this slow end falls in it: before its fast start the slow file,
                      // within its fast span the fast file, within its later slow stretch the slow
                      // file, and otherwise the fast file.
                      if (arDT2[1][iSeek]!=System.DateTime.MinValue&&iTime<arDT2[1][iSeek]) iTime = arDT2[1][iSeek];
                      if ((iSeek+1)<myPen.arD.Length)
                      {
                        if ((arDT2[1][iSeek]>=arDT1[1][iSeek+1])&&(arDT2[1][iSeek]<arDT1[0][iSeek+1]))
                        {
                          iSeek++; myPen.iW = 1;
                        }
                        else
                          if ((arDT2[1][iSeek]>=arDT1[0][iSeek+1])&&(arDT2[1][iSeek]<arDT2[0][iSeek+1]))
                        {
                          iSeek++;
                          myPen.iW = 0;
                        }
                        else
                          if ((arDT2[1][iSeek]>=arDT2[0][iSeek+1])&&(arDT2[1][iSeek]<arDT2[1][iSeek+1]))
                        {
                          iSeek++;
                          myPen.iW = 1;
                        }
                        else {iSeek++; myPen.iW = 0; }
                      }
                      else {myPen.iW = 0; iSeek++;}
                    }
                    else
                    {
                      // Otherwise only the folder advances, and the slow file stays selected.
                      iSeek++;
                    }
                    break;
                }
              }
            } // конец цикла по файлам
            // установить end на последнюю запись
            myPen.iD = iSeek;
          } // конец цикла по count begin
          // Backward reading mirrors the forward loop, but the bound is the first record of the
          // session's own data and buffers are added going back in time.
          if (Count<0)
          {
            // прочесть данные с конца
            while (((iSeek>=0)&&(iSeek<myPen.arD.Length))&&(Data<Math.Abs(Count)))
            {
              if (BreakFlag)
              {
                return BreakFlag;
              }
              // проверить текущий индекс
              if ((myPen.iW<0)||(myPen.iW>=arFN.Length))
              {
                return false;
              }
              string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
              // время попадает в область текущей сессии
              if ((System.IO.File.Exists(file_dat))&&(iTime>arDT1[myPen.iW][iSeek])&&(arDT0[iSeek]<arDT2[myPen.iW][iSeek]))
              {
                // открытие файла
                readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
                if (readStream==null)
                {
                  return false;
                }
                // An unusable offset is recomputed as the last record at or before iTime.
                if (myPen.iR>readStream.Length||myPen.iR<0)
                {
                  // не получилось захватить напр€мую, только по дате  
                  if (GetIndex(readStream, iTime, (int) (Count/Math.Abs(Count)), ar_iW[myPen.iW][iSeek], out Start)) // возможность найти 
                  {
                    myPen.iR = Start;
                  }
                }
                if (myPen.iR>=0&&myPen.iR<readStream.Length) // есть захват
                {
                  DateTime _start_index_dt;
                  // вычисление нижней границы чтени€
                  switch (myPen.iW)
                  {
                    // Fast file: the lower bound is its first record after arDT0, so records that
                    // overlap the previous session are not returned.
                    case 0:
                      _start_index_dt = arDT0[iSeek];
                      if (GetIndex(readStream, _start_index_dt,1, ar_iW[0][iSeek], out Start))	 // определение начала 
                        Index = Start;
                      else
                        Index = -1;
                      break;
                    case 1:
                      _start_index_dt = arDT0[iSeek];
                      // Slow file after the fast file has ended: the bound is the first record
                      // after the earlier of arDT0 and the fast end.
                      if (iTime>arDT2[0][iSeek]&&(arDT2[1][iSeek]>arDT2[0][iSeek])) // первый закончен - второй начался - ищем второй позже первого
                      {
                        if (arDT2[0][iSeek]<_start_index_dt) 
                        {
                          _start_index_dt = arDT2[0][iSeek];
                        }
                        if (GetIndex(readStream, _start_index_dt,1, ar_iW[1][iSeek],out Start))
                          Index = Start;
                        else
                          Index = -1;
                      }
                      else
                        if (iTime<=arDT1[0][iSeek]&&(arDT1[1][iSeek]<arDT1[0][iSeek]))// первый еще не начинался - второй раньше первого 
                      {
                        // Slow file before the fast start: the bound is its first record after
                        // arDT0; in any other case nothing is read from this slow file.
                        if (GetIndex(readStream, _start_index_dt,1, ar_iW[1][iSeek],out Start))
                          Index = Start;
                        else
                          Index = -1;
                      }
                      else
                        Index = -1;
                      break;
                    default:
                      Index = -1;
                      break;
                  }
                  if (Index>=0) // все ок
                  {
                    // определ€ем считали ли вообще что-нибудь
                    if (myPen.iR>Index&&Index>0) // ничего не считали - идем к началу
                    {
                      // попытка чтени€ в начало
                      long Lastsomething;
                      //	количество страниц 
                      Lastsomething = (long) Math.Floor((decimal)((Math.Abs(Count)-Data)/(8)));
                      // StartPage and StartRec locate the lower bound, and the current record is
                      // moved one on so the stored record itself lies inside the range.
                      int StartPage = (int) Math.Floor((decimal)(Index/L_page));
                      long StartRec = ((Index-StartPage*L_page)/L_rec);
                      long CurrentPage = (long) Math.Floor((decimal)(myPen.iR/L_page));	//	индекс текущей страницы
                      long CurrentRec = (long) Math.Floor((decimal)((myPen.iR-CurrentPage*L_page)/L_rec)); //	индекс текущей записи
                      CurrentRec++;
                      if (CurrentRec==8)
                      {
                        CurrentPage++;
                        CurrentRec = 0;
                      }
                      long Local1 = 0;
                      long Local3 = 0;
                      // The records available are (CurrentPage-StartPage)*8 + CurrentRec-StartRec,
                      // and Local1 becomes the smaller of that and what is still wanted.
                      if ((Math.Abs(Count)-Data)<=((CurrentPage-StartPage)*8+(CurrentRec-StartRec))) // перемещение в пределах страницы
                      {
                        Local1 = Math.Abs(Count)-Data; // сколько напр€мую переместитьс€
                      }
                      else // перемещение на несколько страниц
                      {
                        Local1 = (CurrentPage-StartPage)*8+(CurrentRec-StartRec);
                      }
                      // вычисление начала чтени€ сдвиг вычитца€  
                      Index = CurrentPage*8 - (Local1 - CurrentRec);
                      // The first slot read is CurrentPage*8 + CurrentRec - Local1. Example: iR
                      // 1597 (page 3, record 1, then 2 after the step) with the bound at 1024
                      // offers ten records; for four, first slot 22 is page 2 record 6, two pages
                      // are read from 1024, slots 6 to 9 are kept, and iR becomes 1390.
                      StartPage = (int) Math.Floor((decimal)(Index/8));
                      StartRec = Index-StartPage*8;
                      // перемещение на размер страниц 
                      Local3 = (CurrentPage-StartPage)*8;
                      // A partly used last page is read whole, so the buffer always holds complete
                      // pages.
                      if (CurrentRec>0) Local3+=  8;// чтобы не отрезать в начале
                      long idsF;
                      if (StartRec==0)
                      {
                        idsF = 0;
                      }
                      else
                      {
                        idsF = (int)StartRec;
                      }
                      int idsP;
                      if (CurrentRec==0)
                      {
                        idsP = 0;
                      }
                      else
                      {
                        idsP = 8-(int)CurrentRec;
                      }
                      // чтение страниц 
                      readStream.Seek(StartPage*L_page,System.IO.SeekOrigin.Begin);
                      // The buffer holds whole pages from StartPage, and fiList and stList give
                      // the kept slots inside it.
                      szList.Add(new byte[(long) Math.Round((Decimal) (Local3/8*L_page))]);
                      fiList.Add(idsF);
                      stList.Add(idsF+Local1);
                      readStream.Read((byte[])szList[szList.Count-1],0,(int) Math.Round((Decimal) (Local3/8*L_page)));
                      mSize = Local3;// перемещение в пределах страницы)/8*L_page));
                      // iR moves to the first record read; Convert.ToInt32 throws on offsets
                      // beyond the int range, which the outer catch turns into false.
                      myPen.iR = System.Convert.ToInt32(StartPage*L_page+StartRec*L_rec);
                      Data+=Local1;
                    }
                  } // все ок
                }
                readStream.Close();
              }// конец if по дате
              // переъезд на другую 
              if (Data<Math.Abs(Count))
              {
                // Still short: iR is reset and the position moves to the earlier file.
                switch (myPen.iW)
                {
                  // From the fast file, iTime drops to its start when it lay inside it; then the
                  // previous folder's fast file follows when the fast file started no later than
                  // the slow one, else the slow file of this folder.
                  case 0:
                    myPen.iR = -1;
                    if (iTime>arDT1[0][iSeek]&&arDT2[0][iSeek]>iTime) // нужно захватить общую дату т.ч. если даты внутри то общую
                    {
                      iTime = arDT1[0][iSeek];
                    }
                    if (arDT1[0][iSeek]<=arDT1[1][iSeek])  
                    {
                      myPen.iW = 0;
                      iSeek--;
                    }
                    else 
                    {
                      myPen.iW = 1; 
                    }
                    break;
                  case 1:
                    // From a slow file that started after the fast file, with iTime past the fast
                    // start, reading continues in this folder's fast file, or the previous
                    // folder's when no fast file exists, and iTime is kept no earlier than arDT0.
                    myPen.iR = -1;
                    if (arDT1[1][iSeek]>arDT1[0][iSeek]&&iTime>arDT1[0][iSeek])
                    {
                      if (arDT1[0][iSeek]!=System.DateTime.MaxValue) 
                      {
                        if (iTime>arDT1[0][iSeek]) iTime = arDT1[0][iSeek];
                        myPen.iW = 0;
                      }
                      else
                      {
                        if (arDT1[1][iSeek]!=System.DateTime.MaxValue&&iTime>arDT1[1][iSeek]) iTime = arDT1[1][iSeek];
                        myPen.iW = 0; iSeek--;
                      }
                      if (iTime<arDT0[iSeek]) iTime = arDT0[iSeek];
                    }
                    else
                      if (arDT1[0][iSeek]>arDT1[1][iSeek])
                    {
                      // When the slow file started first, iTime drops to that start, no earlier
                      // than arDT0, and the previous folder is entered in whichever of its files
                      // ends later.
                      if (arDT1[1][iSeek]!=System.DateTime.MaxValue && iTime>arDT1[1][iSeek])
                      {
                        iTime = arDT1[1][iSeek];
                        if (iTime<arDT0[iSeek]) iTime = arDT0[iSeek];
                      }
                      iSeek--;
                      if (iSeek>=0)
                      {
                        if (arDT2[1][iSeek]>arDT2[0][iSeek]) 
                          myPen.iW = 1; 
                        else 
                          myPen.iW = 0;
                      }
                      else
                      {
                        myPen.iW = 0;
                      }
                    }
                    else
                    {
                      // Otherwise only the folder steps back.
                      iSeek--;
                    }
                    break;
                } // конец switch
              }
            } // конец цикла по файлам
            // установить end на последнюю запись
            myPen.iD = iSeek;
          } // конец цикла по count < 0
#region ЗАПИСЬ_В_ОБЛАСТЬ
          // номер записи на странице
          byte bitM = 0;
          // смещение записи в буфере
          long shiftD = 0;
          // номер страницы в буфере
          long counterD = 0;
          // Decoding order: a forward read decodes buffers first to last; a backward read starts
          // with the last buffer, which holds the earliest records, so both directions return
          // dates in rising order.
          int idxRecord = 0;
          byte Error = 0;
          // запись информации
          if (Count<0)
          {
            idxRecord = szList.Count-1;
          }
          // забыли ли что-нибудь
          byte[] my;
          // No buffer was read, so the result is true with an empty list.
          if ((szList.Count>idxRecord)&&(idxRecord>=0))
          {
            my = (byte[]) szList[idxRecord];
          }
          else
          {
            if (szList.Count>0)
            {
              szList.Clear();
              szList.TrimToSize();
            }
            if (fiList.Count>0)
            {
              fiList.Clear();
              fiList.TrimToSize();
            }
            if (stList.Count>0)
            {
              stList.Clear();
              stList.TrimToSize();
            }
            return true;
          }
          // недостаточно информации
          if (my.Length<L_page)
          {
            // A buffer shorter than one page cannot be decoded, and the call fails.
            if (szList.Count>0)
            {
              szList.Clear();
              szList.TrimToSize();
            }
            if (fiList.Count>0)
            {
              fiList.Clear();
              fiList.TrimToSize();
            }
            if (stList.Count>0)
            {
              stList.Clear();
              stList.TrimToSize();
            }
            return false;
          }
          // состояние аварии
          byte countR = 0;
          DateTime currentDT;
          while (true)
          {
            try
            {
              if (BreakFlag) break;
              // slot = counterD*8 + bitM is the record's place in the buffer; only slots from
              // fiList up to stList are decoded and returned, while the others get a placeholder
              // date and are skipped.
              if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
                currentDT = new System.DateTime(2000+my[3+shiftD+L_tshift],my[4+shiftD+L_tshift],my[5+shiftD+L_tshift],my[shiftD+L_tshift],my[1+shiftD+L_tshift],my[2+shiftD+L_tshift]);
              else
                currentDT = new System.DateTime(2000,1,1);
              long shift = shiftD;
              // The alarm state is bit 0 of the record byte at offset 54.
              shiftD+=L_eshift;
              if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
              {
                var sTemp = my[shiftD];
                countR = (byte) (sTemp & 1);
              }
              // On each page's first record the page checksum is recomputed and Error set to 100
              // on a mismatch; Error is not passed into SetData here.
              if(bitM == 0) // первая запись страницы
              {
                Error = 0;
                // проверка контрольной суммы
                long mCS = 0;
                // A page cut short at the end of the buffer ends decoding.
                if (my.Length < shift+L_page)  break;
                for (long j1 = 0; j1 < 8; j1++)
                {
                  for (long j2 = 0; j2 < L_rec; j2++)
                  {
                    mCS+= my[shift+j1*L_rec+j2];
                  }
                }
                long fCS = my[shift+L_page-1]*256*256+my[shift+L_page-2]*256+my[shift+L_page-3];
                if (mCS!=fCS) Error = 100;
              }
              // заполнение массива возвращаемых объектов
              if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
                arDB.Add(new SetData(currentDT, System.Convert.ToBoolean(countR)));
            }
            catch
            {
              // Any decoding failure drops the buffers and reports false, while arDB keeps the
              // entries decoded so far.
              if (readStream!=null) readStream.Close();
              if (szList.Count>0)
              {
                szList.Clear();
                szList.TrimToSize();
              }
              if (fiList.Count>0)
              {
                fiList.Clear();
                fiList.TrimToSize();
              }
              if (stList.Count>0)
              {
                stList.Clear();
                stList.TrimToSize();
              }
              return false;
            }
            // продолжить проверку
            bitM = System.Convert.ToByte(bitM+1);
            // After eight records the slot moves to the next page, and shiftD is rebuilt from page
            // and record so the 24-byte tail is never read as a record.
            if (bitM==8)
            {
              counterD = counterD+1;
              bitM = 0;
            }
            shiftD = counterD*L_page+bitM*L_rec;
            // When the buffer has no room for another record, decoding moves to the next buffer
            // forward or the previous one backward, and stops when none is left.
            if (my.Length < shiftD+L_rec)
            {
              if (Count>=0)
              {
                idxRecord =  idxRecord+1;
              }
              else
              { 
                idxRecord = idxRecord-1;
              }
              if ((szList.Count > idxRecord && 0 <= idxRecord))
              {    
                my = (byte[]) szList[idxRecord];
                if (my.Length < L_page) break;
              }
              else
              {
                break;
              }
              shiftD = 0;
              counterD = 0;
              bitM = 0;
            }
          }
          // очистка памяти после
          if (szList.Count>0)
          {
            szList.Clear();
            szList.TrimToSize();
          }
          if (fiList.Count>0)
          {
            fiList.Clear();
            fiList.TrimToSize();
          }
          if (stList.Count>0)
          {
            stList.Clear();
            stList.TrimToSize();
          }
          // The buffers are released before returning.
          return true;
#endregion
        }
        catch (System.Exception)
        {
          if (readStream!=null) readStream.Close();
          if (szList.Count>0)
          {
            szList.Clear();
            szList.TrimToSize();
          }
          if (fiList.Count>0)
          {
            fiList.Clear();
            fiList.TrimToSize();
          }
          if (stList.Count>0)
          {
            stList.Clear();
            stList.TrimToSize();
          }
          return false;
        }
      }
    }
		// прочесть массив записей
		public bool GetBlock(DBTree.Pen_Class myPen, long Count, out System.Collections.ArrayList arDB)
		{
			// Same position handling and page buffering as the Event overload, but each record
			// yields the pen's float value as PenData, with the page checksum result as error code
			// 0 or 100.
			lock(this)
			{
				arDB = new ArrayList();
        ArrayList szList = new ArrayList();
        ArrayList fiList = new ArrayList();
        ArrayList stList = new ArrayList();
				System.IO.FileStream readStream = null;
				try
				{
					// инициализаци€ перемнных поиска
					long Start; // указатель на начало считываемой записи
					// Folder index for the read; the file choice comes from iW as SetIndex left
					// it.
					long iSeek = myPen.iD; // указатель на каталог, fast либо slow исключен уже в GetIndex
					long Data = 0;
					long Index = -1; // индекс файла перезаписи
					System.DateTime iTime = System.DateTime.MinValue;
					long    mSize = 0;
					if (Count<0) iTime = System.DateTime.MinValue;
					// если захватили раньше - изменить время на мгновение раньше
					if ((myPen.iR>=0)&&(myPen.iW>=0)&&(myPen.iW<arFN.Length))
					{
						// Reads the stored record's date once so that iTime sits one millisecond
						// before it for forward reads or after it for backward reads.
						string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
						if (System.IO.File.Exists(file_dat))
						{
							readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
							if (readStream!=null)
							{
								// проверить индекс iR
								if ((myPen.iR<=readStream.Length)&&(GetDT(readStream,myPen.iR+L_tshift, out DateTime ot)))
								{
									if (Count>=0)
									{
										ot=ot.AddMilliseconds(-1);
									}
									else
									{
										ot=ot.AddMilliseconds(1);
									}
									iTime = ot;
								}
								readStream.Close();
							}
						}
					}
					if (Count>=0)
					{
						// прочесть данные с начала
						while (((iSeek>=0)&&(iSeek<myPen.arD.Length))&&(Data<Math.Abs(Count)))
						{
							// Returns true with nothing decoded when BreakFlag is raised.
							if (BreakFlag)
							{
								return true;
							}
							// проверить, верно ли текущие индексы, дорасчитать
							if ((myPen.iW<0)||(myPen.iW>=arFN.Length))
							{
								return false;
							}
							string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
							// если сесси€ есть, и она позже указанной даты - то просмотр
							if ((System.IO.File.Exists(file_dat))&&(iTime<arDT2[myPen.iW][iSeek]))
							{
								// взвести поток
								readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
								if (readStream==null)
								{
									return false;
								}
								// A reset or invalid iR is found again from iTime.
								if (myPen.iR>readStream.Length||myPen.iR<0)
								{
									// не получилось захватить напр€мую, только по дате  
									if (GetIndex(readStream, iTime, (int) (Count/Math.Abs(Count)), ar_iW[myPen.iW][iSeek], out Start)) // возможность найти 
									{
										myPen.iR = Start;
									}
								}
								if (myPen.iR>=0&&myPen.iR<readStream.Length) // есть захват
								{
									// вычисление верхней границы чтени€
									switch (myPen.iW)
									{
										case 0:
											// Forward bound in the fast file: its last record.
											Index = ar_iW[myPen.iW][iSeek];
											break;
										case 1:
											// Forward bound in the slow file: its last record, or
											// the last one before the fast file starts while iTime
											// is still in that early stretch.
											Index = ar_iW[myPen.iW][iSeek];
											if ((arDT1[1][iSeek]<arDT1[0][iSeek])&&(iTime<arDT1[0][iSeek])) // возможна граница
												if (GetIndex(readStream, arDT1[0][iSeek],-1, ar_iW[1][iSeek], out Start))
												{
													Index = Start;
												}
												else Index = -1;
											break;
										default:
											Index = -1;
											break;
									}
									// определ€ем, считали ли вообще что-нибудь
									if (myPen.iR<Index) // начало чтени€
									{
										// попытка чтени€ в начало
										long Lastsomething;
										// сколько еще можно считать
										Lastsomething = (long) Math.Floor((decimal)((Math.Abs(Count)-Data)/(8)));
										// The bound record becomes an exclusive end slot one
										// record later.
										int StartPage = (int) Math.Floor((decimal)(Index/L_page));
										long StartRec = (Index-StartPage*L_page)/L_rec;
										StartRec++; //чтобы не округл€ть вниз
										if (StartRec==8)
										{
											StartPage++;
											StartRec = 0;
										}
										long CurrentPage = (long) Math.Floor((decimal)(myPen.iR/L_page));	//	индекс текущей страницы
										long CurrentRec = (long) Math.Floor((decimal)((myPen.iR-CurrentPage*L_page)/L_rec)); //	индекс текущей записи
										long Local1 = 0;
										long Local3 = 0;
										// Local1 records are taken, either all that are still
										// wanted or all up to the bound; Local3 counts pages times
										// 8 and gets an extra page when the end lands inside a
										// page.
										if ((Math.Abs(Count)-Data)<=(((StartPage-CurrentPage)*8)+(StartRec-CurrentRec))) // перемещение в пределах страницы
										{
											Local1 = Math.Abs(Count)-Data; // сколько напр€мую переместитьс€
											Index = 8*CurrentPage+CurrentRec+Local1;
											StartPage = (int) Math.Floor((decimal)(Index/8));
											StartRec = Index-StartPage*8;
											Local3 = (StartPage-CurrentPage)*8;
										}
										else // перемещение на несколько страниц
										{
											Local1 = (StartPage-CurrentPage)*8+(StartRec-CurrentRec);
											Local3 = (StartPage-CurrentPage)*8;
										}
										if (StartRec>0)	Local3 += 8;			// чтобы не отрезать в конце
										long idsF;
										if (CurrentRec==0)
										{
											idsF = 0;
										}
										else
										{
											idsF = (int)CurrentRec;
										}
										int idsP;
										if (StartRec==0)
										{
											idsP = 0;
										}
										else
										{
											idsP = 8-(int)StartRec;
										}
										// чтение страниц
										readStream.Seek(CurrentPage*L_page,System.IO.SeekOrigin.Begin);
										// Each pass through a file adds one buffer of whole pages
										// starting at the current page, with the first and the
										// exclusive end slot stored alongside.
										szList.Add(new byte[(long) Math.Round((Decimal) (Local3/8*L_page))]);
                    fiList.Add(idsF);
                    stList.Add(idsF+Local1);
                    readStream.Read((byte[])szList[szList.Count-1],0,(int) Math.Round((Decimal) (Local3/8*L_page)));
										mSize = Local3;
										// iR moves past the records read: 512 bytes per whole page
										// plus 61 per record.
										if (Count!=0)
											myPen.iR = (long) ((Decimal) (CurrentPage*L_page) + 512 * Math.Floor((decimal)((CurrentRec+Local1)/8) ) + L_rec * ((decimal)((CurrentRec+Local1)-8*Math.Floor((decimal)(CurrentRec+Local1)/8))));
										else
											if (((((decimal) myPen.iR - 512 * Math.Floor((decimal)(myPen.iR/512) ) )/L_rec)==(L_page/L_rec-1)))
										{
											myPen.iR+=L_rec+24;
										}
										else
										{
											myPen.iR+=L_rec;
										}
										Data+=Local1;
									}
								}
								readStream.Close();
							} // конец if по дате
							// переъезд на другую 
							if (Data<Math.Abs(Count))
							{
								// Switching files as in the Event overload: iR -1 forces a date
								// lookup in the next file, and iTime is raised to the end of what
								// was read.
								switch (myPen.iW)
								{
									case 0:
										myPen.iR = -1;
										if (iTime<arDT2[0][iSeek]&&arDT2[0][iSeek]>System.DateTime.MinValue) 
										{
											iTime = arDT2[0][iSeek];
										}
										// The slow file comes next only when it outlasts the fast
										// file in this folder.
										if (arDT2[0][iSeek]<arDT2[1][iSeek]) myPen.iW = 1; 
										else {myPen.iW = 0; iSeek++;}
										break;
									case 1:
										myPen.iR = -1;
										// Sessions where the slow file started first hand over to
										// the fast file once the early slow stretch is read.
										if (arDT1[1][iSeek]<arDT1[0][iSeek]&&iTime<arDT1[0][iSeek])
										{
											if (arDT1[0][iSeek]!=System.DateTime.MaxValue) 
											{
												if (iTime<arDT1[0][iSeek]) iTime = arDT1[0][iSeek];
												myPen.iW = 0;
											}
											else
											{
												if (arDT2[1][iSeek]!=System.DateTime.MinValue&&iTime<arDT2[1][iSeek]) iTime = arDT2[1][iSeek];
												myPen.iW = 0; iSeek++;
											}
										}
										else
											if (arDT2[0][iSeek]<arDT2[1][iSeek])
										{
											// The next folder's file is picked from where this
											// slow end falls among that folder's start and end
											// dates.
											if (arDT2[1][iSeek]!=System.DateTime.MinValue&&iTime<arDT2[1][iSeek]) iTime = arDT2[1][iSeek];
											if ((iSeek+1)<myPen.arD.Length)
											{
												if ((arDT2[1][iSeek]>=arDT1[1][iSeek+1])&&(arDT2[1][iSeek]<arDT1[0][iSeek+1]))
												{
													iSeek++; myPen.iW = 1;
												}
												else
													if ((arDT2[1][iSeek]>=arDT1[0][iSeek+1])&&(arDT2[1][iSeek]<arDT2[0][iSeek+1]))
												{
													iSeek++;
													myPen.iW = 0;
												}
												else
													if ((arDT2[1][iSeek]>=arDT2[0][iSeek+1])&&(arDT2[1][iSeek]<arDT2[1][iSeek+1]))
												{
													iSeek++;
													myPen.iW = 1;
												}
												else {iSeek++; myPen.iW = 0; }
											}
											else {myPen.iW = 0; iSeek++;}
										}
										else
										{
											iSeek++;
										}
										break;
								}
							}
						} // конец цикла по файлам
						// установить end на последнюю запись
						myPen.iD = iSeek;
					} // конец цикла по count begin
					// Backward read: iTime is an upper limit, and each file's lower bound is
					// derived from arDT0.
					if (Count<0)
					{
						// прочесть данные с конца
						while (((iSeek>=0)&&(iSeek<myPen.arD.Length))&&(Data<Math.Abs(Count)))
						{
							if (BreakFlag)
							{
								return BreakFlag;
							}
							// проверить текущий индекс
							if ((myPen.iW<0)||(myPen.iW>=arFN.Length))
							{
								return false;
							}
							string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
							// время попадает в область текущей сессии
							if ((System.IO.File.Exists(file_dat))&&(iTime>arDT1[myPen.iW][iSeek])&&(arDT0[iSeek]<arDT2[myPen.iW][iSeek]))
							{
								// открытие файла
								readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
								if (readStream==null)
								{
									return false;
								}
								// The lookup by date gives the last record at or before iTime.
								if (myPen.iR>readStream.Length||myPen.iR<0)
								{
									// не получилось захватить напр€мую, только по дате  
									if (GetIndex(readStream, iTime, (int) (Count/Math.Abs(Count)), ar_iW[myPen.iW][iSeek], out Start)) // возможность найти 
									{
										myPen.iR = Start;
									}
								}
								if (myPen.iR>=0&&myPen.iR<readStream.Length) // есть захват
								{
									DateTime _start_index_dt;
									// вычисление нижней границы чтени€
									switch (myPen.iW)
									{
										case 0:
											// Fast-file lower bound: its first record after arDT0.
											_start_index_dt = arDT0[iSeek];
											if (GetIndex(readStream, _start_index_dt,1, ar_iW[0][iSeek], out Start))	 // определение начала 
												Index = Start;
											else
												Index = -1;
											break;
										case 1:
											_start_index_dt = arDT0[iSeek];
											// Slow-file tail after the fast end, bounded below by
											// the earlier of arDT0 and the fast end.
											if (iTime>arDT2[0][iSeek]&&(arDT2[1][iSeek]>arDT2[0][iSeek])) // первый закончен - второй начался - ищем второй позже первого
											{
												if (arDT2[0][iSeek]<_start_index_dt) 
												{
													_start_index_dt = arDT2[0][iSeek];
												}
												if (GetIndex(readStream, _start_index_dt,1, ar_iW[1][iSeek],out Start))
													Index = Start;
												else
													Index = -1;
											}
											else
												if (iTime<=arDT1[0][iSeek]&&(arDT1[1][iSeek]<arDT1[0][iSeek]))// первый еще не начинался - второй раньше первого 
											{
												if (GetIndex(readStream, _start_index_dt,1, ar_iW[1][iSeek],out Start))
													Index = Start;
												else
													Index = -1;
											}
											else
												Index = -1;
											break;
										default:
											Index = -1;
											break;
									}
									if (Index>=0) // все ок
									{
										// определ€ем считали ли вообще что-нибудь
										if (myPen.iR>Index&&Index>0) // ничего не считали - идем к началу
										{
											// попытка чтени€ в начало
											long Lastsomething;
											//	количество страниц 
											Lastsomething = (long) Math.Floor((decimal)((Math.Abs(Count)-Data)/(8)));
											// Page and record of the lower bound; after the step
											// below, the current record counts as included.
											int StartPage = (int) Math.Floor((decimal)(Index/L_page));
											long StartRec = ((Index-StartPage*L_page)/L_rec);
											long CurrentPage = (long) Math.Floor((decimal)(myPen.iR/L_page));	//	индекс текущей страницы
											long CurrentRec = (long) Math.Floor((decimal)((myPen.iR-CurrentPage*L_page)/L_rec)); //	индекс текущей записи
											CurrentRec++;
											if (CurrentRec==8)
											{
												CurrentPage++;
												CurrentRec = 0;
											}
											long Local1 = 0;
											long Local3 = 0;
											// How many to take: the rest of the request, or
											// everything down to the bound.
											if ((Math.Abs(Count)-Data)<=((CurrentPage-StartPage)*8+(CurrentRec-StartRec))) // перемещение в пределах страницы
											{
												Local1 = Math.Abs(Count)-Data; // сколько напр€мую переместитьс€
											}
											else // перемещение на несколько страниц
											{
												Local1 = (CurrentPage-StartPage)*8+(CurrentRec-StartRec);
											}
											// вычисление начала чтени€ сдвиг вычитца€  
											Index = CurrentPage*8 - (Local1 - CurrentRec);
											// Page and record of the first slot to read.
											StartPage = (int) Math.Floor((decimal)(Index/8));
											StartRec = Index-StartPage*8;
											// перемещение на размер страниц 
											Local3 = (CurrentPage-StartPage)*8;
											if (CurrentRec>0) Local3+=  8;// чтобы не отрезать в начале
											long idsF;
											if (StartRec==0)
											{
												idsF = 0;
											}
											else
											{
												idsF = (int)StartRec;
											}
											int idsP;
											if (CurrentRec==0)
											{
												idsP = 0;
											}
											else
											{
												idsP = 8-(int)CurrentRec;
											}
											// чтение страниц 
											readStream.Seek(StartPage*L_page,System.IO.SeekOrigin.Begin);
											// Buffers are appended in reverse time order, and the
											// decoder reads them last to first.
											szList.Add(new byte[(long) Math.Round((Decimal) (Local3/8*L_page))]);
                      fiList.Add(idsF);
                      stList.Add(idsF+Local1);
                      readStream.Read((byte[])szList[szList.Count-1],0,(int) Math.Round((Decimal) (Local3/8*L_page)));
											mSize = Local3;// перемещение в пределах страницы)/8*L_page));
											// iR becomes the first record read, ready for the next
											// backward call.
											myPen.iR = System.Convert.ToInt32(StartPage*L_page+StartRec*L_rec);
											Data+=Local1;
										}
									} // все ок
								}
								readStream.Close();
							}// конец if по дате
							// переъезд на другую 
							if (Data<Math.Abs(Count))
							{
								// Moving to the earlier file: iR is reset and iTime lowered to the
								// start of what was just covered.
								switch (myPen.iW)
								{
									case 0:
										myPen.iR = -1;
										if (iTime>arDT1[0][iSeek]&&arDT2[0][iSeek]>iTime) // нужно захватить общую дату т.ч. если даты внутри то общую
										{
											iTime = arDT1[0][iSeek];
										}
										if (arDT1[0][iSeek]<=arDT1[1][iSeek])  
										{
											myPen.iW = 0;
											iSeek--;
										}
										else 
										{
											myPen.iW = 1; 
										}
										break;
									case 1:
										myPen.iR = -1;
										if (arDT1[1][iSeek]>arDT1[0][iSeek]&&iTime>arDT1[0][iSeek])
										{
											if (arDT1[0][iSeek]!=System.DateTime.MaxValue) 
											{
												if (iTime>arDT1[0][iSeek]) iTime = arDT1[0][iSeek];
												myPen.iW = 0;
											}
											else
											{
												if (arDT1[1][iSeek]!=System.DateTime.MaxValue&&iTime>arDT1[1][iSeek]) iTime = arDT1[1][iSeek];
												myPen.iW = 0; iSeek--;
											}
											if (iTime<arDT0[iSeek]) iTime = arDT0[iSeek];
										}
										else
											if (arDT1[0][iSeek]>arDT1[1][iSeek])
										{
											if (arDT1[1][iSeek]!=System.DateTime.MaxValue && iTime>arDT1[1][iSeek])
											{
												iTime = arDT1[1][iSeek];
												if (iTime<arDT0[iSeek]) iTime = arDT0[iSeek];
											}
											// The previous folder is entered in the file that ends
											// later there.
											iSeek--;
											if (iSeek>=0)
											{
												if (arDT2[1][iSeek]>arDT2[0][iSeek]) 
													myPen.iW = 1; 
												else 
													myPen.iW = 0;
											}
											else
											{
												myPen.iW = 0;
											}
										}
										else
										{
											iSeek--;
										}
										break;
								} // конец switch
							}
						} // конец цикла по файлам
						// установить end на последнюю запись
						myPen.iD = iSeek;
					} // конец цикла по count < 0
					#region ЗАПИСЬ_В_ОБЛАСТЬ
					// номер записи на странице
					byte bitM = 0;
					// смещение записи в буфере
					long shiftD = 0;
          byte Chanel;
					// номер страницы в буфере
					long counterD = 0;
					int idxRecord = 0;
					// mySngValue keeps the last decoded value; slots outside the kept range leave
					// it unchanged and are not returned.
					float mySngValue = 0;
          byte Error = 0;
          int shiftChan;
          // запись информации
          if (Count<0)
          {
            idxRecord = szList.Count-1;
          }
          // номер канала в записи
          if (myPen.Name.Substring(0,5)=="Канал") shiftChan = 0; else shiftChan = TrendCount;
          Chanel = (byte) (System.Convert.ToByte(myPen.Name.Substring(6,myPen.Name.Length-6))-1+shiftChan);

          // забыли ли что-нибудь
					byte[] my;
					// No buffers: true with an empty list, for example when Count is 0 or nothing
					// lay in range.
					if ((szList.Count>idxRecord)&&(idxRecord>=0))
					{
						my = (byte[]) szList[idxRecord];
					}
					else
					{
						if (szList.Count>0)
						{
							szList.Clear();
							szList.TrimToSize();
						}
						if (fiList.Count>0)
						{
							fiList.Clear();
							fiList.TrimToSize();
						}
						if (stList.Count>0)
						{
							stList.Clear();
							stList.TrimToSize();
						}
						return true;

					}
					// недостаточно информации
					if (my.Length<L_page)
					{
						// A buffer under one page makes the call fail.
						if (szList.Count>0)
						{
							szList.Clear();
							szList.TrimToSize();
						}
						if (fiList.Count>0)
						{
							fiList.Clear();
							fiList.TrimToSize();
						}
						if (stList.Count>0)
						{
							stList.Clear();
							stList.TrimToSize();
						}
						return false;
					}

					// байты значения канала
					byte[] mySng = new byte[4];
					DateTime currentDT;
          while (true)
          {
            try
            {
              if (BreakFlag) break;
              // Dates are decoded only for kept slots; other slots get a fixed placeholder instead
              // of their own date bytes.
              if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
                currentDT = new System.DateTime(2000+my[3+shiftD+L_tshift],my[4+shiftD+L_tshift],my[5+shiftD+L_tshift],my[shiftD+L_tshift],my[1+shiftD+L_tshift],my[2+shiftD+L_tshift]);
              else
                currentDT = new System.DateTime(2000,1,1);
              long shift = shiftD;
              // shift keeps the record start for the checksum, while shiftD now points at the
              // channel's four bytes.
              shiftD+=Chanel*4; // смещение значения канала
              if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
              {
                // The bytes are reversed before BitConverter.ToSingle, which reads them in machine
                // byte order.
                for (int cA = 0; cA < mySng.Length; cA++)
                {
                  mySng[cA] = my[shiftD+mySng.Length-1-cA];
                }
                mySngValue = BitConverter.ToSingle(mySng, 0);
              }
              // обработка параметров страницы
              if(bitM == 0) // первая запись страницы
              {
                // Error is reset and recomputed on each page's first record and then applies to
                // all eight records of that page.
                Error = 0;
                // проверка контрольной суммы
                long mCS = 0;
                if (my.Length < shift+L_page)  break;
                for (long j1 = 0; j1 < 8; j1++)
                {
                  for (long j2 = 0; j2 < L_rec; j2++)
                  {
                    mCS+= my[shift+j1*L_rec+j2];
                  }
                }
                long fCS = my[shift+L_page-1]*256*256+my[shift+L_page-2]*256+my[shift+L_page-3];
                // 100 marks a page whose stored 24-bit sum differs from the sum of its 488 record
                // bytes.
                if (mCS!=fCS) Error = 100;
              }
              // заполнение массива возвращаемых объектов
              if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
                arDB.Add(new PenData(currentDT, mySngValue, Error));
            }
            catch
            {
              // On a decoding exception the partial arDB is kept and false returned.
              if (readStream!=null)
              readStream.Close();
              if (szList.Count>0)
              {
                szList.Clear();
                szList.TrimToSize();
              }
              if (fiList.Count>0)
              {
                fiList.Clear();
                fiList.TrimToSize();
              }
              if (stList.Count>0)
              {
                stList.Clear();
                stList.TrimToSize();
              }
              return false;
            }
            // продолжить проверку
            bitM = System.Convert.ToByte(bitM+1);
            if (bitM==8)
            {
              counterD = counterD+1;
              bitM = 0;
            }
            // Offsets are page*512 + record*61, so the 24-byte tail of each page is never decoded.
            shiftD = counterD*L_page+bitM*L_rec;
            // Buffer exhausted: decoding continues with the next buffer in reading order.
            if (my.Length < shiftD+L_rec)
            {
              if (Count>=0)
              {
                idxRecord =  idxRecord+1;
              }
              else
              { 
                idxRecord = idxRecord-1;
              }
              if ((szList.Count > idxRecord && 0 <= idxRecord))
              {    
                my = (byte[]) szList[idxRecord];
                if (my.Length < L_page) break;
              }
              else
              {
                break;
              }
              shiftD = 0;
              counterD = 0;
              bitM = 0;
            }
          }
          // очистка памяти после
          if (szList.Count>0)
          {
            szList.Clear();
            szList.TrimToSize();
          }
          if (fiList.Count>0)
          {
            fiList.Clear();
            fiList.TrimToSize();
          }
          if (stList.Count>0)
          {
            stList.Clear();
            stList.TrimToSize();
          }
          return true;
					#endregion
				}
				catch (System.Exception)
				{
					if (readStream!=null) readStream.Close();
          if (szList.Count>0)
          {
            szList.Clear();
            szList.TrimToSize();
          }
          if (fiList.Count>0)
          {
            fiList.Clear();
            fiList.TrimToSize();
          }
          if (stList.Count>0)
          {
            stList.Clear();
            stList.TrimToSize();
          }
          return false;
				}
			}
		}

		// прочесть массив записей
		public bool GetBlock(DBTree.Relay_Class myPen, long Count, out System.Collections.ArrayList arDB)
		{
			// Same reading scheme as the other GetBlock overloads, returning SetData with one
			// relay bit per record; the relay number comes from the name.
			lock(this)
			{
        ArrayList szList = new ArrayList();
        ArrayList fiList = new ArrayList();
        ArrayList stList = new ArrayList();
				arDB = new ArrayList();
				System.IO.FileStream readStream = null;
				try
				{
					// инициализаци€ перемнных поиска
					long Start; // указатель на начало считываемой записи
					long iSeek = myPen.iD; // указатель на каталог, fast либо slow исключен уже в GetIndex
					long Data = 0;
					long Index = -1; // индекс файла перезаписи
					System.DateTime iTime = System.DateTime.MinValue;
					long    mSize = 0;
					if (Count<0) iTime = System.DateTime.MinValue;
					// если захватили раньше - изменить время на мгновение раньше
					if ((myPen.iR>=0)&&(myPen.iW>=0)&&(myPen.iW<arFN.Length))
					{
						// The previous position's date becomes iTime, moved 1 ms against the
						// reading direction.
						string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
						if (System.IO.File.Exists(file_dat))
						{
							readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
							if (readStream!=null)
							{
								// проверить индекс iR
								if ((myPen.iR<=readStream.Length)&&(GetDT(readStream,myPen.iR+L_tshift, out DateTime ot)))
								{
									if (Count>=0)
									{
										ot=ot.AddMilliseconds(-1);
									}
									else
									{
										ot=ot.AddMilliseconds(1);
									}
									iTime = ot;
								}
								readStream.Close();
							}
						}
					}
					if (Count>=0)
					{
						// прочесть данные с начала
						while (((iSeek>=0)&&(iSeek<myPen.arD.Length))&&(Data<Math.Abs(Count)))
						{
							// BreakFlag stops the forward read with true and no data.
							if (BreakFlag)
							{
								return true;
							}
							// проверить, верно ли текущие индексы, дорасчитать
							if ((myPen.iW<0)||(myPen.iW>=arFN.Length))
							{
								return false;
							}
							string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
							// если сесси€ есть, и она позже указанной даты - то просмотр
							if ((System.IO.File.Exists(file_dat))&&(iTime<arDT2[myPen.iW][iSeek]))
							{
								// взвести поток
								readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
								if (readStream==null)
								{
									return false;
								}
								// The position is found again by date when iR is unusable.
								if (myPen.iR>readStream.Length||myPen.iR<0)
								{
									// не получилось захватить напр€мую, только по дате  
									if (GetIndex(readStream, iTime, (int) (Count/Math.Abs(Count)), ar_iW[myPen.iW][iSeek], out Start)) // возможность найти 
									{
										myPen.iR = Start;
									}
								}
								if (myPen.iR>=0&&myPen.iR<readStream.Length) // есть захват
								{
									// вычисление верхней границы чтени€
									switch (myPen.iW)
									{
										case 0:
											Index = ar_iW[myPen.iW][iSeek];
											break;
										case 1:
											Index = ar_iW[myPen.iW][iSeek];
											if ((arDT1[1][iSeek]<arDT1[0][iSeek])&&(iTime<arDT1[0][iSeek])) // возможна граница
												if (GetIndex(readStream, arDT1[0][iSeek],-1, ar_iW[1][iSeek], out Start))
												{
													Index = Start;
												}
												else Index = -1;
											break;
										default:
											Index = -1;
											break;
									}
									// определ€ем, считали ли вообще что-нибудь
									if (myPen.iR<Index) // начало чтени€
									{
										// попытка чтени€ в начало
										long Lastsomething;
										// сколько еще можно считать
										Lastsomething = (long) Math.Floor((decimal)((Math.Abs(Count)-Data)/(8)));
										int StartPage = (int) Math.Floor((decimal)(Index/L_page));
										long StartRec = (Index-StartPage*L_page)/L_rec;
										StartRec++; //чтобы не округл€ть вниз
										if (StartRec==8)
										{
											StartPage++;
											StartRec = 0;
										}
										long CurrentPage = (long) Math.Floor((decimal)(myPen.iR/L_page));	//	индекс текущей страницы
										long CurrentRec = (long) Math.Floor((decimal)((myPen.iR-CurrentPage*L_page)/L_rec)); //	индекс текущей записи
										long Local1 = 0;
										long Local3 = 0;
										// The request is compared with the records left before the
										// bound to decide how many to take.
										if ((Math.Abs(Count)-Data)<=(((StartPage-CurrentPage)*8)+(StartRec-CurrentRec))) // перемещение в пределах страницы
										{
											Local1 = Math.Abs(Count)-Data; // сколько напр€мую переместитьс€
											Index = 8*CurrentPage+CurrentRec+Local1;
											StartPage = (int) Math.Floor((decimal)(Index/8));
											StartRec = Index-StartPage*8;
											Local3 = (StartPage-CurrentPage)*8;
										}
										else // перемещение на несколько страниц
										{
											Local1 = (StartPage-CurrentPage)*8+(StartRec-CurrentRec);
											Local3 = (StartPage-CurrentPage)*8;
										}
										if (StartRec>0)	Local3 += 8;			// чтобы не отрезать в конце
										long idsF;
										if (CurrentRec==0)
										{
											idsF = 0;
										}
										else
										{
											idsF = (int)CurrentRec;
										}
										int idsP;
										if (StartRec==0)
										{
											idsP = 0;
										}
										else
										{
											idsP = 8-(int)StartRec;
										}
										// чтение страниц
										readStream.Seek(CurrentPage*L_page,System.IO.SeekOrigin.Begin);
										szList.Add(new byte[(long) Math.Round((Decimal) (Local3/8*L_page))]);
                    fiList.Add(idsF);
                    stList.Add(idsF+Local1);
                    readStream.Read((byte[])szList[szList.Count-1],0,(int) Math.Round((Decimal) (Local3/8*L_page)));
										mSize = Local3;
										if (Count!=0)
											myPen.iR = (long) ((Decimal) (CurrentPage*L_page) + 512 * Math.Floor((decimal)((CurrentRec+Local1)/8) ) + L_rec * ((decimal)((CurrentRec+Local1)-8*Math.Floor((decimal)(CurrentRec+Local1)/8))));
										else
											if (((((decimal) myPen.iR - 512 * Math.Floor((decimal)(myPen.iR/512) ) )/L_rec)==(L_page/L_rec-1)))
										{
											myPen.iR+=L_rec+24;
										}
										else
										{
											myPen.iR+=L_rec;
										}
										Data+=Local1;
									}
								}
								readStream.Close();
							} // конец if по дате
							// переъезд на другую 
							if (Data<Math.Abs(Count))
							{
								switch (myPen.iW)
								{
									case 0:
										myPen.iR = -1;
										if (iTime<arDT2[0][iSeek]&&arDT2[0][iSeek]>System.DateTime.MinValue) 
										{
											iTime = arDT2[0][iSeek];
										}
										if (arDT2[0][iSeek]<arDT2[1][iSeek]) myPen.iW = 1; 
										else {myPen.iW = 0; iSeek++;}
										break;
									case 1:
										myPen.iR = -1;
										if (arDT1[1][iSeek]<arDT1[0][iSeek]&&iTime<arDT1[0][iSeek])
										{
											if (arDT1[0][iSeek]!=System.DateTime.MaxValue) 
											{
												if (iTime<arDT1[0][iSeek]) iTime = arDT1[0][iSeek];
												myPen.iW = 0;
											}
											else
											{
												if (arDT2[1][iSeek]!=System.DateTime.MinValue&&iTime<arDT2[1][iSeek]) iTime = arDT2[1][iSeek];
												myPen.iW = 0; iSeek++;
											}
										}
										else
											if (arDT2[0][iSeek]<arDT2[1][iSeek])
										{
											if (arDT2[1][iSeek]!=System.DateTime.MinValue&&iTime<arDT2[1][iSeek]) iTime = arDT2[1][iSeek];
											if ((iSeek+1)<myPen.arD.Length)
											{
												if ((arDT2[1][iSeek]>=arDT1[1][iSeek+1])&&(arDT2[1][iSeek]<arDT1[0][iSeek+1]))
												{
													iSeek++; myPen.iW = 1;
												}
												else
													if ((arDT2[1][iSeek]>=arDT1[0][iSeek+1])&&(arDT2[1][iSeek]<arDT2[0][iSeek+1]))
												{
													iSeek++;
													myPen.iW = 0;
												}
												else
													if ((arDT2[1][iSeek]>=arDT2[0][iSeek+1])&&(arDT2[1][iSeek]<arDT2[1][iSeek+1]))
												{
													iSeek++;
													myPen.iW = 1;
												}
												else {iSeek++; myPen.iW = 0; }
											}
											else {myPen.iW = 0; iSeek++;}
										}
										else
										{
											iSeek++;
										}
										break;
								}
							}
						} // конец цикла по файлам
						// установить end на последнюю запись
						myPen.iD = iSeek;
					} // конец цикла по count begin
					// Backward read, with the same bounds as the Pen overload.
					if (Count<0)
					{
						// прочесть данные с конца
						while (((iSeek>=0)&&(iSeek<myPen.arD.Length))&&(Data<Math.Abs(Count)))
						{
							if (BreakFlag)
							{
								return BreakFlag;
							}
							// проверить текущий индекс
							if ((myPen.iW<0)||(myPen.iW>=arFN.Length))
							{
								return false;
							}
							string file_dat = arD[iSeek]+@"\"+arFN[myPen.iW];
							// врем€ попадает в область текущей сессии
							if ((System.IO.File.Exists(file_dat))&&(iTime>arDT1[myPen.iW][iSeek])&&(arDT0[iSeek]<arDT2[myPen.iW][iSeek]))
							{
								// открытие файла
								readStream = new System.IO.FileStream(file_dat,System.IO.FileMode.Open,System.IO.FileAccess.Read);
								if (readStream==null)
								{
									return false;
								}
								if (myPen.iR>readStream.Length||myPen.iR<0)
								{
									// не получилось захватить напр€мую, только по дате  
									if (GetIndex(readStream, iTime, (int) (Count/Math.Abs(Count)), ar_iW[myPen.iW][iSeek], out Start)) // возможность найти 
									{
										myPen.iR = Start;
									}
								}
								if (myPen.iR>=0&&myPen.iR<readStream.Length) // есть захват
								{
									DateTime _start_iTime;
									// вычисление нижней границы чтени€
									switch (myPen.iW)
									{
										// Fast-file floor at the first record after arDT0.
										case 0:
											_start_iTime = arDT0[iSeek];
											if (GetIndex(readStream, _start_iTime,1, ar_iW[0][iSeek], out Start))	 // определение начала 
												Index = Start;
											else
												Index = -1;
											break;
										case 1:
											_start_iTime = arDT0[iSeek];
											if (iTime>arDT2[0][iSeek]&&(arDT2[1][iSeek]>arDT2[0][iSeek])) // первый закончен - второй начался - ищем второй позже первого
											{
												if (arDT2[0][iSeek]<_start_iTime) 
												{
													_start_iTime = arDT2[0][iSeek];
												}
												if (GetIndex(readStream, _start_iTime,1, ar_iW[1][iSeek],out Start))
													Index = Start;
												else
													Index = -1;
											}
											else
												if (iTime<=arDT1[0][iSeek]&&(arDT1[1][iSeek]<arDT1[0][iSeek]))// первый еще не начинался - второй раньше первого 
											{
												if (GetIndex(readStream, _start_iTime,1, ar_iW[1][iSeek],out Start))
													Index = Start;
												else
													Index = -1;
											}
											else
												Index = -1;
											break;
										default:
											Index = -1;
											break;
									}
									if (Index>=0) // все ок
									{
										// определ€ем считали ли вообще что-нибудь
										if (myPen.iR>Index&&Index>0) // ничего не считали - идем к началу
										{
											// попытка чтени€ в начало
											long Lastsomething;
											//	количество страниц 
											Lastsomething = (long) Math.Floor((decimal)((Math.Abs(Count)-Data)/(8)));
											int StartPage = (int) Math.Floor((decimal)(Index/L_page));
											long StartRec = ((Index-StartPage*L_page)/L_rec);
											long CurrentPage = (long) Math.Floor((decimal)(myPen.iR/L_page));	//	индекс текущей страницы
											long CurrentRec = (long) Math.Floor((decimal)((myPen.iR-CurrentPage*L_page)/L_rec)); //	индекс текущей записи
											CurrentRec++;
											if (CurrentRec==8)
											{
												CurrentPage++;
												CurrentRec = 0;
											}
											long Local1 = 0;
											long Local3 = 0;
											if ((Math.Abs(Count)-Data)<=((CurrentPage-StartPage)*8+(CurrentRec-StartRec))) // перемещение в пределах страницы
											{
												Local1 = Math.Abs(Count)-Data; // сколько напр€мую переместитьс€
											}
											else // перемещение на несколько страниц
											{
												Local1 = (CurrentPage-StartPage)*8+(CurrentRec-StartRec);
											}
											// вычисление начала чтени€ сдвиг вычитца€  
											Index = CurrentPage*8 - (Local1 - CurrentRec);
											StartPage = (int) Math.Floor((decimal)(Index/8));
											StartRec = Index-StartPage*8;
											// перемещение на размер страниц 
											Local3 = (CurrentPage-StartPage)*8;
											if (CurrentRec>0) Local3+=  8;// чтобы не отрезать в начале
											long idsF;
											if (StartRec==0)
											{
												idsF = 0;
											}
											else
											{
												idsF = (int)StartRec;
											}
											int idsP;
											if (CurrentRec==0)
											{
												idsP = 0;
											}
											else
											{
												idsP = 8-(int)CurrentRec;
											}
											// чтение страниц 
											readStream.Seek(StartPage*L_page,System.IO.SeekOrigin.Begin);
											szList.Add(new byte[(long) Math.Round((Decimal) (Local3/8*L_page))]);
                      fiList.Add(idsF);
                      stList.Add(idsF+Local1);
                      readStream.Read((byte[])szList[szList.Count-1],0,(int) Math.Round((Decimal) (Local3/8*L_page)));
											mSize = Local3;// перемещение в пределах страницы)/8*L_page));
											// iR becomes the earliest record read.
											myPen.iR = System.Convert.ToInt32(StartPage*L_page+StartRec*L_rec);
											Data+=Local1;
										}
									} // все ок
								}
								readStream.Close();
							}// конец if по дате
							// переъезд на другую 
							if (Data<Math.Abs(Count))
							{
								switch (myPen.iW)
								{
									case 0:
										myPen.iR = -1;
										// Unlike the Pen and Event overloads, leaving the fast
										// file here lowers iTime to the fast start whenever iTime
										// is past the fast end and that start is not MinValue.
										if (arDT1[0][iSeek]!=System.DateTime.MinValue&&iTime>arDT2[0][iSeek]) // нужно захватить минимальную дату
										{
											iTime = arDT1[0][iSeek];
										}
										if (arDT1[0][iSeek]<=arDT1[1][iSeek])  
										{
											myPen.iW = 0;
											iSeek--;
										}
										else 
										{
											myPen.iW = 1; 
										}
										break;
									case 1:
										myPen.iR = -1;
										if (arDT1[1][iSeek]>arDT1[0][iSeek]&&iTime>arDT1[0][iSeek])
										{
											if (arDT1[0][iSeek]!=System.DateTime.MaxValue) 
											{
												if (iTime>arDT1[0][iSeek]) iTime = arDT1[0][iSeek];
												myPen.iW = 0;
											}
											else
											{
												if (arDT1[1][iSeek]!=System.DateTime.MaxValue&&iTime>arDT1[1][iSeek]) iTime = arDT1[1][iSeek];
												myPen.iW = 0; iSeek--;
											}
											if (iTime<arDT0[iSeek]) iTime = arDT0[iSeek];
										}
										else
											if (arDT1[0][iSeek]>arDT1[1][iSeek])
										{
											if (arDT1[1][iSeek]!=System.DateTime.MaxValue && iTime>arDT1[1][iSeek])
											{
												iTime = arDT1[1][iSeek];
												if (iTime<arDT0[iSeek]) iTime = arDT0[iSeek];
											}
											iSeek--;
											if (iSeek>=0)
											{
												if (arDT2[1][iSeek]>arDT2[0][iSeek]) 
													myPen.iW = 1; 
												else 
													myPen.iW = 0;
											}
											else
											{
												myPen.iW = 0;
											}
										}
										else
										{
											iSeek--;
										}
										break;
								}
							}
						} // конец цикла по файлам
						// установить end на последнюю запись
						myPen.iD = iSeek;
					} // конец цикла по count < 0
					#region ЗАПИСЬ_В_ОБЛАСТЬ
					// номер записи на странице
					byte bitM = 0;
					// смещение записи в буфере
					long shiftD = 0;
          byte Relay;
					// номер страницы в буфере
					long counterD = 0;
					int idxRecord = 0;
          byte Error = 0;
          // Реле N is read from character 5 on, after a four-letter word and a space, and gives
          // relay N-1.
          Relay = (byte) (System.Convert.ToByte(myPen.Name.Substring(5,myPen.Name.Length-5))-1);
          // запись информации
          if (Count<0)
          {
            idxRecord = szList.Count-1;
          }
          // забыли ли что-нибудь
					byte[] my;
					// Nothing read: true with no entries.
					if ((szList.Count>idxRecord)&&(idxRecord>=0))
					{
						my = (byte[]) szList[idxRecord];
					}
					else
					{
						if (szList.Count>0)
						{
							szList.Clear();
							szList.TrimToSize();
						}
						if (fiList.Count>0)
						{
							fiList.Clear();
							fiList.TrimToSize();
						}
						if (stList.Count>0)
						{
							stList.Clear();
							stList.TrimToSize();
						}
						return true;

					}
					// недостаточно информации
					if (my.Length<L_page)
					{
						// Less than one page in the buffer: false.
						if (szList.Count>0)
						{
							szList.Clear();
							szList.TrimToSize();
						}
						if (fiList.Count>0)
						{
							fiList.Clear();
							fiList.TrimToSize();
						}
						if (stList.Count>0)
						{
							stList.Clear();
							stList.TrimToSize();
						}
						return false;
					}

					// состояние реле
					byte relayValue = 0;
					DateTime currentDT;
					while (true)
					{
						try
						{
							if (BreakFlag) break;
							if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
								currentDT = new System.DateTime(2000+my[3+shiftD+L_tshift],my[4+shiftD+L_tshift],my[5+shiftD+L_tshift],my[shiftD+L_tshift],my[1+shiftD+L_tshift],my[2+shiftD+L_tshift]);
							else
								currentDT = new System.DateTime(2000,1,1);
							long shift = shiftD;
							// Relay bits start at record byte 52: relays 0 to 7 use byte 53 and
							// relays 8 to 15 byte 52, with bit number relay mod 8. Example: Реле
							// 11 is relay 10, byte 52, mask 4.
							shiftD+=L_rshift;
							// бит состояния реле
							if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord])
                relayValue = (byte) (my[shiftD+1-(int)Math.Floor((decimal)Relay/(decimal)8)] & (byte) (Math.Pow(2,(double) ((Relay<8)?Relay:Relay-8))));
							// The page checksum is checked on each first record; the result stays
							// in Error and is not passed into SetData.
							if(bitM == 0) // первая запись страницы
							{
								Error = 0;
								// проверка контрольной суммы
								long mC = 0;
								if (my.Length < shift+L_page) break;
								for (long j1 = 0; j1 < 8; j1++)
								{
									for (long j2 = 0; j2 < L_rec; j2 ++)
									{
										mC+= my[shift+j1*L_rec+j2];
									}
								}
								long o3 = my[shift+L_page-1]*256*256+my[shift+L_page-2]*256+my[shift+L_page-3];
								if (mC!=o3) Error = 100;
							}
							// заполнение массива возвращаемых объектов
							if ((counterD*8+(long)bitM)>=(long) fiList[idxRecord]&&(counterD*8+(long)bitM)<(long) stList[idxRecord]) 
								arDB.Add(new SetData(currentDT, System.Convert.ToBoolean(relayValue)));
						}
						catch
						{
              if (readStream!=null)
              readStream.Close();
              if (szList.Count>0)
              {
                szList.Clear();
                szList.TrimToSize();
              }
              if (fiList.Count>0)
              {
                fiList.Clear();
                fiList.TrimToSize();
              }
              if (stList.Count>0)
              {
                stList.Clear();
                stList.TrimToSize();
              }
							return false;
						}
						// продолжить проверку
						bitM = System.Convert.ToByte(bitM+1);
						if (bitM==8)
						{
							counterD = counterD+1;
							bitM = 0;
						}
						shiftD = counterD*L_page+bitM*L_rec;
						// Buffer end reached: decoding moves to the next buffer in time order, or
						// stops when none is left.
						if (my.Length<shiftD+L_rec)
						{
							if (Count>=0)
							{
								idxRecord =  idxRecord+1;
							}
							else
							{ 
								idxRecord = idxRecord-1;
							}
							if ((szList.Count > idxRecord && 0 <= idxRecord))
							{    
								my = (byte[]) szList[idxRecord];
								if (my.Length < L_page) break;
							}
							else
							{
								break;
							}
							shiftD = 0;
							counterD = 0;
							bitM = 0;
						}
					}
					// очистка памяти после
					if (szList.Count>0)
					{
						szList.Clear();
						szList.TrimToSize();
					}
					if (fiList.Count>0)
					{
						fiList.Clear();
						fiList.TrimToSize();
					}
					if (stList.Count>0)
					{
						stList.Clear();
						stList.TrimToSize();
					}
					return true;
					#endregion
				}
				catch (System.Exception)
				{
					if (readStream!=null) readStream.Close();
          if (szList.Count>0)
          {
            szList.Clear();
            szList.TrimToSize();
          }
          if (fiList.Count>0)
          {
            fiList.Clear();
            fiList.TrimToSize();
          }
          if (stList.Count>0)
          {
            stList.Clear();
            stList.TrimToSize();
          }
          return false;
				}
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
