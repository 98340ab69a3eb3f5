/*
 * Loads one recording archive through one of four readers and hides which reader is in use.
 * Initiate looks under Path\DB for marker files, stores a format code, and keeps the device tree
 * that the matching reader builds in Device. The SetIndex, GetBlock, Search, GetFastData and
 * GetPointCount methods all switch on that stored code and forward to the same reader, so Initiate
 * must run first. Until it does, the code is 0 and calls reach R59arh. PenData and SetData are
 * time-stamped records that sort by their timestamp.
 */
using System;
using System.Collections;
using System.IO;
using DB_SELVETIX59;
using DB_SELVETIX59_t2;
using DB_SELVETIX69;
using DB_TM51xx;
using System.Security.Permissions;

namespace DB
{
	// Тип колекция PenData предназначеная для хранения в колекции
	// информации которая была считана из архива по одной точке
	// и содержит данные относящиеся к одной точке.
	public class PenData : IComparable
	{
		public DateTime DT;
		public double Value;
		public byte Error;
		public PenData (DateTime DT, double Value, byte Error)
		{
			this.DT=DT;
			this.Value=Value;
			this.Error=Error;
		} //PenData

		/// <summary>
		/// Gives the three fields as single-quoted, comma-separated text, each formatted with the
		/// current culture, so an Error of 3 ends the string with ,'3'.
		/// </summary>
		public override string ToString()
		{
			return "'"+DT.ToString()+"','"+Value.ToString()+"','"+Error.ToString()+"'";
		} //ToString
	
		/// <summary>
		/// Orders records by DT alone, so sorting a list of PenData puts it in time order. Value
		/// and Error play no part, and any argument that is not a PenData, null included, compares
		/// as equal.
		/// </summary>
		public int CompareTo(object rhs)
		{
			if (rhs is PenData)
			{
				PenData rhsType=(PenData)rhs;
				if (this.DT<rhsType.DT) return -1;
				else if (this.DT>rhsType.DT) return 1;
				return 0;
			}
			return 0;
		} //CompareTo
	} //PenData;

	// Тип колекция SetData предназначеная для хранения в колекции
	// информации которая была считана из архива по одной точке
	// и содержит данные относящиеся к одной точке. Для уставок,
	// трендов и т д и т п
	public class SetData : IComparable
	{
		public DateTime DT;
		public bool State;
		public SetData (DateTime DT, bool State)
		{
			this.DT=DT;
			this.State=State;
		} //SetData

		/// <summary>
		/// State is written as 0 or 1 through Convert.ToByte, so a true state gives 'time','1'.
		/// </summary>
		public override string ToString()
		{
			return "'"+DT.ToString()+"','"+Convert.ToByte(State).ToString()+"'";
		} //ToString
	
		/// <summary>
		/// Uses the same time-only ordering as PenData.CompareTo: State is ignored, and a
		/// non-SetData argument compares as equal.
		/// </summary>
		public int CompareTo(object rhs)
		{
			if (rhs is SetData)
			{
				SetData rhsType=(SetData)rhs;
				if (this.DT<rhsType.DT) return -1;
				else if (this.DT>rhsType.DT) return 1;
				return 0;
			}
			return 0;
		} //CompareTo	
	} //SetData;

	public class BD
	{
		public string Path;

		/// <summary>
		/// Format code chosen by Initiate: 1 for fast_dat or slow_dat.selvetix, 2 for legend.about,
		/// 3 for *.AR4 files, and 0 when no marker is found.
		/// </summary>
		private int DBType;

		/// <summary>
		/// One reader per format is created with each BD, but each method uses only the reader that
		/// matches DBType.
		/// </summary>
		private arhSELVETIX59 R59arh= new arhSELVETIX59();
		
		private arhSELVETIX59t2 R59arhT2= new arhSELVETIX59t2();
		
		private arhSELVETIX69 R69arh = new arhSELVETIX69();
		
		private arhTM51xx RTM51arh = new arhTM51xx();

		public string Name;
		public DBTree.Device_Variables Device=null;

		public DBTree.Device_Variables Initiate(string Path)
		{
			this.Path=Path;
			string [] directory=null;
			string [] files=null;
			DBType=0;

			//===================================================================================================================
			//==========================================Жуткий алгоритм по определению типа БД===================================
			//===================================================================================================================

			#region ЖУТКИЙ
			directory=Directory.GetDirectories(Path+"\\DB");


			// Directories are checked in the order GetDirectories returns them, and the first one
			// that holds any marker decides. Within one directory, the .selvetix data files win
			// over legend.about, which wins over *.AR4. For example, if the first subdirectory
			// holds only legend.about, the code is 2 even when a later one holds
			// fast_dat.selvetix.
			for(int i=0;i<directory.Length;i++)
			{
				files=Directory.GetFiles(directory[i],"fast_dat.selvetix");
				if(files.Length==0)
				{
					// slow_dat.selvetix is only looked for when fast_dat.selvetix is absent;
					// either file gives code 1.
					files=Directory.GetFiles(directory[i],"slow_dat.selvetix");
				}
				if(files.Length!=0)
				{
					DBType=1;
					break;
				}
				
				
				files=Directory.GetFiles(directory[i],"legend.about");
				if(files.Length!=0)
				{
					DBType=2;
					break;
				}

				files=Directory.GetFiles(directory[i],"*.AR4");
				if(files.Length!=0)
				{
					DBType=3;
					break;
				}
			}
			#endregion
			
			//===================================================================================================================
			//==========================================Стандартный фабричный метод==============================================
			//===================================================================================================================

			#region СТАНДАРТНЫЙ ФАБРИЧНЫЙ МЕТОД
			switch (DBType)
			{
				
				// Reached when no subdirectory holds a marker, or when Path\DB has no
				// subdirectories at all.
				case 0 : 
							Device=R59arh.AddArhive(Path);
							return Device;
							
				case 1 :
							Device=R69arh.AddArhive(Path);
							return Device;
							
				case 2 :
							Device=R59arhT2.AddArhive(Path);
							return Device;
							
				case 3 :	
							Device=RTM51arh.AddArhive(Path);
							return Device;
							
				default :
							return null;
			}
			#endregion
		}

		/// <summary>
		/// Pens are forwarded for all four formats; false comes from the reader itself or from an
		/// unknown code.
		/// </summary>
		public bool SetIndex(DBTree.Pen_Class myPen, DateTime DT_index, int IndexType)
		{
			switch (DBType)
			{
				case 0 : 
							return R59arh.SetIndex(myPen,DT_index,IndexType);
							
				case 1 :
							return R69arh.SetIndex(myPen,DT_index,IndexType);
							
				case 2 :
							return R59arhT2.SetIndex(myPen,DT_index,IndexType);
							
				case 3 :
							return RTM51arh.SetIndex(myPen,DT_index,IndexType);

				default :
							return false;
			}
		}

		/// <summary>
		/// Setpoints are indexed only for formats 0 and 2. Formats 1 and 3 return false without
		/// calling a reader.
		/// </summary>
		public bool SetIndex(DBTree.Ust_Class mySet, DateTime DT_index, int IndexType)
		{
			switch (DBType)
			{
				case 0 : 
							return R59arh.SetIndex(mySet,DT_index,IndexType);
							
				case 1 :
							return false;
							
				case 2 :
							return R59arhT2.SetIndex(mySet,DT_index,IndexType);
							
				case 3 :
							return false;
			
				default :
							return false;
			}
		}

		/// <summary>
		/// Trends are supported the same way as setpoints, only for formats 0 and 2.
		/// </summary>
		public bool SetIndex(DBTree.Trend_Class mySet, DateTime DT_index, int IndexType)
		{
			switch (DBType)
			{
				case 0 :
						return R59arh.SetIndex(mySet,DT_index,IndexType);
						
				case 1 :
						return false;
						
				case 2 :
						return R59arhT2.SetIndex(mySet,DT_index,IndexType);
							
				case 3 :
							return false;

				default :
							return false;
			}
		}

		/// <summary>
		/// Events are supported for formats 0, 1 and 2; format 3 returns false.
		/// </summary>
		public bool SetIndex(DBTree.Event_Class mySet, DateTime DT_index, int IndexType)
		{
			switch (DBType)
			{
				case 0 : 
							return R59arh.SetIndex(mySet,DT_index,IndexType);
							
				case 1 :
							return R69arh.SetIndex(mySet,DT_index,IndexType);
							
				case 2 :
							return R59arhT2.SetIndex(mySet,DT_index,IndexType);
							
				case 3 :
							return false;

				default :
							return false;
			}
		}

		/// <summary>
		/// Relays are supported for formats 0, 1 and 3; format 2 returns false.
		/// </summary>
		public bool SetIndex(DBTree.Relay_Class mySet, DateTime DT_index, int IndexType)
		{
			switch (DBType)
			{
				case 0 : 
							return R59arh.SetIndex(mySet,DT_index,IndexType);
				
				case 1 :
							return R69arh.SetIndex(mySet,DT_index,IndexType);
				
				case 2 :
							return false;
							
				case 3 :
							return RTM51arh.SetIndex(mySet,DT_index,IndexType);
							
				default :
							return false;
			}
		}

		/// <summary>
		/// arDB is taken by ref but passed to the reader as out, so the reader replaces the
		/// caller's list. Count is a long here, while the other GetBlock overloads take an int.
		/// </summary>
		public bool GetBlock(DBTree.Pen_Class myPen, long Count, ref ArrayList arDB)
		{
			switch (DBType)
			{
				case 0 : 
						return R59arh.GetBlock(myPen,Count,out arDB);
						
				case 1 :
						return R69arh.GetBlock(myPen,Count,out arDB);
						
				case 2 :
						return R59arhT2.GetBlock(myPen,Count,out arDB);
						
				case 3 :
						return RTM51arh.GetBlock(myPen,Count,out arDB);

				default :
						// Unsupported cases assign a new empty list, so after a false result the
						// caller never keeps its old list.
						arDB=new ArrayList();
						return false;
			}
		}

		/// <summary>
		/// Setpoint blocks come from formats 0, 2 and 3; format 1 returns false with an empty list.
		/// </summary>
		public bool GetBlock(DBTree.Ust_Class mySet, int Count, ref ArrayList arDB)
		{
			switch (DBType)
			{
				case 0 : 
						return R59arh.GetBlock(mySet,Count,out arDB);
						
				case 1 :
						arDB=new ArrayList();
						return false;
						
				case 2 :
						return R59arhT2.GetBlock(mySet,Count,out arDB);
						
				case 3 :
						return RTM51arh.GetBlock(mySet,Count,out arDB);
			
				default :
						arDB=new ArrayList();
						return false;
					}
		}

		public bool GetBlock(DBTree.Trend_Class mySet, int Count, ref ArrayList arDB)
		{
			switch (DBType)
			{
				case 0 :
						return R59arh.GetBlock(mySet,Count,out arDB);
						
				case 1 :
						arDB=new ArrayList();
						return false;
						
				case 2 :
						return R59arhT2.GetBlock(mySet,Count,out arDB);
						
				case 3 :
						return RTM51arh.GetBlock(mySet,Count,out arDB);

				default :
						arDB=new ArrayList();
						return false;
			}
		}


		public bool GetBlock(DBTree.Event_Class mySet, int Count, ref ArrayList arDB)
		{
			// The list is replaced with an empty one before dispatch, so format 3 and unknown
			// codes return false with an empty list.
			arDB=new ArrayList();

			switch (DBType)
			{
				case 0 : 
							return R59arh.GetBlock(mySet,Count,out arDB);
							
				case 1 :
							return R69arh.GetBlock(mySet,Count,out arDB);
							
				case 2 :
							return R59arhT2.GetBlock(mySet,Count,out arDB);
							
				case 3 :
							return false;
					
				default :
							return false;
			}
		}

		/// <summary>
		/// Relay blocks come from formats 0, 1 and 3; format 2 gets only the empty list set above.
		/// </summary>
		public bool GetBlock(DBTree.Relay_Class mySet, int Count, ref ArrayList arDB)
		{
			arDB=new ArrayList();

			switch (DBType)
			{

				case 0 : 
						return R59arh.GetBlock(mySet,Count,out arDB);
						
				case 1 :
						return R69arh.GetBlock(mySet,Count,out arDB);
						
				case 2 :
						return false;
						
				case 3 :
						return RTM51arh.GetBlock(mySet,Count,out arDB);

				default :
							return false;
			}
		}

		public bool Search(DBTree.Pen_Class myPen, DateTime DT_start, DateTime DT_finish, double Value_start, double Value_finish, byte Err, bool Next, ref PenData PD)
		{
			// PD is cleared first, so an unknown code returns false with a null record. Otherwise
			// the time window, value range, error byte and Next flag go to the reader unchanged.
			PD=null;
			switch (DBType)
			{
				case 0 : 
							return R59arh.Search(myPen,DT_start,DT_finish,Value_start,Value_finish,Err,Next,out PD);
							
				case 1 :
							return R69arh.Search(myPen,DT_start,DT_finish,Value_start,Value_finish,Err,Next,out PD);
							
				case 2 :
							return R59arhT2.Search(myPen,DT_start,DT_finish,Value_start,Value_finish,Err,Next,out PD);
				
				case 3 :	
							return RTM51arh.Search(myPen,DT_start,DT_finish,Value_start,Value_finish,Err,Next,out PD);

				default :
							return false;
			}
		}

		/// <summary>
		/// Only format 2 reads fast data. Formats 0, 1 and 3 report success with an empty list, and
		/// an unknown code reports failure. A true result therefore does not mean that any points
		/// came back.
		/// </summary>
		public bool GetFastData(DBTree.Pen_Class myPen, DateTime MinT, DateTime MaxT, uint MaxPointCount,ref ArrayList arDB)
		{
			switch (DBType)
			{
				case 0 : 
						arDB=new ArrayList();
						return true;

				case 1 :
						arDB=new ArrayList();
						return true;
						
				case 2 :
						return R59arhT2.GetFastData(myPen,MinT,MaxT,MaxPointCount,out arDB);

				case 3 :
						arDB=new ArrayList();
						return true;

				default :
						arDB=new ArrayList();
						return false;
			}
		}

		/// <summary>
		/// Returns 0 for an unknown code, which cannot be told apart from an empty time range.
		/// </summary>
		public long GetPointCount(DBTree.Pen_Class myPen, DateTime DTmin, DateTime DTmax)
		{
			switch (DBType)
			{
				case 0 : 
						return R59arh.GetPointCount(myPen,DTmin,DTmax);
						
				case 1 :
						return R69arh.GetPointCount(myPen,DTmin,DTmax);
						
				case 2 :
						return R59arhT2.GetPointCount(myPen,DTmin,DTmax);
						
				case 3 :
						return RTM51arh.GetPointCount(myPen,DTmin,DTmax);

				default :
						return 0;
			}
		}

	} // BD
} // DB;
