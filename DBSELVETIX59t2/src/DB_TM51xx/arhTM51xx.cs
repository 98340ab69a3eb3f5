/*
 * Reads a recorder's archive, laid out as subdirectories under "<path>\DB", each holding an .AR4
 * file of a 256-byte header followed by 256-byte frames; each frame packs C_pnt records of L_pen
 * bytes with a packed timestamp at record offset 2. AddArhive must run first: it builds NewDev
 * with pens, relays and per-directory time ranges and ring wrap indices
 * (FirstDataIndex/LastDataIndex). SetIndex and GetIndex turn a time into a byte offset iR, and
 * GetBlock reads frames from iR forward or backward, decodes values and error codes, advances iR
 * and, for pen 0, fills relay histories as a side effect. DirIntId selects the directory these
 * reads use, LastiR hands pen 0's position to the other items, and Search and GetPointCount reuse
 * the same readers while saving and restoring that shared state.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;

namespace DB_TM51xx
{
    class arhTM51xx
    {
        public string Name = "";		// имя арзива и каталога с архивом
        public int L_pen = 15;			// длина каждого значения в блоке
        public int C_pnt = 3;			// количество значений в блоке
        public byte FrameMode;
        /// <summary>
        /// Index into NewDev.DirsAr of the directory that GetIndex and GetBlock read; SetIndex
        /// leaves it on the matched directory, while Search and GetPointCount change it and restore
        /// it afterwards.
        /// </summary>
        public int DirIntId;
        public int DirIntS;
        public int DirIntSch;
        private int[] SortedDates;

        /// <summary>
        /// Set by SetIndex for pen 0; SetIndex for pens with PenIndex &gt; 0 and for setpoints,
        /// trends and relays copies it, so pen 0 has to be positioned first.
        /// </summary>
        private long LastiR = -1;		// указатель на последний обработанный блок

        uint pFilterStep = 2;
        /// <summary>
        /// Only the highest set bit among the low 20 bits of the assigned value is kept: assigning
        /// 6 (binary 110) stores 4, and a value with none of those bits set leaves the previous
        /// step unchanged.
        /// </summary>
        public uint FilterStep
        {
            get { return pFilterStep; }
            set
            {
                uint a = 0x00000001;
                for (int i = 0; i < 20; i++)
                {
                    if ((value & a) == a) pFilterStep = a;
                    a <<= 1;
                }
            }
        }

        private const string filenameAbout = "*.AR4";	// имя основного файла архива
        private const string filenameData = "*.AR4";	// имя фалійлов с данными
        public bool BreakFlag;
        public bool AbortFlag;
        public bool StopCopy;
/////////
		public long SearchSize;
		private long SearchCount;
		/// <summary>
		/// Device built by AddArhive; GetIndex, GetBlock, Search and GetPointCount read its DirsAr,
		/// Relay and DevType, so they need AddArhive to have run.
		/// </summary>
		private DBTree.Device_Variables NewDev;
		private string[] arD;

		// Счетчик количества точек
		private long Pcount = 0;

		/// <summary>
		/// Orders setpoint records by their timestamp, ascending, in the shape of a Comparison
		/// delegate.
		/// </summary>
		private int CompareSetData(DB.SetData a, DB.SetData b)
		{
			return a.DT.CompareTo(b.DT);
		}
///////
		public DBTree.Device_Variables AddArhive(string SelectedPath)
		{
			string Arh_Dir;
			// Keeps only the text after the last '\' or '/', so "C:\data\Unit1" gives "Unit1";
			// with no separator LastIndexOfAny gives -1 and the whole string is kept.
			Arh_Dir = SelectedPath.Substring(SelectedPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
			string szPath = SelectedPath + "\\DB";
			string  msArh = "";
			this.Name = szPath;
			int PenCount = 0;
			long p = 0;
			int RelayCount = 0;
			DateTime MinT = DateTime.MinValue;
			
			DateTime maxTPD = DateTime.MinValue;
			DateTime minTAll = DateTime.MaxValue;
			DateTime maxTAll = DateTime.MinValue;
			FileInfo fi;

			FileStream readStream = null;
			try 
			{
				if(!Directory.Exists(szPath))
				{
					return(null);
				}
				
				arD = Directory.GetDirectories(szPath);
				if(arD.Length == 0)
				{
					return(null);
				}
				// Sorted by name; the header that decides the device type and layout is read from
				// the last directory in this order.
				Array.Sort(arD);
				ArrayList DT_PD = new ArrayList();
				ArrayList DT_SD = new ArrayList();

				NumberFormatInfo nfi = new NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";

				string[] fiAr;

				fiAr = Directory.GetFiles(arD[arD.Length - 1],filenameData);
				if(fiAr.Length > 0)
				{
					readStream = new FileStream(fiAr[0],FileMode.Open,FileAccess.Read);
				}
				else
				{
					return(null);
				}

				if(readStream == null)
					return(null);

				byte[] tmpB = new byte[256];
				readStream.Read(tmpB,0,tmpB.Length);

				// Header fields are read little-endian: bytes 2-3 give the frame header length
				// used to locate frames here, byte 18 the device type, and bytes 26-29 the serial
				// number stored in ZavNum.
				Int32 l_frame_hdr = (tmpB[3] << 8) + tmpB[2];
				Int64 freq = (tmpB[11] << 24) + (tmpB[10] << 16) + (tmpB[9] << 8) + tmpB[8] + (tmpB[7] << 24) + (tmpB[6] << 16) + (tmpB[5] << 8) + tmpB[4];
				byte devT = tmpB[18];
				Int32 Zav_num = (tmpB[29] << 24) + (tmpB[28] << 16) + (tmpB[27] << 8) + tmpB[26];
				readStream.Close();
				NewDev = new DBTree.Device_Variables("");
				// Each known type byte sets pen and relay counts and the record layout; in every
				// case L_pen*C_pnt fits in one 256-byte frame (e.g. 42*6 = 252, 85*3 = 255). An
				// unknown byte leaves the name empty, both counts at 0 and L_pen/C_pnt unchanged.
				switch(devT)
				{
					case 0x49:
						NewDev.Name = "ТМ5102 ";
						PenCount = 4;
						RelayCount = 8;
						L_pen = 26;
						C_pnt = 9;
						break;
					case 0x4A:
						NewDev.Name = "ТМ5103 ";
						PenCount = 8;
						RelayCount = 8;
						L_pen = 42;
						C_pnt = 6;
						break;
					case 0x4B:
						NewDev.Name = "ТМ5104 ";
						PenCount = 16;
						RelayCount = 3;
						L_pen = 75;
						C_pnt = 3;
						break;
					case 0x59:
						NewDev.Name = "МТИ100 ";
						PenCount = 1;
						RelayCount = 0;
						L_pen = 85;
						C_pnt = 3;
						break;
					case 0x4C:
						NewDev.Name = "КП-140 ";
						PenCount = 1;
						RelayCount = 4;
						L_pen = 13;
						C_pnt = 19;
						break;
				}
				NewDev.DevType = devT;
			
				NewDev.Name = NewDev.Name+"- "+Arh_Dir;
				NewDev.ZavNum = Zav_num.ToString();
				NewDev.FindEnable = false;
				NewDev.SecondGraphEnable = false;
				NewDev.DevName = "ТМ51хх";
				long CountFr;

				for(int i_dir = 0;i_dir<arD.Length;i_dir++)
				{
					DBTree.DirObj tmpDir = new DBTree.DirObj(arD[i_dir]);
					NewDev.DirsAr.Add(tmpDir);

					fiAr = Directory.GetFiles(tmpDir.Dir,filenameData);
					tmpDir.File = msArh = fiAr[0];

					fi = new FileInfo(msArh);
					// Frame count after the header and a 4-byte tail, rounded down: a 2820-byte
					// file with a 256-byte header gives (2820-256-4)/256 = 10 frames.
					CountFr = (long)Math.Floor((decimal)(fi.Length - l_frame_hdr-4)/256);

					readStream = new FileStream(msArh,FileMode.Open,FileAccess.Read);
					if(readStream != null)
					{
						DateTime lastDTofBlock =  DateTime.MinValue;

						for(int i = 0; i < CountFr; i++)
						{
							// Only the first record of each frame is dated here; frames whose
							// timestamp fails validation in GetDT come back as MinValue and are
							// skipped entirely.
							this.GetDT(readStream,l_frame_hdr + i * 256, out MinT);
							if(MinT != DateTime.MinValue)
							{
								// Each valid frame adds C_pnt points to the total later given to
								// every pen.
								p += C_pnt;
								// A timestamp earlier than the previous valid frame marks where
								// the ring buffer wraps: the previous frame becomes LastDataIndex
								// (newest data) and this frame FirstDataIndex (oldest); the zero
								// checks keep the first drop found. The first valid frame can't
								// trigger this because lastDTofBlock starts at MinValue.
								if(MinT < lastDTofBlock)
								{
									if(tmpDir.LastDataIndex == 0)
										tmpDir.LastDataIndex = (long)i-1;
									if(MinT != DateTime.MinValue && tmpDir.FirstDataIndex == 0)
										tmpDir.FirstDataIndex = i;
								}
							
								if(tmpDir.MinTime > MinT && MinT != DateTime.MinValue)
									tmpDir.MinTime = MinT;
								if(tmpDir.MaxTime < MinT)
									tmpDir.MaxTime = MinT;

								if(minTAll > MinT && MinT != DateTime.MinValue)
									minTAll = MinT;
								if(maxTAll < MinT)
									maxTAll = MinT;

								if(MinT != DateTime.MinValue)
									lastDTofBlock = MinT;
							}
						}
						readStream.Close();
 
						// The directory's range is replaced by the totals accumulated over this
						// and all earlier directories in the sorted order.
						tmpDir.MinTime = minTAll;
						tmpDir.MaxTime = maxTAll;
						// No drop was found, so the file is taken as linear: data runs from frame
						// 0 (FirstDataIndex stays 0) to the last frame.
						if(tmpDir.LastDataIndex == 0 && tmpDir.FirstDataIndex == 0)
							tmpDir.LastDataIndex = (long)CountFr-1;
					}
				}

				DBTree.Pen_Class myPen = null;
				// All pens get the same point count and the same overall time range.
				for(int i = 1;i<=PenCount;i++)
				{
					myPen = NewDev.AddPen("Канал "+i);
					myPen.PointCount = p;
					myPen.StrRazm = "";

					myPen.EndTime =  maxTAll;
					myPen.StartTime = minTAll;
				}
				
				for(int i = 1;i<=RelayCount;i++)
					NewDev.AddRelay("Реле "+i);
				return(NewDev);
			}
			catch
			{
				return(null);
			}
			finally
			{
				if(readStream != null)
				{
					readStream.Close();
				}
			}
		}

		/// <summary>
		/// If BreakFlag is set it returns true at once without moving the pointer; pens with
		/// PenIndex &gt; 0 just take pen 0's LastiR.
		/// </summary>
		public bool SetIndex(DBTree.Pen_Class myPen,DateTime DT_index,int IndexType)
		{
	        if(this.BreakFlag == true)
				return(this.BreakFlag);
			lock(this)
			{
				FileStream readStream = null;
				try
				{
					if(myPen.PenIndex > 0)
					{
						myPen.iR = this.LastiR;
						return(true);
					}

					if(myPen.ParentDevice.Pen.Count > 0)
					{
						// A time outside the pen's overall range gives false and leaves iR
						// untouched.
						if(myPen.StartTime > DT_index || myPen.EndTime <DT_index)
							return(false);
					}
					int di = 0;
					foreach(DBTree.DirObj DO in myPen.ParentDevice.DirsAr)
					{
	        			if(this.BreakFlag == true)
							return(this.BreakFlag);

						// DirIntId must point at the directory before GetIndex runs, because
						// GetIndex reads that directory's FirstDataIndex and LastDataIndex; it
						// stays there so the following GetBlock calls read the same file.
						this.DirIntId = di;
						di++;
						if(!(DO.MinTime>DT_index || DO.MaxTime < DT_index))
						{
							if(readStream != null)
								readStream.Close();

							if(File.Exists(DO.File))
							{
								readStream = new FileStream(DO.File,FileMode.Open,FileAccess.Read);
								if(!GetIndex(readStream,L_pen,DT_index,IndexType,out myPen.iR))
								{
									// A -1 result resets the pointer to the file start and stops;
									// any other failure moves on to the next directory whose range
									// covers the time.
									if(myPen.iR == -1)
									{
										myPen.iR = 0;
										this.LastiR = myPen.iR;
										break;
									}
									else
									{
										continue;
									}
								}

								this.LastiR = myPen.iR;
								if(readStream != null)
									readStream.Close();

								return(true);
							}
						}
					}
					// Reaching here returns true even if no directory matched; iR then holds what
					// the last GetIndex left, e.g. long.MaxValue, which GetBlock maps to the last
					// frame.
					if(readStream != null)
						readStream.Close();

					return(true);
				}
				catch(Exception)
				{
					return(false);
				}
				finally
				{
					if(readStream != null)
						readStream.Close();
				}
			}
		}

		/// <summary> Устанавливает указатель </summary>
		public bool GetIndex(FileStream readStream, int L_obj, DateTime DT_index,int IndexType,out long Index)
		{
			lock(this)
			{
				// Returns the byte offset of the first record whose time is at or after DT_index,
				// scanning in ring order from the oldest frame; records with an invalid timestamp
				// are passed over.
				Index = 0;
				try
				{
					DateTime DT;
					// IndexType only has to lie in -1..1; within that range it does not change the
					// search.
					if(IndexType < -1 || IndexType > 1)
						return(false);

					// Assumes a 256-byte header and a 4-byte tail: a 2820-byte file gives 2560/256
					// = 10 frames.
					long Size = readStream.Length - 256 - 4;
					long N = (long)Math.Floor((decimal)Size / 256);

					for(long i = (NewDev.DirsAr[this.DirIntId] as DBTree.DirObj).FirstDataIndex; i< N; i++)
					{
						for(int iT=0;iT<C_pnt;iT++)
						{
							if(this.GetDT(readStream,(long)(256 + i * 256+iT*L_obj),out DT))
							{
								if(DT >= DT_index)
								{
									// For frame 2, record 1 and L_obj 42 the offset is 256 + 2*256
									// + 1*42 = 850.
									Index = (long)(256 + i * 256 + iT * L_obj);
									return(true);
								}
							}
						}
						// Stops after the newest frame of the directory, so a wrapped archive is
						// read from FirstDataIndex to the file end and then on up to
						// LastDataIndex.
						if(i == (NewDev.DirsAr[this.DirIntId] as DBTree.DirObj).LastDataIndex)
							break;

						// On the last frame i is set to 0, and the for-increment then resumes the
						// scan at frame 1.
						if(i == N-1)
							i = 0;
					}
					// Not found: long.MaxValue, which GetBlock maps to the last frame; on an
					// exception Index stays 0.
					Index = long.MaxValue;
					return(false);
				}
				catch
				{
					return(false);
				}
			}
		}

		public bool SetIndex(DBTree.Ust_Class mySet,DateTime DT_index,int IndexType)
		{
			// Setpoints, trends and relays are not indexed by time; they take the offset pen 0
			// last reached, and their data comes from the lists GetBlock fills.
			mySet.iR = this.LastiR;
			return(true);
		}
		public bool SetIndex(DBTree.Trend_Class mySet,DateTime DT_index,int IndexType)
		{
			mySet.iR = this.LastiR;
			return(true);
		}
		public bool SetIndex(DBTree.Relay_Class mySet,DateTime DT_index,int IndexType)
		{
			mySet.iR = this.LastiR;
			return(true);
		}

		///<summary> Получает блок данных длиной по модулю Count </summary>
		public bool GetBlock(DBTree.Pen_Class myPen,long Count,out ArrayList arDB)
		{
			// The sign of Count gives the direction and its magnitude is in points; data is
			// returned as PenData items, and a set BreakFlag or missing file gives true with an
			// empty list.
			lock(this)
			{
				DB.SetData SD;
				ArrayList tmpArDB = new ArrayList();
				arDB = tmpArDB;

				FileStream readStream = null;
				try
				{
					if(this.BreakFlag == true)
						return(true);

					string sDir = (myPen.ParentDevice.DirsAr[this.DirIntId] as DBTree.DirObj).Dir;
					string sArh = (myPen.ParentDevice.DirsAr[this.DirIntId] as DBTree.DirObj).File;
				
					if(!File.Exists(sArh))
					{
						return(true);
					}
					readStream = new FileStream(sArh,FileMode.Open,FileAccess.Read);
					if(readStream == null)
						return(false);
					long lenF = readStream.Length;

					// long.MaxValue means "from the end": for a 2820-byte file, 2820 - 260 = 2560
					// = 256 + 9*256, the start of frame 9.
					if(myPen.iR == long.MaxValue)
						myPen.iR = lenF - (256+ 4);
					if(myPen.iR == long.MinValue)
						myPen.iR = 256; 

					if(myPen.iR >= lenF || myPen.iR < 0)
						return(false);
					// указатель стоит на точке кадра: кадр читается целиком, точки до указателя пропускаются
					long skip = (myPen.iR - 256) % 256 / L_pen;
					// The pointer is moved back to its frame start and skip counts the records
					// before it: iR 850 with L_pen 42 gives a remainder of 82, so iR becomes 768
					// and skip is 82/42 = 1.
					myPen.iR -= (myPen.iR - 256) % 256;

					// Points are turned into whole frames, rounding up and keeping the sign: Count
					// -10 with C_pnt 3 becomes -4.
					Count = Math.Sign(Count) * (long)Math.Ceiling((double)Math.Abs(Count)/(double)C_pnt);
					// N1 frames are read from the pointer, N2 frames from the file start after the
					// ring wraps, and N3 holds what is left over and is not read.
					long N1 = Math.Abs(Count);
					long N2 = 0;
					long N3 = 0;

					long LastDataIndex_P = (NewDev.DirsAr[this.DirIntId] as DBTree.DirObj).LastDataIndex;
					long FirstDataIndex_P = (NewDev.DirsAr[this.DirIntId] as DBTree.DirObj).FirstDataIndex;

					if(Count >= 0)
					{
						if(FirstDataIndex_P < LastDataIndex_P)
						{
							// Unwrapped data is clipped at the frame start of LastDataIndex: iR =
							// 256+5*256, LastDataIndex 7 and N1 4 give N1 = (256+7*256 - iR)/256 =
							// 2.
							if(myPen.iR + N1 * 256 > 256 + (LastDataIndex_P * 256))
							{
								N1 = (long)Math.Floor((double)(256 + (LastDataIndex_P * 256) - myPen.iR)/256);
								N3 = Count - N1;
							}
						}
						else
						{
							// In a wrapped archive a pointer at or before LastDataIndex is in the
							// newest part and is clipped there; otherwise it is in the oldest
							// part, read to the file end, then continued from the start with at
							// most LastDataIndex+1 frames.
							if(myPen.iR <= 256 + (LastDataIndex_P * 256))
							{
								if(myPen.iR + N1 * 256 > 256 + (LastDataIndex_P * 256))
								{
									N1 = (long)Math.Floor((double)(256 + (LastDataIndex_P * 256) - myPen.iR)/256);
									N3 = Count - N1;
									N2 = 0;
								}
							}
							else
							{
								if(myPen.iR + N1 * 256 > lenF)
								{
									N1 = (long)Math.Floor((double)(lenF - myPen.iR - 4 ) / 256);
									N2 = Count - N1;
									if(N2 > LastDataIndex_P + 1)
										N2 = LastDataIndex_P + 1;
									N3 = Count - N1 - N2;
								}
							}
						}
						readStream.Seek(myPen.iR, SeekOrigin.Begin);
					}
					else
					{
						if(FirstDataIndex_P < LastDataIndex_P)
						{
							if(myPen.iR - N1*256 < 256 + (FirstDataIndex_P * 256))
							{
								N1 = (long)Math.Floor((double)(myPen.iR - 256 + (FirstDataIndex_P * 256))/256);
								N3 = Count - N1;
							}
						}
						else
						{
							if(myPen.iR + N1 * 256 > lenF)
							{
								N1 = (long)Math.Floor((double)(lenF-myPen.iR - 4 ) / 256);
								N2 = Count - N1;
								if(N2 > LastDataIndex_P + 1)
									N2 = LastDataIndex_P + 1;
								N3 = Count - N1 - N2;
							}
						}
						// Backward reads end at the pointer, so the N1 frames start N1*256 bytes
						// earlier.
						readStream.Seek(myPen.iR - N1 * 256, SeekOrigin.Begin);
					}

					byte[] fb = new byte[N1*256 + N2*256];
					if(N2 == 0)
					{
						readStream.Read(fb,0,fb.Length);
						// The pointer moves N1 frames in Count's direction, and Count 0 still
						// advances one frame.
						if(Count != 0)
							myPen.iR += Count/Math.Abs(Count) * N1 * 256;
						else
							myPen.iR += 256;
					}
					else
					{
						byte[] fb1 = new byte[N1*256];
						readStream.Read(fb1,0,fb1.Length);

						readStream.Seek(256,SeekOrigin.Begin);
						byte[] fb2 = new byte[N2*256];
						readStream.Read(fb2,0,fb2.Length);

						fb1.CopyTo(fb,0);
						fb2.CopyTo(fb,fb1.Length);

						// After a wrapped read the pointer stands just past the N2 frames taken
						// from the file start.
						myPen.iR = 256 + (N2 * 256);
					}

					byte[] data = new byte[L_pen];
					byte[] fValue = new byte[4];

			
					DateTime DT = DateTime.MinValue;
					float fv = 0;
					byte Er = 0;
					byte chanOffs = 0;
					TimeSpan dTime = new TimeSpan();
					byte numCh = 16;
					byte devRazm = 0;

					// The skipped records apply only to the first frame of a forward read.
					for(int i = 0; i < N1*256; i+=256)
						for(int iT = (i == 0 && Count >= 0 ? (int)skip : 0) ; iT < C_pnt; iT++)
						{
							for(int j= 0;j < L_pen;j++)
								data[j] = fb[i + j + iT * L_pen];
							try
							{
								// Bytes 2-5 of the record hold the packed time: from the top, 6
								// bits years after 2000, 4 bits zero-based month, 5 bits
								// zero-based day, then 5 bits hour, 6 bits minute and 6 bits
								// second. An impossible value throws, and the catch below stores
								// value -11111 with error 200.
								unsafe
								{
									fixed(byte* pbyte = &data[2])
									{
										uint* pint = (uint*)pbyte;
										uint item = (uint)(*pint);

										int F_D_YEAR = 2000 + (int)((item & 0xFC000000)>> 26);
										int F_D_MONTH = (int)((item & 0x03C00000)>> 22);
										int F_D_DATE = (int)((item & 0x003E0000) >> 17);
										int F_D_HOUR = (int)((item & 0x0001F000) >> 12);
										int F_D_MIN = (int)((item & 0x00000FC0) >> 6);
										int F_D_SEC = (int)(item & 0x0000003F);

										DT = new DateTime(F_D_YEAR,F_D_MONTH+1,F_D_DATE+1,F_D_HOUR,F_D_MIN,F_D_SEC);
									}
								}
								// chanOffs is where the first channel's 4-byte slot starts in the
								// record; the invalid-channel bit masks are read from the one or
								// two bytes just before it.
								switch(this.NewDev.DevType)
								{
									case 0x49:
										chanOffs = 9;
										break;
									case 0x4A:
										chanOffs = 9;
										break;
									case 0x4B:
										chanOffs = 10;
										break;
									case 0x59:
										chanOffs = 20;
										break;
									case 0x4C:
										chanOffs = 8;
										break;
								}
								
								// A set bit means the channel holds no valid value; with more than
								// 8 pens, pens 0-7 use byte chanOffs-2 and pens 8-15 byte
								// chanOffs-1, so PenIndex 10 tests bit 2 of data[chanOffs-1].
								bool Kanal = false;
								if(this.NewDev.DevType != (char)0x59)
								{
									if(this.NewDev.Pen.Count > 8)
									{
										if(myPen.PenIndex > 7)
											Kanal = ((int)(data[chanOffs -1 ]) & (int)(0x01 << (myPen.PenIndex)-8))== (int)(0x01 << (myPen.PenIndex-8));
										else
											Kanal = ((int)(data[chanOffs -2]) & (int)(0x01 << (myPen.PenIndex)))== (int)(0x01 << (myPen.PenIndex));
									}
									else
									{
										Kanal = ((int)(data[chanOffs -1]) & (int)(0x01 << (myPen.PenIndex)))== (int)(0x01 << (myPen.PenIndex));
									}
									if(!Kanal)
									{
										Er = 0;
										// The channel slot is at chanOffs + PenIndex*4 (PenIndex 2
										// with chanOffs 9 uses bytes 17-20); three types store it
										// byte-reversed and are flipped into fValue, type 0x59 is
										// copied in order, and the bytes are then read as a float.
										switch(this.NewDev.DevType)
										{
											case 0x49:
											case 0x4A:
											case 0x4B:
												for(int iT2 = 0;iT2 < 4;iT2++)
													fValue[iT2] = data[(myPen.PenIndex)*4 + chanOffs + 3-iT2];
												break;
											case 0x59:
												for(int iT2 = 0;iT2 < 4;iT2++)
													fValue[iT2] = data[(myPen.PenIndex)*4 + chanOffs + iT2];
												break;
											case 0x4C:
												for(int iT2 = 0;iT2 < 4;iT2++)
													fValue[iT2] = data[(myPen.PenIndex)*4 + chanOffs + 3-iT2];
												break;

										}
										
										unsafe
										{
											fixed(byte* pbyte = fValue)
											{
												float* pfloat = (float*)pbyte;
												fv = *pfloat;
											}
										}

									}
									else
									{
										// Invalid channel: -11111 marks the missing value and the
										// first byte of the slot is the error code, with code 6
										// reported as 190.
										fv = -11111;
										Er = data[(myPen.PenIndex)*4 + chanOffs];
										if(Er == 6)
											Er = 190;
									}
								}
								else
								{
									// Type 0x59 records hold several channels sampled data[6]
									// seconds apart, or 125 ms when it is 0; data[7] = 0x23 gives
									// 3+1 = 4 channels and unit code 2. Each channel is added as
									// its own point, its time stepped by that interval.
									if(data[6] == 0)
									{
										dTime = new TimeSpan(0,0,0,0,125);
									}
									else
									{
										dTime = new TimeSpan(0,0,0,(int)data[6]);
									}
									numCh = (byte)(data[7]&0x0F);
									numCh ++;

									devRazm = (byte)((data[7]&0xF0)>>4);
									switch(devRazm)
									{
										case 0x00:
											myPen.StrRazm = "NA";
											break;
										case 0x01:
											myPen.StrRazm = "кПа";
											break;
										case 0x02:
											myPen.StrRazm = "Мпа";
											break;
										case 0x03:
											myPen.StrRazm = "кгс/см2";
											break;
									}


									for(byte iT2 = 0; iT2 < numCh; iT2++)
									{
										if(iT2 > 7)
											Kanal = ((int)(data[chanOffs - 1]) & (int)(0x01 << (iT2-8)))== (int)(0x01 << (iT2-8));
										else
											Kanal = ((int)(data[chanOffs - 2]) & (int)(0x01 << (iT2)))== (int)(0x01 << (iT2));

										if(!Kanal)
										{
											Er = 0;
											for(int j2 = 0;j2 < 4;j2++)
												fValue[j2] = data[iT2*4 + chanOffs + j2];
											unsafe
											{
												fixed(byte* pbyte = fValue)
												{
													float* pfloat = (float*)pbyte;
													fv = *pfloat;
												}
											}

										}
										else
										{
											fv = -11111;
											Er = data[iT2*4 + chanOffs];
											if(Er == 6)
												Er = 190;
										}
										tmpArDB.Add(new DB.PenData(DT,fv,Er));
										DT = DT.Add(dTime);
									}
								}
							}
							catch
							{
								fv = -11111;
								Er = 200;
							}

							// Other types add one point per record here, since 0x59 points were
							// added above; records that never got a time are dropped.
							if(DT != DateTime.MinValue)
							{
								if(this.NewDev.DevType != 0x59)
									tmpArDB.Add(new DB.PenData(DT,fv,Er));
								
								int tmpi = 0;
								// Relays are filled only while reading pen 0: relay n takes bit n
								// of data[6], or bit n-8 of data[7], and a state is stored only
								// when it differs from the last stored one, so each ArhArray keeps
								// state changes.
								if(myPen.PenIndex == 0)
								{
									foreach(DBTree.Relay_Class Rl in this.NewDev.Relay)
									{
										if(tmpi < 8)
											SD = new DB.SetData(DT,(((int)data[6])&(0x01<<tmpi)) == (0x01<<tmpi));
										else
											SD = new DB.SetData(DT,(((int)data[7])&(0x01<<(tmpi-8))) == (0x01<<(tmpi-8)));
										tmpi++;
										if(Rl.ArhArray.Count == 0)
											Rl.ArhArray.Add(SD);
										else
										if((Rl.ArhArray[Rl.ArhArray.Count - 1] as DB.SetData).State != SD.State) Rl.ArhArray.Add(SD);
									}
								}
							}
						}
					readStream.Close();
					readStream = null;

					arDB = tmpArDB;
					return(true);
				}
				catch(Exception)
				{
					return(false);
				}
				finally
				{
					if(readStream != null)
					{
						readStream.Close();
					}
				}
			}
		}

		public bool GetFastData(DBTree.Pen_Class myPen,DateTime MinT,DateTime MaxT,uint MaxPointCount,out ArrayList arDB)
		{
			// Returns an empty list and true without reading the archive.
			arDB = new ArrayList();
			return(true);
		}

		///<summary> Получает блок данных уставок длиной по модулю Count </summary>
		public bool GetBlock(DBTree.Ust_Class mySet,long Count,out ArrayList arDB)
		{
			// Count is ignored: the records gathered in ArhArray are handed over as a copy and the
			// list is emptied; on an exception arDB is the same list, which is then cleared.
			lock(this)
			{
				try
				{
					arDB = (ArrayList)mySet.ArhArray.Clone();

					mySet.ArhArray.Clear();
					mySet.ArhArray.TrimToSize();

					return(true);
				}
				catch
				{
					arDB = mySet.ArhArray;
					mySet.ArhArray.Clear();
					mySet.ArhArray.TrimToSize();
					return(false);
				}
			}
		}

		///<summary> Получает блок данных состояний для трендового архива</summary>
		public bool GetBlock(DBTree.Trend_Class mySet,long Count,out ArrayList arDB)
		{
			// Same hand-over as the setpoint overload, applied to the trend's ArhArray.
			lock(this)
			{
				try
				{
					arDB = (ArrayList)mySet.ArhArray.Clone();

					mySet.ArhArray.Clear();
					mySet.ArhArray.TrimToSize();

					return(true);
				}
				catch
				{
					arDB = mySet.ArhArray;
					mySet.ArhArray.Clear();
					mySet.ArhArray.TrimToSize();
					return(false);
				}
			}
		}
		///<summary> Получает блок данных состояний для персональных реле</summary>
		public bool GetBlock(DBTree.Relay_Class mySet,long Count,out ArrayList arDB)
		{
			// Same hand-over; the relay lists are filled by pen 0's GetBlock, so they hold data
			// only after pen 0 has been read.
			lock(this)
			{
				try
				{
					arDB = (ArrayList)mySet.ArhArray.Clone();

					mySet.ArhArray.Clear();
					mySet.ArhArray.TrimToSize();

					return(true);
				}
				catch
				{
					arDB = mySet.ArhArray;
					mySet.ArhArray.Clear();
					mySet.ArhArray.TrimToSize();
					return(false);
				}
			}
		}

		public bool Search(DBTree.Pen_Class myPen,DateTime DT_start,DateTime DT_finish, double Value_start, double Value_finish,byte Err,bool Next,out DB.PenData PD)
		{
			// Err above 1 counts as 1: Err 0 accepts only points with error 0, Err 1 only points
			// with a non-zero error other than 190 and 191; a Value_finish of double.MinValue
			// removes the upper value bound.
			PD = new DB.PenData(DateTime.MinValue,double.MinValue,0);

			if(DT_start>DT_finish)
				return(false);

			FileStream readStream = null;
			if(Err > 1)
				Err = 1;
			if(Value_finish == double.MinValue)
				Value_finish = double.MaxValue;
			lock(this)
			{
				// Кадры читаются через GetBlock, как при просмотре: указатель чтения, каталог и реле после поиска восстанавливаются
				long iR = myPen.iR;
				int iDir = this.DirIntId;
				ArrayList Relay = this.NewDev.Relay;
				// An empty relay list stops the GetBlock calls below from adding search reads to
				// the real relay histories; the finally block puts it back.
				this.NewDev.Relay = new ArrayList();
				try
				{
					// DirIntSch, iS and iDS on the pen survive between calls, so Next = true
					// resumes just after the previous hit; the for-update clears Next so later
					// directories are positioned anew with GetIndex.
					if(!Next)
						myPen.DirIntSch = 0;
					for(; myPen.DirIntSch < this.NewDev.DirsAr.Count; myPen.DirIntSch++, Next = false)
					{
						this.DirIntId = myPen.DirIntSch;
						if(!Next)
						{
							readStream = new FileStream((this.NewDev.DirsAr[this.DirIntId] as DBTree.DirObj).File,FileMode.Open,FileAccess.Read);
							bool isIndex = this.GetIndex(readStream,this.L_pen,DT_start,1,out myPen.iS);
							readStream.Close();
							readStream = null;
							if(!isIndex)
								continue;
							myPen.iDS = 0;	// точек кадра iS уже просмотрено
						}
						ArrayList arDB;
						// Each GetBlock with C_pnt points reads one frame; after each frame iS
						// moves to the new pointer and iDS restarts at 0.
						for(myPen.iR = myPen.iS; this.GetBlock(myPen,this.C_pnt,out arDB) && arDB.Count > 0; myPen.iS = myPen.iR, myPen.iDS = 0)
						{
							for(int i = (int)myPen.iDS; i < arDB.Count; i++)
							{
								DB.PenData P = arDB[i] as DB.PenData;
								// The first point later than DT_finish ends the search with false.
								if(P.DT > DT_finish)
									return(false);
								byte Er = P.Error;
								if(P.DT >= DT_start && P.Value >= Value_start && P.Value <= Value_finish
									&& ((Er == Err && Err == 0) || ((Er > 0) && Err == 1 && Er != 190 && Er != 191)))
								{
									PD = P;
									// Stores the position just past the hit so the next call with
									// Next = true does not return the same point.
									myPen.iDS = i + 1;
									return(true);
								}
							}
						}
					}
					return(false);
				}
				catch(Exception)
				{
					return(false);
				}
				finally
				{
					if(readStream != null)
					{
						readStream.Close();
					}
					myPen.iR = iR;
					this.DirIntId = iDir;
					this.NewDev.Relay = Relay;
				}
			}
		}

		///<summary>Получает размер данного архива </summary>
		public bool GetSize(out long Size)
		{
			lock(this)
			{
				// Sums the sizes of files directly in Name and in its immediate subdirectories,
				// one level deep; a missing directory gives true with size 0.
				Size=0;
				try
				{
					string zsPath = this.Name;
					DirectoryInfo dir = new DirectoryInfo(zsPath);
					if(!dir.Exists)
					{
						return(true);
					}
					FileInfo[] fi = dir.GetFiles();
					for(Int32 i = 0;i<fi.Length;i++)
					{
						Size += fi[i].Length;
					}
					foreach(DirectoryInfo zsd in dir.GetDirectories()) 
					{
						fi = zsd.GetFiles();
						for(Int32 i = 0;i<fi.Length;i++)
						{
							Size += fi[i].Length;
						}
					}
					return(true);
				}
				catch(Exception)
				{
					return(false);
				}
			}
		}

		///<summary>Получает размер данного архива </summary>
		public bool GetSize(string sName, bool Old, out long Size)
		{
			lock(this)
			{
				// Same one-level sum for sName; Old does not change the path used.
				Size=0;
				try
				{
					string zsPath;
					if(Old)
						zsPath = sName;
					else
						zsPath = sName;
				
					DirectoryInfo dir = new DirectoryInfo(zsPath);
					if(!dir.Exists)
					{
						return(true);
					}
				
					FileInfo[] fi = dir.GetFiles();
					for(Int32 i = 0;i<fi.Length;i++)
					{
						Size += fi[i].Length;
					}

					foreach(DirectoryInfo zsd in dir.GetDirectories()) 
					{
						fi = zsd.GetFiles();
						for(Int32 i = 0;i<fi.Length;i++)
						{
							Size += fi[i].Length;
						}
					}
					return(true);
				}
				catch(Exception)
				{
					return(false);
				}
			}
		}

		///<summary>Получает интервал даты/времени файла</summary>
		///<param name="myPen">Описатель канала</param>
		///<param name="StartT">Минимальное время</param>
		///<param name="EndT">Максимальное время</param>
		public bool GetPenDataTime(DBTree.Pen_Class myPen,out DateTime StartT,out DateTime EndT)
		{
			// Returns the overall range stored on the pen by AddArhive.
			StartT = myPen.StartTime;
			EndT = myPen.EndTime;
			return(true);
		}

		/// <summary>
		/// Counts records from DTmin up to and including DTmax; pens with PenIndex &gt; 0 get the
		/// value pen 0's call cached, and myPen.iR is left at the start position found.
		/// </summary>
		public long GetPointCount(DBTree.Pen_Class myPen,DateTime DTmin,DateTime DTmax)
		{
			lock(this)
			{
				if(DTmax < DTmin)
					return(0);

				if(myPen.PenIndex > 0)
					return(this.Pcount);

				this.Pcount = 0;

			FileStream readStream = null;
			int iDir = this.DirIntId;	// границы данных берутся по каталогу, каталог чтения после подсчёта восстанавливается
			try
			{
				long pCount = 0;
				long iR;
				// Определяем положения указателей
				DateTime minT;
				DateTime maxT;

				foreach(DBTree.DirObj DO in NewDev.DirsAr)
				{
					if(readStream != null)
						readStream.Close();

					this.DirIntId = NewDev.DirsAr.IndexOf(DO);
					if(File.Exists(DO.File))
					{
						readStream = new FileStream(DO.File,FileMode.Open,FileAccess.Read);

						minT = DO.MinTime;
						maxT = DO.MaxTime;

						// Only the first directory holding data fixes the start: iR goes to the
						// frame area start 256 if DTmin is before the directory's range, or to
						// GetIndex's offset otherwise.
						if(pCount == 0)
						{
							if(DTmin > maxT)
							{
								readStream.Close();
								continue;
							}
							else
							{
								if(DTmin < minT)
									myPen.iR = 256;
								else
								{
									if(!this.GetIndex(readStream,this.L_pen,DTmin,1,out myPen.iR))
									{
										readStream.Close();
										continue;
									}
								}
							}
						}
						if(!this.GetIndex(readStream,this.L_pen,DTmax,-1,out iR))
						{
							// DTmax is not in this directory, so every point to the file end is
							// counted and the next directory is counted from its start.
							pCount += PointNo(readStream.Length - 4) - PointNo(myPen.iR);
							myPen.iR = 256;
							readStream.Close();
						}
						else
						{
							// GetIndex returns the first record at or after DTmax, so a record
							// exactly at DTmax is included by stepping one record further.
							if(this.GetDT(readStream,iR,out maxT) && maxT == DTmax)
								iR += this.L_pen;	// точка на самой границе входит в окно
							if(iR > myPen.iR)
								pCount += PointNo(iR) - PointNo(myPen.iR);
							// An end before the start means the range wraps: points to the file
							// end are counted plus points from the file start to the end.
							if(iR < myPen.iR)
								pCount += PointNo(iR) + PointNo(readStream.Length - 4) - PointNo(myPen.iR);
							readStream.Close();
							break;
						}
					}
				}

				this.Pcount = pCount;
				return(pCount);
			}
			catch(Exception)
			{
				return(0);
			}
			finally
			{
				if(readStream != null)
				{
					readStream.Close();
				}
				this.DirIntId = iDir;
			}
			}
		}

		/// <summary> Фильтрация массива </summary>
		private void FilterArray(uint Filtstep,ref ArrayList ArDB)
		{
			// Each group of Filtstep points becomes its minimum and maximum in their original
			// order, or one point when both are the same: step 4 over values 5, 1, 7, 3 keeps 1
			// then 7. An empty list gives an empty result.
			int sz = ArDB.Count;
			ArrayList arDBNew = new ArrayList();
			arDBNew.Clear();
			int imin;
			int imax;
			double mind;
			double maxd;

			for(int i =0;i < sz ;i+= (int)Filtstep)
			{
				imin = imax = i;
				mind = maxd = (ArDB[i] as DB.PenData).Value;
				for(int j = i;j < i + Filtstep ;j++)
				{
					if(j < sz)
					{
						if((ArDB[j] as DB.PenData).Value < mind)
						{
							mind = (ArDB[j] as DB.PenData).Value;
							imin = j;
						}
						if((ArDB[j] as DB.PenData).Value > maxd)
						{
							maxd = (ArDB[j] as DB.PenData).Value;
							imax = j;
						}
					}
				}
				if(imin == imax)
				{
					arDBNew.Add((DB.PenData)ArDB[imin]);
				}
				else if(imin < imax)
				{
					arDBNew.Add((DB.PenData)ArDB[imin]);
					arDBNew.Add((DB.PenData)ArDB[imax]);
				}
				else
				{
					arDBNew.Add((DB.PenData)ArDB[imax]);
					arDBNew.Add((DB.PenData)ArDB[imin]);
				}
			}
			ArDB = arDBNew;
			return;

		}

		// Номер точки, на которую указывает iR
		private long PointNo(long iR)
		{
			// Whole frames times C_pnt plus the record within the frame: iR 850 with C_pnt 3 and
			// L_pen 42 gives 594/256 = 2, so 6, plus 82/42 = 1, giving point 7.
			return (iR - 256) / 256 * C_pnt + (iR - 256) % 256 / L_pen;
		}

		/// <summary>
		/// Reads the packed time at record offset k+2, moving the stream position; it returns false
		/// with MinValue for fields out of range (the year must be 2001-2099) or on a read failure.
		/// </summary>
		private bool GetDT(FileStream readStream, long k, out DateTime DT)
		{
			lock(this)
			{
				DT = DateTime.MinValue;
				try
				{
					readStream.Seek(k+2,SeekOrigin.Begin);
					byte[] fDate = new byte[4];
					readStream.Read(fDate,0,fDate.Length);
						
					unsafe
					{
						fixed(byte* pbyte = fDate)
						{
							uint* pint = (uint*)pbyte;
							uint item = (uint)(*pint);

							int F_D_YEAR = 2000 + (int)((item & 0xFC000000)>> 26);
							int F_D_MONTH = (int)((item & 0x03C00000)>> 22);
							int F_D_DATE = (int)((item & 0x003E0000) >> 17);
							int F_D_HOUR = (int)((item & 0x0001F000) >> 12);
							int F_D_MIN = (int)((item & 0x00000FC0) >> 6);
							int F_D_SEC = (int)(item & 0x0000003F);

							// проверяем правильность полученной даты
							if((F_D_YEAR > 2000 && F_D_YEAR < 2100) && (F_D_MONTH >= 0 && F_D_MONTH < 12) && (F_D_DATE >= 0 && F_D_DATE < 31) && (F_D_HOUR >= 0 && F_D_HOUR < 24) && (F_D_MIN >= 0 && F_D_MIN < 60) && (F_D_SEC >= 0 && F_D_SEC < 60))
							{
								DT = new DateTime(F_D_YEAR,F_D_MONTH+1,F_D_DATE+1,F_D_HOUR,F_D_MIN,F_D_SEC);
							}
							else
							{
								return(false);
							}
						}
					}
					return(true);
				}
				catch(Exception)
				{
					return(false);
				}
			}
		}
	}
}
